/*
 * The key text is the digit's value read as a Unicode code point, and the letters come from its
 * Display name, or are empty.
 */
using WinClient.Domain.Enums;

namespace WinClient.Core.Extensions;
public static class DtmfDigitExtensions
{
    public static string GetKey(this DtmfDigit digit) => char.ConvertFromUtf32((int)digit);

    public static string GetLetters(this DtmfDigit digit) => digit.GetDisplayName() ?? string.Empty;
}
