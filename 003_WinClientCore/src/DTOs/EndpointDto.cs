/*
 * Immutable pair of an endpoint alias and its host name.
 */
namespace WinClient.Core.DTOs;

public class EndpointDto
{
    public EndpointDto(string alias, string host)
    {
        Alias = alias;
        Host = host;
    }
    
    public string Alias { get; }
    public string Host { get; }
}
