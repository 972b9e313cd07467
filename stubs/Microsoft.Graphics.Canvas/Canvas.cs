// Stand-in for Win2D (Microsoft.Graphics.Canvas), a renderer no registry here serves. Plain: devices,
// bitmaps, swap chains and drawing sessions keep their sizes and pixels, and nothing reaches the screen.
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Foundation;
using Windows.Graphics.DirectX;
using Windows.Graphics.DirectX.Direct3D11;
using Windows.Graphics.Imaging;
using Windows.UI;

namespace Microsoft.Graphics.Canvas;

/// <summary>Something that Win2D resources are created on.</summary>
public interface ICanvasResourceCreator
{
    CanvasDevice Device { get; }
}

public sealed partial class CanvasDevice : ICanvasResourceCreator, IDirect3DDevice
{
    private static readonly Lazy<CanvasDevice> shared = new(() => new CanvasDevice());

    public CanvasDevice Device => this;

    /// <summary>Raised by <see cref="RaiseDeviceLost"/>, so users of the device can recreate their resources.</summary>
    public event EventHandler<object?>? DeviceLost;

    public static CanvasDevice GetSharedDevice() => shared.Value;

    /// <summary>Whether the error code is one of DXGI's device-removed or device-reset errors.</summary>
    public bool IsDeviceLost(int hresult) => unchecked((uint)hresult) is 0x887A0005 or 0x887A0006 or 0x887A0007 or 0x887A0020;

    public void RaiseDeviceLost() => DeviceLost?.Invoke(this, null);

    public void Trim()
    {
    }

    public void Dispose()
    {
    }
}

/// <summary>A bitmap held as 32-bit pixels.</summary>
public sealed class CanvasBitmap : ICanvasResourceCreator, IDisposable
{
    private readonly byte[] pixels;

    private CanvasBitmap(CanvasDevice device, byte[] pixels, int width, int height)
    {
        Device = device;
        this.pixels = pixels;
        Size = new Size(width, height);
    }

    public CanvasDevice Device { get; }

    public Size Size { get; }

    /// <summary>The stand-in's bitmaps are at 96 DPI, so their pixel size is their size.</summary>
    public BitmapSize SizeInPixels => new() { Width = (uint)Size.Width, Height = (uint)Size.Height };

    public static CanvasBitmap CreateFromBytes(ICanvasResourceCreator resourceCreator, byte[] bytes, int widthInPixels, int heightInPixels, DirectXPixelFormat format)
    {
        if (bytes.Length < widthInPixels * heightInPixels * 4)
        {
            throw new ArgumentException("The byte array is smaller than the bitmap.", nameof(bytes));
        }

        return new CanvasBitmap(resourceCreator.Device, (byte[])bytes.Clone(), widthInPixels, heightInPixels);
    }

    /// <summary>Copies a Direct3D surface (e.g. a capture frame) into a bitmap, through SoftwareBitmap.</summary>
    public static CanvasBitmap CreateFromDirect3D11Surface(ICanvasResourceCreator resourceCreator, IDirect3DSurface surface)
    {
        using SoftwareBitmap bitmap = SoftwareBitmap.CreateCopyFromSurfaceAsync(surface, BitmapAlphaMode.Premultiplied).AsTask().GetAwaiter().GetResult();
        byte[] bytes = new byte[bitmap.PixelWidth * bitmap.PixelHeight * 4];
        bitmap.CopyToBuffer(bytes.AsBuffer());
        return new CanvasBitmap(resourceCreator.Device, bytes, bitmap.PixelWidth, bitmap.PixelHeight);
    }

    public byte[] GetPixelBytes() => (byte[])pixels.Clone();

    public void Dispose()
    {
    }
}

/// <summary>Draws on a swap chain's back buffer; the stand-in records nothing.</summary>
public sealed class CanvasDrawingSession : ICanvasResourceCreator, IDisposable
{
    internal CanvasDrawingSession(CanvasDevice device)
    {
        Device = device;
    }

    public CanvasDevice Device { get; }

    public void DrawImage(CanvasBitmap image, Rect destinationRectangle)
    {
        ArgumentNullException.ThrowIfNull(image);
    }

    public void Dispose()
    {
    }
}

/// <summary>A swap chain of the given size in device-independent pixels; presenting shows nothing.</summary>
public sealed class CanvasSwapChain : ICanvasResourceCreator, IDisposable
{
    public CanvasSwapChain(ICanvasResourceCreator resourceCreator, float width, float height)
    {
        Device = resourceCreator.Device;
        Size = new Size(width, height);
    }

    public CanvasDevice Device { get; }

    public Size Size { get; private set; }

    public void ResizeBuffers(float newWidth, float newHeight) => Size = new Size(newWidth, newHeight);

    public CanvasDrawingSession CreateDrawingSession(Color clearColor) => new(Device);

    public void Present()
    {
    }

    public void Dispose()
    {
    }
}
