/*
 * Abstract media device record with a state and with selected and default flags.
 */
using WinClient.Domain.Entities.Base.General;
using WinClient.Domain.Enums;

namespace WinClient.Domain.Entities.Base;

public abstract class Device : AuditableEntity<long>
{
    /// <summary>
    /// Uid is separate from the inherited long Id key.
    /// </summary>
    public uint Uid { get; set; }

    public string? Name { get; set; }

    public DeviceState State { get; set; }

    public bool Selected { get; set; }

    public bool Default { get; set; }
}
