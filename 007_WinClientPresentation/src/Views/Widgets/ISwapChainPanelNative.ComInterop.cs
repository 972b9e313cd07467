/*
 * COM interop declaration of the native swap chain panel interface, used to attach a swap chain by
 * pointer.
 */
using System.Runtime.InteropServices;

namespace WinClient.Presentation.Views.Widgets;

[ComImport]
[Guid("63aad0b8-7c24-40ff-85a8-640d944cc325")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ISwapChainPanelNative
{
  [PreserveSig]
  uint SetSwapChain([In] IntPtr swapChain);
}
