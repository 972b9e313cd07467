/*
 * Desktop capture source kinds spaced in steps of ten, from 10 to 50; FIRST aliases VIRTUAL, the
 * lowest value.
 */
namespace Quabelix.PulseSharp.NativeEnums;

internal enum PulseDesktopVideoType : uint
{
	PULSE_DESKTOP_VIDEO_TYPE_VIRTUAL = 10,
	PULSE_DESKTOP_VIDEO_TYPE_FIRST = PULSE_DESKTOP_VIDEO_TYPE_VIRTUAL,
	PULSE_DESKTOP_VIDEO_TYPE_FULL_SCREEN = 20,
	PULSE_DESKTOP_VIDEO_TYPE_SCREEN = 30,
	PULSE_DESKTOP_VIDEO_TYPE_REGION = 40,
	PULSE_DESKTOP_VIDEO_TYPE_WINDOW = 50
}
