/*
 * Network quality levels numbered implicitly 0 to 3, from NONE to POOR, with int backing.
 */
namespace Quabelix.PulseSharp.NativeEnums;

internal enum PulseNetworkQuality
{
	PEXPULSE_NETWORK_QUALITY_NONE,
	PEXPULSE_NETWORK_QUALITY_OPTIMAL,
	PEXPULSE_NETWORK_QUALITY_MODERATE,
	PEXPULSE_NETWORK_QUALITY_POOR,
}
