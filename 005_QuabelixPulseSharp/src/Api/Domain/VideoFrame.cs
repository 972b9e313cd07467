/*
 * Record pairing raw frame bytes with a resolution; equality compares the array by reference.
 */
namespace Quabelix.PulseSharp.Api.Domain;

public record VideoFrame(byte[] Data, FrameResolution Resolution);
