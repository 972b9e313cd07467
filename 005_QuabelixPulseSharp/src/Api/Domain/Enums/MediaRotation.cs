/*
 * Rotations by quarter turns, numbered 0 to 3 for 0, 90, 180 and 270 degrees.
 */
namespace Quabelix.PulseSharp.Api.Domain.Enums;

public enum MediaRotation
{
    Rotation0   = 0,
    Rotation90  = 1,
    Rotation180 = 2,
    Rotation270 = 3,
}
