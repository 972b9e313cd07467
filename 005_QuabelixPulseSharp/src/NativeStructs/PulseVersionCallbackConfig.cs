using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;
using Quabelix.PulseSharp.NativeDelegates;

namespace Quabelix.PulseSharp.NativeStructs;

/// <summary>
/// Callback information for Version Callbacks.
/// </summary>
[ExcludeFromCodeCoverage]
[SupportedOSPlatform("Windows")]
[SupportedOSPlatform("Linux")]
[SupportedOSPlatform("MacOS")]
internal struct PulseVersionCallbackConfig
{
	/// <summary>
	/// Callback function when a version update is detected with the conference.
	/// </summary>
	internal PulseVersionCallback func;

	/// <summary>
	/// User context.
	/// </summary>
	internal nint user_context;
}
