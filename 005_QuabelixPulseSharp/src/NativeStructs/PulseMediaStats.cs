/*
 * Groups receive and send statistics for audio, video and slides, all held inline in a fixed
 * order.
 */
using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct PulseMediaStats
{
	/// <summary>
	/// All six members are embedded by value, so a change to either stats struct changes the
	/// offsets of every member after it.
	/// </summary>
	internal PulseMediaRxStats audio_rx;
	internal PulseMediaTxStats audio_tx;
	internal PulseMediaRxStats video_rx;
	internal PulseMediaTxStats video_tx;
	internal PulseMediaRxStats slides_rx;
	internal PulseMediaTxStats slides_tx;
}
