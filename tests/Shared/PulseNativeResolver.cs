using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WinClient.Tests.Shared;

/// <summary>
/// Points 005's DllImports ("pexpulse.dll") at the native stand-in that the PulseNative project
/// copies beside the test assembly (where there is none, the default search applies). Linked into
/// every test project that runs the Pulse wrapper. The stand-in's line channel lives in
/// XDG_RUNTIME_DIR, set here to a short temporary folder of each test process (a socket path has at
/// most 107 characters), so test projects running at the same time do not read each other's lines.
/// </summary>
internal static class PulseNativeResolver
{
#pragma warning disable CA2255 // a test assembly's module initializer is the intended use here
    [ModuleInitializer]
    internal static void Register()
    {
        NativeLibrary.SetDllImportResolver(typeof(Quabelix.PulseSharp.Internal.PulseClient).Assembly, Resolve);
        if (OperatingSystem.IsLinux()) setenv("XDG_RUNTIME_DIR", Directory.CreateTempSubdirectory("pulse-").FullName, 1);
    }
#pragma warning restore CA2255

    [DllImport("libc")]
    private static extern int setenv(string name, string value, int overwrite);

    private static nint Resolve(string name, Assembly assembly, DllImportSearchPath? searchPath) =>
        name == "pexpulse.dll" && NativeLibrary.TryLoad(Path.Combine(AppContext.BaseDirectory, name), out var handle) ? handle : 0;
}
