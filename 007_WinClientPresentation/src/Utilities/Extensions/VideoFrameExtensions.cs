/*
 * Wraps a video frame's raw pixel bytes, unchanged, in a Bgra8 premultiplied SoftwareBitmap of the
 * frame's resolution, so Data must hold width*height*4 bytes.
 */
using Quabelix.PulseSharp.Api.Domain;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Graphics.Imaging;

namespace WinClient.Presentation.Utilities.Extensions;

public static class VideoFrameExtensions
{
    public static SoftwareBitmap ToSoftwareBitmap(this VideoFrame frame)
    {
        // No conversion necessary (is uncompressed rgbx format)
        var result = new SoftwareBitmap(BitmapPixelFormat.Bgra8, frame.Resolution.Width, frame.Resolution.Height, BitmapAlphaMode.Premultiplied);
        result.CopyFromBuffer(frame.Data.AsBuffer());

        return result;
    }
}
