/*
 * Bit flags for media direction: IN is 1, OUT is 2, and ALL combines both as 3.
 */
namespace Quabelix.PulseSharp.NativeEnums;

internal enum PulseMediaDirection : uint
{
	PULSE_MEDIA_DIRECTION_NONE = 0,
	PULSE_MEDIA_DIRECTION_IN = 1 << 0,
	PULSE_MEDIA_DIRECTION_OUT = 1 << 1,
	PULSE_MEDIA_DIRECTION_ALL = PULSE_MEDIA_DIRECTION_IN | PULSE_MEDIA_DIRECTION_OUT
}
