/*
 * Immutable positional record of frame width and height, with value equality.
 */
namespace Quabelix.PulseSharp.Api.Domain;

public record FrameResolution(int Width, int Height);
