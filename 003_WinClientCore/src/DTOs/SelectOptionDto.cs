namespace WinClient.Core.DTOs;

/// <summary>
/// One choice of a drop-down: the text shown and the value behind it. Equal text and value make
/// equal options, so a freshly built option selects the listed one.
/// </summary>
public record SelectOptionDto(string Text, object Value)
{
    public override string ToString() => Text;
}
