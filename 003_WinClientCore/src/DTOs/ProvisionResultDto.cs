namespace WinClient.Core.DTOs;

/// <summary>
/// UI-free result of applying a provision link, so callers and tests can inspect what happened.
/// </summary>
public class ProvisionResultDto
{
    /// <summary>True when the alias was accepted and written. False when the link had no alias.</summary>
    public bool AliasApplied { get; set; }

    /// <summary>
    /// These flags are set independently, so an apply can report success and failure for different
    /// settings.
    /// </summary>
    public bool IncidentReportsApplied { get; set; }

    public bool AutoStartFailed { get; set; }

    public bool IncidentReportsFailed { get; set; }
}
