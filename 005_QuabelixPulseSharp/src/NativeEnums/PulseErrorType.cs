/*
 * Native result codes: NONE is 0, and each later value increments by one.
 */
namespace Quabelix.PulseSharp.NativeEnums;

internal enum PulseErrorType : uint
{
	PULSE_ERROR_NONE = 0,
	PULSE_ERROR_UNKNOWN,
	PULSE_ERROR_INVALID_ARGUMENT,
	PULSE_ERROR_UNEXPECTED,
	PULSE_ERROR_UNAVAILABLE
}
