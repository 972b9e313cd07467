/*
 * Handler signature for receiving a captured frame as a Win2D bitmap.
 */
using Microsoft.Graphics.Canvas;

namespace WinClient.Presentation.Utilities.Graphics;

public delegate void CaptureArrivedEventHandler(CanvasBitmap canvas);
