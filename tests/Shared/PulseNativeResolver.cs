using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WinClient.Tests.Shared;

/// <summary>
/// Points 005's DllImports ("pexpulse.dll") at the native stand-in that the PulseNative project
/// copies beside the test assembly. Linked into every test project that runs the Pulse wrapper.
/// </summary>
internal static class PulseNativeResolver
{
    [ModuleInitializer]
    internal static void Register() =>
        NativeLibrary.SetDllImportResolver(typeof(Quabelix.PulseSharp.Internal.PulseClient).Assembly, Resolve);

    private static nint Resolve(string name, Assembly assembly, DllImportSearchPath? searchPath) =>
        name == "pexpulse.dll" ? NativeLibrary.Load(Path.Combine(AppContext.BaseDirectory, "pexpulse.dll")) : 0;
}
