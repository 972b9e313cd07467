/*
 * Record of a homoglyph match: its index, the matched text and its normalized form.
 */
namespace WinClient.Core.DTOs;

public record HomoglyphAttackDto(int Index, string Match, string Normalized);
