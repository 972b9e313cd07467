/*
 * Reports an exception twice. First it writes a detailed text block with application, environment,
 * exception-chain and module details to the error log. Then it shows a shorter message listing
 * each exception's message and stack trace in a diagnostic dialog with a localized title and
 * description. Both texts walk the exception chain through ReverseFlattenException, so the
 * innermost exception comes first. The dialog message ends with the application log file path from
 * LocalSettings.
 */
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Text;

using Quabelix.Logging;

using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Contracts.Visuals;
using WinClient.Presentation.Utilities.Extensions;

namespace WinClient.Presentation.Services;

public class ErrorReporter : IErrorReporter
{
    #region Fields

    private readonly LocalSettings localSettings;
    private readonly IMainInteractionService interactionService;
    private readonly ILogger logger;

    #endregion Fields

    public ErrorReporter(LocalSettings localSettings, IMainInteractionService interactionService, ILoggerFactory loggerFactory)
    {
        this.localSettings = localSettings;
        this.interactionService = interactionService;
        this.logger = loggerFactory.Create(GetType().Name);
    }

    #region Public Methods

    /// <summary>
    /// Logging happens before the dialog is awaited, so the log entry is written even if showing
    /// the dialog fails or waits on the user.
    /// </summary>
    public async Task ReportExceptionAsync(Exception exception)
    {
        var logMessage = ComputeLogMessage(exception);
        logger.Error(logMessage);
        var uiMessage = ComputeUIMessage(exception);
        await interactionService.DisplayDiagnosticDialogAsync("Error".GetLocalized(), "ErrorDescription".GetLocalized(), uiMessage).ConfigureAwait(false);
    }

    #endregion Public Methods

    #region Private Methods

    private string ComputeLogMessage(Exception exception)
    {
        Assembly? asm = System.Reflection.Assembly.GetEntryAssembly();
        Process proc = System.Diagnostics.Process.GetCurrentProcess();

        var sb = new StringBuilder();
        sb.AppendLine("==============================================================================");
        sb.AppendLine(asm.FullName);
        sb.AppendLine("------------------------------------------------------------------------------");
        sb.AppendLine("Application Information");
        sb.AppendLine("------------------------------------------------------------------------------");
        sb.AppendLine("Program      : " + asm.Location);
        // Uses a fixed day/month/year format with a 24-hour clock under the invariant culture, so
        // timestamps read the same whatever the user's culture.
        sb.AppendLine("Time         : " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture));
        sb.AppendLine("User         : " + System.Environment.UserName);
        sb.AppendLine("Computer     : " + Environment.MachineName);
        sb.AppendLine("OS           : " + Environment.OSVersion?.ToString());
        sb.AppendLine("Culture      : " + CultureInfo.CurrentCulture.Name);
        sb.AppendLine("Processors   : " + Environment.ProcessorCount.ToString());
        sb.AppendLine("Working Set  : " + Environment.WorkingSet.ToString());
        sb.AppendLine("Framework    : " + Environment.Version?.ToString());
        // Gives the time elapsed since the process started, printed as a TimeSpan such as
        // 01:02:03.4567890 for one hour, two minutes and three seconds.
        sb.AppendLine("Run Time     : " + (DateTime.Now - Process.GetCurrentProcess().StartTime).ToString());
        sb.AppendLine("------------------------------------------------------------------------------");
        sb.AppendLine("Exception Information");
        sb.AppendLine("------------------------------------------------------------------------------");
        sb.AppendLine(this.GetExceptionStack(exception));
        sb.AppendLine("------------------------------------------------------------------------------");
        sb.AppendLine("Loaded Modules");
        sb.AppendLine("------------------------------------------------------------------------------");
        // Lists only modules whose name contains winclient, ignoring case; a module with no name
        // is skipped.
        foreach (var module in proc.Modules.OfType<ProcessModule>().Where(m => m.ModuleName?.Contains("winclient", StringComparison.InvariantCultureIgnoreCase) ?? false))
        {
            try
            {
                // Reading FileVersionInfo can throw: a missing file writes a placeholder line, and
                // any other exception drops that module silently.
                sb.AppendLine($"{module.FileName} | {module.FileVersionInfo.FileVersion} | {module.ModuleMemorySize}");
            }
            catch (FileNotFoundException)
            {
                sb.AppendLine($"File Not Found: {module}");
            }
            catch
            {
            }
        }
        sb.AppendLine("==============================================================================");

        return sb.ToString();
    }

    private string ComputeUIMessage(Exception exception)
    {
        // Puts the innermost cause first: for A wrapping B wrapping C, the dialog lists C, then B,
        // then A.
        List<Exception> innerExceptions = ReverseFlattenException(exception);

        var sb = new StringBuilder();
        sb.AppendLine("The following errors has occurred : ");
        foreach (var ex in innerExceptions)
        {
            sb.AppendLine(CultureInfo.InvariantCulture, $"Message: {ex.Message}");
            sb.AppendLine("--------------------------");
            sb.AppendLine(CultureInfo.InvariantCulture, $"StackTrace: {ex.StackTrace}");
            sb.AppendLine();
        }
        sb.AppendLine(CultureInfo.InvariantCulture, $"For more information please see logFile: {localSettings.AppLogFilePath}");
        return sb.ToString();
    }

    /// <summary>
    /// Follows InnerException links from the given exception until null, then reverses the list so
    /// it starts at the root cause; only the single InnerException chain is followed.
    /// </summary>
    private List<Exception> ReverseFlattenException(Exception ex)
    {
        List<Exception> innerExceptions = new();

        while (ex != null)
        {
            innerExceptions.Add(ex);
            ex = ex.InnerException!;
        }

        innerExceptions.Reverse();

        return innerExceptions;
    }
    /// <summary>
    /// Produces one block per exception in the chain, root cause first, holding its source, method,
    /// type, HResult code, message and trimmed stack trace.
    /// </summary>
    private string GetExceptionStack(Exception ex)
    {
        var sb = new StringBuilder();
        
        List<Exception> innerExceptions = ReverseFlattenException(ex);

        foreach (var innerEx in innerExceptions)
        {
            sb.AppendLine("Source       : " + innerEx.Source?.Trim());
            sb.AppendLine("Method       : " + innerEx.TargetSite?.Name);
            sb.AppendLine("Type         : " + innerEx.GetType()?.ToString());
            sb.AppendLine("Code         : " + innerEx.HResult.ToString());
            sb.AppendLine("Message      : " + innerEx.Message);
            sb.AppendLine("Stack Trace  : " + innerEx.StackTrace?.Trim());
            // Separates entries with a blank line but adds none after the last; the comparison is
            // by reference.
            if (innerExceptions.Last() != innerEx)
                sb.AppendLine();
        }
        return sb.ToString();
    }

    #endregion Private Methods
}
