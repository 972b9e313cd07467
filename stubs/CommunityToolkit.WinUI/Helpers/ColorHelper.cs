// Stand-in for CommunityToolkit.WinUI.Helpers.ColorHelper (Windows Community Toolkit), which no registry
// here serves. Parses colour strings and packs colours into integers.
using System.Globalization;
using System.Reflection;
using Windows.UI;

namespace CommunityToolkit.WinUI.Helpers;

public static class ColorHelper
{
    /// <summary>
    /// Reads "#AARRGGBB", "#RRGGBB", "#ARGB", "#RGB" or a colour name of <see cref="Microsoft.UI.Colors"/>.
    /// </summary>
    public static Color ToColor(this string colorString)
    {
        ArgumentException.ThrowIfNullOrEmpty(colorString);

        if (colorString[0] == '#')
        {
            var hex = colorString[1..];
            if (hex.Length is 3 or 4)
            {
                // Short forms repeat each digit: #F0A is #FF00AA.
                hex = string.Concat(hex.Select(c => new string(c, 2)));
            }

            if (hex.Length == 6)
            {
                hex = "FF" + hex;
            }

            if (hex.Length == 8 && uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var argb))
            {
                return Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
            }

            throw new FormatException($"The {colorString} string passed in the colorString argument is not a recognized Color format.");
        }

        var property = typeof(Microsoft.UI.Colors).GetProperty(colorString, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase);
        return property?.GetValue(null) is Color named
            ? named
            : throw new FormatException($"The {colorString} string passed in the colorString argument is not a recognized Color.");
    }

    /// <summary>
    /// Packs the colour as premultiplied ARGB: alpha in the top byte, each channel scaled by alpha.
    /// </summary>
    public static int ToInt(this Color color)
    {
        var a = color.A + 1;
        return (color.A << 24)
            | ((byte)((color.R * a) >> 8) << 16)
            | ((byte)((color.G * a) >> 8) << 8)
            | (byte)((color.B * a) >> 8);
    }
}
