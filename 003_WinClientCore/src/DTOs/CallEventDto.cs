/*
 * Immutable call event carrying the caller and accept and abort flags, both false unless passed
 * in.
 */
namespace WinClient.Core.DTOs;

public class CallEventDto
{
    public CallEventDto(string caller, bool accept = false, bool abort = false)
    {
        Caller = caller;
        Accept = accept;
        Abort = abort;
    }

    public string Caller { get; }
    public bool Accept { get; }
    public bool Abort { get; }
}
