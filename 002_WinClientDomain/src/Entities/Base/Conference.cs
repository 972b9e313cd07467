/*
 * Abstract conference record with a name, an optional video address, a description, a starred flag
 * and its calls.
 */
using System.Collections.Generic;
using WinClient.Domain.Entities.Base.General;
using WinClient.Domain.ValueObjects;

namespace WinClient.Domain.Entities.Base;

public abstract class Conference : AuditableEntity<long>
{
    /// <summary>
    /// Calls starts as an empty HashSet, so it is not null on construction.
    /// </summary>
    protected Conference() => Calls = new HashSet<Call>();

    public string? Name { get; set; }

    public VideoAddress? Address { get; set; }

    public string? Description { get; set; }

    public bool Starred { get; set; }

    public ICollection<Call> Calls { get; set; }
}
