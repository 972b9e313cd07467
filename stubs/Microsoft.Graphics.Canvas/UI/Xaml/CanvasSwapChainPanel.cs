// Stand-in for Win2D's CanvasSwapChainPanel (Microsoft.Graphics.Canvas.UI.Xaml), which no registry here
// serves: a WinUI panel that holds the swap chain drawn for it.
using Microsoft.UI.Xaml.Controls;

namespace Microsoft.Graphics.Canvas.UI.Xaml;

public partial class CanvasSwapChainPanel : Grid
{
    public CanvasSwapChain? SwapChain { get; set; }
}
