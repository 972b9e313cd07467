using System;

namespace WinClient.Core.Contracts.Services;

/// <summary>
/// Provides an abstraction for retrieving the current date and time, enabling
/// time-related logic to be decoupled from system clock implementations.
/// </summary>
public interface IDateTimeService
{
    /// <summary>
    /// Now is a plain DateTime, so its kind depends on the implementation.
    /// </summary>
    DateTime Now { get; }
}
