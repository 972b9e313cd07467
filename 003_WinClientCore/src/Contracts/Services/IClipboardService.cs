/*
 * Clipboard access: a synchronous text check, plus async reads and writes that include reading the
 * text as an array of lines.
 */
namespace WinClient.Core.Contracts.Services;

public interface IClipboardService
{
    bool ContainsText();

    Task SetTextAsync(string text);

    Task<string> GetTextAsync();

    Task<string[]> GetTextLinesAsync();
}
