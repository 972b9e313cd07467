/*
 * Abstract call record with a name, a long key, and a link to one conference by id and by
 * navigation.
 */
using WinClient.Domain.Entities.Base.General;

namespace WinClient.Domain.Entities.Base;

public abstract class Call : AuditableEntity<long>
{
    public string? Name { get; set; }

    public long ConferenceId { get; set; }

    public Conference Conference { get; set; } = null!;
}
