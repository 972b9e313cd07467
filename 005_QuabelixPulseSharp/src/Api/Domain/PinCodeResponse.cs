/*
 * Reply to a PIN request: accept and abort flags plus the PIN text, stored without validation.
 */
namespace Quabelix.PulseSharp.Api.Domain;

public class PinCodeResponse
{
    public PinCodeResponse(bool accept, bool abort, string pinCode)
    {
        Accept = accept;
        Abort = abort;
        PinCode = pinCode;
    }
    
    public bool   Accept { get; }
    public bool   Abort { get; }
    public string PinCode { get; }
}
