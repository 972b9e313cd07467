/*
 * Key-value setting whose nullable string key and value are declared by IKeyValuePair.
 */
using WinClient.Domain.Markups;

namespace WinClient.Domain.Entities;

public class SecureSetting : IKeyValuePair
{
    public string? Key { get; set; }

    public string? Value { get; set; }
}
