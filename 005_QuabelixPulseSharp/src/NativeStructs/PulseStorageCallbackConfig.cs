using System.Diagnostics.CodeAnalysis;
using Quabelix.PulseSharp.NativeDelegates;

namespace Quabelix.PulseSharp.NativeStructs;

/// <summary>
/// Everything that is related to interacting with local storage.
/// </summary>
[ExcludeFromCodeCoverage]
internal struct PulseStorageCallbackConfig
{
	/// <summary>
	/// Storage Callback.
	/// </summary>
	/// <remarks>
	/// This function is the function to provide a callback to manage storage inside the library.
	/// </remarks>
	internal PulseStorageSetDataCallback set_data_callback;

	/// <summary>
	/// Callback user context.
	/// </summary>
	internal nint set_data_callback_user_context;

	/// <summary>
	/// Callback getting data from storage.
	/// </summary>
	internal PulseStorageGetDataCallback get_data_callback;

	/// <summary>
	/// Callback getting data from storage user context.
	/// </summary>
	internal nint get_data_callback_user_context;
}
