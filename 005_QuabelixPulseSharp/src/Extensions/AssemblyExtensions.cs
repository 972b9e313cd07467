/*
 * Builds a "Name/Version (Quabelix OS arch)" string for an assembly. The vendor prefix in the name
 * gets a Mobile or Desktop segment, depending on the runtime identifier checks.
 */
using System.Reflection;
using System.Text;

namespace Quabelix.PulseSharp.Extensions;

internal static class AssemblyExtensions
{
	public static string GetFormattedName(this Assembly assembly)
	{
		var fullName = assembly.FullName ?? "UnknownAssembly";
		// Keeps the simple name, which is the text before the first comma of the full display
		// name. A null full name becomes "UnknownAssembly".
		var framework = fullName.Split(',').First();
		var version = assembly.GetName().Version?.ToString() ?? "0.0.0.0";

		var sb = new StringBuilder();
		var vendor = "Quabelix";
		if (CurrentRuntimeIdentifier.IsIosAssembly())
			framework = framework.Replace($"{vendor}.", $"{vendor}.Mobile.");
		else if (CurrentRuntimeIdentifier.IsMacOsAssembly())
			framework = framework.Replace($"{vendor}.", $"{vendor}.Desktop.");

		sb.Append($"{framework}/{version}");
		// A 64-bit process gives "(Quabelix <OS description> x64)"; any 32-bit process is labelled
		// Win32, whatever the OS.
		sb.Append($" ({vendor} {CurrentRuntimeIdentifier.OsDescription} {(Environment.Is64BitProcess ? "x64" : "Win32")})");
		return sb.ToString();
	}
}
