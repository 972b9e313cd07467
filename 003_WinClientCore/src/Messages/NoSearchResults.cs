/*
 * Immutable message carrying the search query that produced no results.
 */
namespace WinClient.Core.Messages;

public class NoSearchResults
{
    public NoSearchResults(string query) => this.Query = query;
    public string Query { get; }
}
