/*
 * Contract for records with creation, modification and deletion timestamps and a last-access
 * getter.
 */
using System;

namespace WinClient.Domain.Markups;

public interface IAmAuditable
{
    DateTime CreatedAt { get; set; }

    DateTime? LastModifiedAt { get; set; }

    DateTime? DeletedAt { get; set; }

    DateTime LastAccessedAt();
}
