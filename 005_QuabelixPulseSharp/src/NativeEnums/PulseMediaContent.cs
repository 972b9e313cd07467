/*
 * Combinable bit flags for media content: MAIN 1, PRESENTATION 2, SIGNING 4, and ALL ORs them to
 * 7.
 */
namespace Quabelix.PulseSharp.NativeEnums;

internal enum PulseMediaContent : uint
{
	PULSE_MEDIA_CONTENT_NONE = 0,
	PULSE_MEDIA_CONTENT_MAIN = 1 << 0,
	PULSE_MEDIA_CONTENT_PRESENTATION = 1 << 1,
	PULSE_MEDIA_CONTENT_SIGNING = 1 << 2,
	PULSE_MEDIA_CONTENT_ALL = PULSE_MEDIA_CONTENT_MAIN | PULSE_MEDIA_CONTENT_PRESENTATION | PULSE_MEDIA_CONTENT_SIGNING
}
