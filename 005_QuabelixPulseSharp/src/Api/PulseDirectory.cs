using Quabelix.PulseSharp.NativeEnums;
using Quabelix.PulseSharp.NativeStructs;
using Quabelix.PulseSharp.Api.Domain;
using Quabelix.PulseSharp.Internal;

namespace Quabelix.PulseSharp.Api;

/// <summary>
/// Facade over PulseClient for directory registration and queries. Every call is wrapped in an
/// ActionResult so callers test success instead of catching exceptions.
/// </summary>
public class PulseDirectory : IDisposable
{
    PulseClient client;

    public PulseDirectory(PulseClient client)
    {
        this.client = client;
    }

    /// <summary>
    /// Finalizes an instance of the <see cref="PulseDirectory"/> class.
    /// </summary>
    ~PulseDirectory()
    {
        Dispose(disposing: false);
    }

    /// <inheritdoc />
    public void Dispose()
    {
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Starts the registration process.
    /// </summary>
    /// <param name="registration"></param>
    /// <returns></returns>
    /// <exception cref="System.ArgumentNullException"></exception>
    /// <exception cref="ArgumentNullException"></exception>
    public ActionResult InitRegister(Registration registration)
    {
        ArgumentNullException.ThrowIfNull(registration);

        // The native error code becomes the ActionResult, and success is judged by whether it maps
        // to a message.
        return new ActionResult(client.RequestRegister(registration));
    }

    /// <summary>
    /// Deregisters from the directory.
    /// </summary>
    /// <returns></returns>
    public ActionResult InitDeregister()
    {
        return new ActionResult(client.RequestDeregister());
    }

    /// <summary>
    /// Starts a search query on the current registered server. Make sure
    /// that the PulseClient instance is registered first.
    /// </summary>
    /// <param name="query">The search parameter in form of the alias.</param>
    /// <returns>
    /// A list of aliases if the query is successful. May be an empty list.
    /// </returns>
    public ActionResult<IList<ConferenceAlias>> SearchByAlias(string query)
    {
        var result = client.QueryAlias(query, out var aliases);

        // Aliases are converted even when the query fails, so the list may be empty alongside an
        // error.
        var conferenceAliases = aliases
            .Select(a => new ConferenceAlias(alias: a.alias, type: a.type, description: a.description))
            .ToList();

        return new ActionResult<IList<ConferenceAlias>>(result, conferenceAliases);
    }

    /// <summary>
    /// Returns the authenticated name.
    /// </summary>
    /// <returns>Authenticated name.</returns>
    public ActionResult<string> GetDisplayName()
    {
        // On failure the result may carry a null name, so callers should check the result before
        // reading it.
        return new ActionResult<string>(client.QueryDisplayName(out string? displayName), displayName);
    }

    /// <summary>
    /// Retrieves the connected server.
    /// </summary>
    /// <returns>The FQDN of the connected server.</returns>
    public ActionResult<string> GetConnectedServer()
    {
        return new ActionResult<string>(client.QueryConnectedServer(out string? server), server);
    }

    /// <summary>
    /// Releases unmanaged and - optionally - managed resources.
    /// </summary>
    /// <param name="disposing">
    /// <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.
    /// </param>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Disposing the directory disposes the shared client too.
            client.Dispose();
        }
    }
}
