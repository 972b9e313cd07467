/*
 * Plain key-value setting with a nullable string key and value, per IKeyValuePair.
 */
using WinClient.Domain.Markups;

namespace WinClient.Domain.Entities;

public class Setting : IKeyValuePair
{
    public string? Key { get; set; }

    public string? Value { get; set; }
}
