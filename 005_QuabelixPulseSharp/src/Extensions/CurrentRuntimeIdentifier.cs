/*
 * Identifies the platform build by comparing an assembly's simple name, lowercased invariantly,
 * with fixed names, and exposes the runtime OS description. The parameterless overloads test
 * whichever assembly called them. A null name never matches.
 */
using System.Reflection;
using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.Extensions;

internal static class CurrentRuntimeIdentifier
{
	public static string OsDescription => RuntimeInformation.OSDescription ?? "Unknown OS";

	public static bool IsMacOsAssembly()
	{
		var assembly = Assembly.GetCallingAssembly();
		return IsMacOsAssembly(assembly);
	}

	public static bool IsMacOsAssembly(Assembly assembly)
	{
		var assemblyName = assembly.GetName().Name?.ToLowerInvariant();
		return assemblyName == "quabelix.desktop";
	}

	public static bool IsIosAssembly()
	{
		var assembly = Assembly.GetCallingAssembly();
		return IsIosAssembly(assembly);
	}

	public static bool IsIosAssembly(Assembly assembly)
	{
		var assemblyName = assembly.GetName().Name?.ToLowerInvariant();
		return assemblyName == "quabelix.mobile.ios";
	}

	public static bool IsAppleAssembly()
	{
		// Both GetCallingAssembly calls return this method's caller, so the result is true when
		// that assembly matches either name.
		return IsMacOsAssembly(Assembly.GetCallingAssembly()) || IsIosAssembly(Assembly.GetCallingAssembly());
	}
}
