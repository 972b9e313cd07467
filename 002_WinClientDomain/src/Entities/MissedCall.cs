/*
 * Call subtype that adds the time at which the call was missed.
 */
using System;
using WinClient.Domain.Entities.Base;

namespace WinClient.Domain.Entities;

public class MissedCall : Call
{
    public DateTime MissedAt { get; set; }
}
