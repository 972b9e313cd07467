/*
 * A call record that adds start and end timestamps to the base call.
 */
using System;
using WinClient.Domain.Entities.Base;

namespace WinClient.Domain.Entities;

public class AttendedCall : Call
{
    public DateTime StartedAt { get; set; }

    public DateTime EndedAt { get; set; }
}
