/*
 * Renders SVG markup held in a string as a 140 by 88 pixel SvgImageSource, after recoloring the
 * root's direct child elements. Markup that fails to parse, or whose root is not an svg element in
 * the SVG namespace, yields null. Any value that is not a string also yields null. An optional
 * string parameter, read by ColorHelper.ToColor, supplies the new fill color.
 */
using System.Runtime.InteropServices.WindowsRuntime;
using System.Xml;
using System.Xml.Linq;

using CommunityToolkit.WinUI.Helpers;

using Windows.UI;
using Windows.Security.Cryptography;

using MicrosoftWUX = Microsoft.UI.Xaml;

namespace WinClient.Presentation.Converters;

public class LayoutImageConverter : MicrosoftWUX.Data.IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        if (value is string svgContent)
        {
            var svgDoc = ToXDocument(svgContent);
            if (svgDoc != null)
            {
                if (parameter is string colorValue)
                {
                    svgContent = FillSvgColor(svgDoc, ColorHelper.ToColor(colorValue));
                }
                else
                {
                    svgContent = FillSvgColor(svgDoc);
                }

                var source = new MicrosoftWUX.Media.Imaging.SvgImageSource
                {
                    RasterizePixelWidth = 140.0,
                    RasterizePixelHeight = 88.0
                };

                var stream = CryptographicBuffer.ConvertStringToBinary(svgContent, BinaryStringEncoding.Utf8).AsStream();
                // Loading runs asynchronously, so the source is returned before its content is
                // set. The stream is disposed only after that load task has finished.
                source.SetSourceAsync(stream.AsRandomAccessStream()).AsTask().ContinueWith(_ => stream.Dispose(), TaskScheduler.Default);

                return source;
            }
        }

        return null;
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotImplementedException();
    }

    private XDocument ToXDocument(string svgContent)
    {
        try
        {
            var doc = XDocument.Parse(svgContent);
            if (doc.Root?.Name.LocalName == "svg")
            {
                if (doc.Root?.Name.Namespace == "http://www.w3.org/2000/svg")
                {
                    return doc;
                }
            }
        }
        catch (XmlException) { }

        return null;
    }

    private string FillSvgColor(XDocument svgImageDoc, Color? color = null)
    {
        var root = svgImageDoc.Root;

        void SetAttribute(XElement elem, string attr, string value)
        {
            var newAttr = elem.Attribute(attr);
            if (newAttr == null)
            {
                newAttr = new XAttribute(attr, value);
                elem.Add(newAttr);
            }
            else
            {
                newAttr.Value = value;
            }
        }

        foreach (var elem in root.Elements())
        {
            // Elements that fill with currentColor keep that fill and get a white color attribute
            // instead, so the parameter color never applies to them. Elements nested below the
            // root's children are not visited.
            if (elem.Attribute("fill") is { Value: "currentColor" })
            {
                SetAttribute(elem, "color", "#fff");
            }
            else if (color is { } newColor)
            {
                // Alpha is dropped, so a color with R 255, G 128 and B 0 becomes "#FF8000".
                SetAttribute(elem, "fill", $"#{newColor.R:X2}{newColor.G:X2}{newColor.B:X2}");
            }
        }

        return svgImageDoc.ToString();
    }
}
