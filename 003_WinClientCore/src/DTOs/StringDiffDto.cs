namespace WinClient.Core.DTOs;

/// <summary>
/// Represents a part of one string that differs from an other (reference) one.
/// Reference string can contain this part partially or not at all.
/// The partially containing part is removed string.
/// </summary>
/// <param name="Index">Index where the difference starts</param>
/// <param name="Inserted">string added to the checked one</param>
/// <param name="Removed">string removed from the checked one</param>
public record StringDiffDto(int Index, string Inserted, string Removed);
