/*
 * Holds the alias and host for a registration, together with either username and password
 * credentials or an SSO flag.
 */
using System.Security;

namespace Quabelix.PulseSharp.Api.Domain;

public class Registration
{
    /// <summary>
    /// Shortcut for SSO: passes null credentials and sets useSSO to true, whereas the full
    /// constructor defaults useSSO to false.
    /// </summary>
    public Registration(string alias, string host) : this(alias, host, null, null, true)
    {
    }

    public Registration(string alias, string host, string userName, SecureString password, bool useSSO = false)
    {
        Alias    = alias;
        Host     = host;
        UserName = userName;
        Password = password;
        UseSSO   = useSSO;
    }

    public string       Alias    { get; }
    public string       Host     { get; }
    public string       UserName { get; }
    public SecureString Password { get; }
    public bool         UseSSO   { get; }
}
