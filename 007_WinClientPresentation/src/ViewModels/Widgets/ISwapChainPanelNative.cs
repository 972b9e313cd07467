/*
 * Declares the COM interface of the native side of a XAML SwapChainPanel, which binds a DirectX
 * swap chain to the panel.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WinClient.Presentation.ViewModels.Widgets;

[ComImport]
[Guid("63aad0b8-7c24-40ff-85a8-640d944cc325")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ISwapChainPanelNative
{
    /// <summary>
    /// With PreserveSig, the HRESULT comes back as a uint rather than being thrown as an exception.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]
    uint SetSwapChain(
        [In] IntPtr swapChain);
}
