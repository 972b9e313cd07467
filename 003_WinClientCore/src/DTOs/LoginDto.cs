namespace WinClient.Core.DTOs;

/// <summary>
/// Payload used when sending login requests
/// </summary>
public class LoginDto
{
    /// <summary>
    /// Both parts are stored as given, with no null checks.
    /// </summary>
    public LoginDto(EndpointDto endpoint, CredentialDto credential)
    {
        Endpoint = endpoint;
        Credential = credential;
    }

    public EndpointDto Endpoint { get; }

    public CredentialDto Credential { get; }
}
