/*
 * Adds creation, modification and deletion timestamps to an entity and implements IAmAuditable
 * over them.
 */
using System;
using WinClient.Domain.Markups;

namespace WinClient.Domain.Entities.Base.General;

public abstract class AuditableEntity<TKey> : Entity<TKey>, IAmAuditable
{
    public DateTime CreatedAt { get; set; }

    public DateTime? LastModifiedAt { get; set; }

    public DateTime? DeletedAt { get; set; }

    /// <summary>
    /// Falls back to CreatedAt when LastModifiedAt is null.
    /// </summary>
    public DateTime LastAccessedAt() => LastModifiedAt ?? CreatedAt;
}
