/*
 * Reports a failed search, quoting the query and the ActionResult in its message.
 */
using Quabelix.PulseSharp.Api.Domain;

namespace WinClient.Core.Exceptions;

public class ConferenceSearchFailedException : Exception
{
    public ConferenceSearchFailedException(string query, ActionResult result) : base($"Query by \"{query}\" failed: {result} error") {}
}
