using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;
using Quabelix.PulseSharp.NativeDelegates;

namespace Quabelix.PulseSharp.NativeStructs;

/// <summary>
/// Callback information for a TLS Degrade Approval.
/// </summary>
[ExcludeFromCodeCoverage]
[SupportedOSPlatform("Windows")]
[SupportedOSPlatform("Linux")]
[SupportedOSPlatform("MacOS")]
internal struct PulseTLSDegradeApprovalCallbackConfig
{
	/// <summary>
	/// Function.
	/// </summary>
	internal PulseTLSDegradeApprovalCallback func;

	/// <summary>
	/// User context.
	/// </summary>
	internal nint user_context;
}
