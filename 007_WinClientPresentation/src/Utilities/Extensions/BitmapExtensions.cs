/*
 * Converts Win2D canvas bitmaps and System.Drawing bitmaps into Bgra8 premultiplied
 * SoftwareBitmaps. The canvas path copies raw pixel bytes straight into a bitmap of matching pixel
 * size. The System.Drawing path encodes to PNG, copies those bytes into an in-memory WinRT stream
 * and lets BitmapDecoder decode them.
 */
using Microsoft.Graphics.Canvas;
using Quabelix.PulseSharp.Api.Domain;
using System;
using System.IO;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Threading.Tasks;
using Windows.Graphics.Imaging;
using Windows.Storage.Streams;

using BitmapDrawing = System.Drawing.Bitmap;

namespace WinClient.Presentation.Utilities.Extensions;

public static class BitmapExtensions
{
    // Convert CanvasBitmap -> SoftwareBitmap
    public static SoftwareBitmap ToSoftwareBitmap(this CanvasBitmap canvasBitmap)
    {
        // SizeInPixels is in pixels, unlike Size. The Bgra8 buffer must hold exactly
        // width*height*4 bytes, or CopyFromBuffer fails.
        var softwareBitmap = new SoftwareBitmap(BitmapPixelFormat.Bgra8, (int)canvasBitmap.SizeInPixels.Width, (int)canvasBitmap.SizeInPixels.Height, BitmapAlphaMode.Premultiplied);

        byte[] pixels = canvasBitmap.GetPixelBytes();
        softwareBitmap.CopyFromBuffer(pixels.AsBuffer());

        return softwareBitmap;
    }
    public static async Task<SoftwareBitmap> ToSoftwareBitmapAsync(this BitmapDrawing bitmap)
    {
        using var ms = new MemoryStream();
        bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
        // Rewinds after Save, which leaves the position at the end; without this the copy below
        // would read no PNG bytes.
        ms.Position = 0;

        using var ras = new InMemoryRandomAccessStream();
        using var outputStream = ras.GetOutputStreamAt(0);

        await RandomAccessStream.CopyAsync(ms.AsInputStream(), outputStream);
        await outputStream.FlushAsync();

        var decoder = await BitmapDecoder.CreateAsync(ras);
        return await decoder.GetSoftwareBitmapAsync(BitmapPixelFormat.Bgra8, BitmapAlphaMode.Premultiplied);
    }
}
