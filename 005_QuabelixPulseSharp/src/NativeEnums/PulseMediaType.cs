/*
 * Bit flags for media type: AUDIO 1, VIDEO 2, ALL 3.
 */
namespace Quabelix.PulseSharp.NativeEnums;

internal enum PulseMediaType : uint
{
	PULSE_MEDIA_TYPE_NONE = 0,
	PULSE_MEDIA_TYPE_AUDIO = 1 << 0,
	PULSE_MEDIA_TYPE_VIDEO = 1 << 1,
	PULSE_MEDIA_TYPE_ALL = PULSE_MEDIA_TYPE_AUDIO | PULSE_MEDIA_TYPE_VIDEO
}
