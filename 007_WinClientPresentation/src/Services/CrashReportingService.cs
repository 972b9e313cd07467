using Microsoft.Win32;

using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Services;

namespace WinClient.Presentation.Services;

/// <summary>
/// Writes or removes the per-application LocalDumps key under the machine-wide Windows Error
/// Reporting key, so Windows itself writes a dump when this process crashes; both public methods
/// need write access to HKEY_LOCAL_MACHINE.
/// </summary>
public class CrashReportingService : ICrashReportingService
{
    #region Private Constants

    private const string LocalDumps = "LocalDumps";
    private const string DumpFolder = "DumpFolder";
    private const string DumpCount = "DumpCount";
    private const string DumpType = "DumpType";
    private const string CustomDumpFlags = "CustomDumpFlags";

    #endregion Private Constants

    #region Fields

    private readonly LocalSettings localSettings;

    #endregion Fields

    public CrashReportingService(LocalSettings localSettings)
    {
        this.localSettings = localSettings;
    }

    #region Public Methods

    public void EnableCrashDumps()
    {
        // Windows Error Reporting matches per-application dump settings by executable file name,
        // so the key name must be the process image name with its extension.
        var appName = AppDomain.CurrentDomain.FriendlyName + ".exe";

        // The null-forgiving operator assumes the Windows Error Reporting key exists; if it is
        // missing, the next line throws a NullReferenceException instead of creating it.
        using (RegistryKey windowsErrorReportingRegKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\Windows Error Reporting", true)!)
        {
            // Open-or-create keeps an existing LocalDumps key and its global settings intact, and
            // only creates it when absent.
            using (RegistryKey localDumpsRegKey = windowsErrorReportingRegKey.OpenSubKey(LocalDumps, true) ?? windowsErrorReportingRegKey.CreateSubKey(LocalDumps, true))
            {
                // Reusing an existing per-application key means EnableDumps overwrites its values
                // rather than adding duplicates, so calling this twice is harmless.
                using (RegistryKey appDumpsRegKey = localDumpsRegKey.OpenSubKey(appName, true) ?? localDumpsRegKey.CreateSubKey(appName, true))
                {
                    EnableDumps(appDumpsRegKey);
                }
            }
        }
    }

    public void DisableCrashDumps()
    {
        var appName = AppDomain.CurrentDomain.FriendlyName + ".exe";

        using (RegistryKey windowsErrorReportingRegKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\Windows Error Reporting", true)!)
        {
            // LocalDumps is created here even when disabling, so disabling on a machine that never
            // had dumps enabled still leaves an empty LocalDumps key behind.
            using (RegistryKey localDumpsRegKey = windowsErrorReportingRegKey.OpenSubKey(LocalDumps, true) ?? windowsErrorReportingRegKey.CreateSubKey(LocalDumps, true))
            {
                DisableDumps(localDumpsRegKey, appName);
            }
        }
    }

    #endregion Public Methods

    #region Private Methods

    #region CrashDumps

    /// <summary>
    /// Each value name must match the name Windows Error Reporting reads under the per-application
    /// key; a renamed constant silently stops that setting from taking effect.
    /// </summary>
    public void EnableDumps(RegistryKey appDumpsRegKey)
    {
        // ExpandString lets the folder path contain environment variables that Windows expands
        // when it writes the dump.
        appDumpsRegKey.SetValue(DumpFolder, localSettings.IncidentsFolderPath, RegistryValueKind.ExpandString);
        // Windows keeps at most this many dump files in the folder.
        appDumpsRegKey.SetValue(DumpCount, 5, RegistryValueKind.DWord);
        // Dump type 0 tells Windows Error Reporting to use the CustomDumpFlags value below instead
        // of a preset mini or full dump.
        appDumpsRegKey.SetValue(DumpType, 0, RegistryValueKind.DWord);

        // Combined value is 32 | 512 | 4096 = 4640 (bits 5, 9 and 12): unloaded modules, private
        // read-write memory and thread info, without full memory.
        const NativeMethods.MINIDUMP_TYPE DumpFlags = NativeMethods.MINIDUMP_TYPE.MiniDumpWithUnloadedModules |
                                                    NativeMethods.MINIDUMP_TYPE.MiniDumpWithPrivateReadWriteMemory |
                                                    NativeMethods.MINIDUMP_TYPE.MiniDumpWithThreadInfo;

        // The enum is stored as a DWORD, so only flags that fit in 32 bits can be combined here.
        appDumpsRegKey.SetValue(CustomDumpFlags, DumpFlags, RegistryValueKind.DWord);
    }

    #endregion CrashDumps

    private void DisableDumps(RegistryKey localDumpsRegKey, string appFileName)
    {
        // Passing false makes deletion a no-op when the application key is absent, so disabling
        // twice does not throw.
        localDumpsRegKey.DeleteSubKeyTree(appFileName, false);
    }

    #endregion Private Methods

    /// <summary>
    /// Stores values used for minidump creation.
    /// </summary>
    private class NativeMethods
    {
        /// <summary>
        ///  dbghelp!MINIDUMP_TYPE
        /// </summary>
        [Flags]
        internal enum MINIDUMP_TYPE : int
        {
            /// <summary>
            /// Include just the information necessary to capture stack traces for all
            /// existing threads in a process.
            /// </summary>
            MiniDumpNormal = 0,

            /// <summary>
            /// Include the data sections from all loaded modules. This results in the
            /// inclusion of global variables, which can make the minidump file significantly
            /// larger. For more fine-grained control over which global variables are included,
            /// use <see cref="MiniDumpFilterMemory"/> 
            /// </summary>
            MiniDumpWithDataSegs = 1 << 0,

            /// <summary>
            /// Include all accessible memory in the process. The raw memory data is included at
            /// the end, so that the initial structures in the minidump file can be mapped
            /// without reading the raw memory data. This option can result in a very large
            /// minidump file.
            /// </summary>
            MiniDumpWithFullMemory = 1 << 1,

            /// <summary>
            /// Include high-level information about the operating system handles that are
            /// active when the minidump is made.
            /// </summary>
            MiniDumpWithHandleData = 1 << 2,

            /// <summary>
            /// Stack and backing store memory written to the minidump file should be filtered
            /// to remove all but the pointer values necessary to reconstruct a stack trace.
            /// Typically used to transmit minidumps over public connections where strict
            /// control of PII data is a concern.
            /// </summary>
            MiniDumpFilterMemory = 1 << 3,

            /// <summary>
            /// Stack and backing store memory should be scanned for pointer references to
            /// modules in the module list. If a module is referenced by stack or backing
            /// store memory, the <see cref="MiniDumpWithModuleHeaders"/> value is implied. 
            /// </summary>
            MiniDumpScanMemory = 1 << 4,

            /// <summary>
            /// Include information from the list of modules that were recently unloaded,
            /// if this information is maintained by the operating system.
            /// </summary>
            MiniDumpWithUnloadedModules = 1 << 5,

            /// <summary>
            /// Include pages with data referenced by locals or other stack memory. This
            /// option can increase the size of the minidump file significantly.
            /// </summary>
            MiniDumpWithIndirectlyReferencedMemory = 1 << 6,

            /// <summary>
            /// Filter module paths for information such as user names or important directories.
            /// This option may prevent the system from locating the image file and should be
            /// used only in special situations.
            /// </summary>
            MiniDumpFilterModulePaths = 1 << 7,

            /// <summary>
            /// Include complete per-thread information (such as access time, start address, and
            /// local storage) from the operating system.
            /// </summary>
            MiniDumpWithProcessThreadData = 1 << 8,

            /// <summary>
            /// Scan the virtual address space for PAGE_READWRITE memory to be included.
            /// </summary>
            MiniDumpWithPrivateReadWriteMemory = 1 << 9,

            /// <summary>
            /// Reduce the data that is dumped by eliminating memory regions that are not
            /// essential to meet criteria specified for the dump. This can avoid dumping
            /// memory that may contain data that is private to the user. However, it is not
            /// a guarantee that no private information will be present.
            /// </summary>
            MiniDumpWithoutOptionalData = 1 << 10,

            /// <summary>
            /// Include memory region information. For more information see
            /// [MEMORY_INFORMATION64](https://docs.microsoft.com/en-us/windows/win32/api/winnt/ns-winnt-memory_information64)
            /// </summary>
            MiniDumpWithFullMemoryInfo = 1 << 11,

            /// <summary>
            /// Include thread state information. For more information see
            /// [THREAD_INFO](https://docs.microsoft.com/en-us/windows/win32/api/minidumpapiset/ns-minidumpapiset-minidump_thread_info)
            /// </summary>
            MiniDumpWithThreadInfo = 1 << 12,

            /// <summary>
            /// Include all code and code-related sections from loaded modules to capture
            /// executable content. For per-module control, use the ModuleWriteCodeSegs module write flag.
            /// </summary>
            MiniDumpWithCodeSegs = 1 << 13,

            /// <summary>
            /// Turns off secondary auxiliary-supported memory gathering. 
            /// </summary>
            MiniDumpWithoutAuxiliaryState = 1 << 14,

            /// <summary>
            /// Requests that auxiliary data providers include their state in the dump image;
            /// the state data that is included is provider dependent. This option can result
            /// in a large dump image.
            /// </summary>
            MiniDumpWithFullAuxiliaryState = 1 << 15,

            /// <summary>
            /// Scans the virtual address space for PAGE_WRITECOPY memory to be included.
            /// </summary>
            MiniDumpWithPrivateWriteCopyMemory = 1 << 16,

            /// <summary>
            /// If you specify MiniDumpWithFullMemory, the <see cref="MiniDumpIgnoreInaccessibleMemory"/> flag adds
            /// inaccessible memory to the minidump to maintain the address layout of the original process. 
            /// </summary>
            MiniDumpIgnoreInaccessibleMemory = 1 << 17,

            /// <summary>
            /// Includes security token related data.
            /// </summary>
            MiniDumpWithTokenInformation = 1 << 18,

            /// <summary>
            /// Adds the minimum amount of information necessary for a useable minidump to
            /// disk and then defers any additional processing to a secondary process.
            /// </summary>
            MiniDumpWithModuleHeaders = 1 << 19,

            /// <summary>
            /// Adds only filter triage information to the dump.
            /// </summary>
            MiniDumpFilterTriage = 1 << 20,

            /// <summary>
            /// Adds AVX, XSAVE, and other extended register states to the dump.
            /// </summary>
            MiniDumpWithAvxXStateContext = 1 << 21,

            /// <summary>
            /// Adds Intel processor trace and control data to the dump.
            /// </summary>
            MiniDumpWithIptTrace = 1 << 22,

            /// <summary>
            /// Scans the process memory space for likely memory page references, and adds the
            /// memory pages of the referencing memory to the minidump file as cross-reference
            /// information when available.
            /// </summary>
            MiniDumpScanInaccessiblePartialPages = 1 << 23,

            /// <summary>
            /// Union of every defined flag, bits 0 through 23, usable as a mask to reject unknown
            /// bits.
            /// </summary>
            MiniDumpValidTypeFlags = (MiniDumpWithDataSegs | MiniDumpWithFullMemory | MiniDumpWithHandleData | MiniDumpFilterMemory | MiniDumpScanMemory | MiniDumpWithUnloadedModules | MiniDumpWithIndirectlyReferencedMemory | MiniDumpFilterModulePaths | MiniDumpWithProcessThreadData | MiniDumpWithPrivateReadWriteMemory | MiniDumpWithoutOptionalData | MiniDumpWithFullMemoryInfo | MiniDumpWithThreadInfo | MiniDumpWithCodeSegs | MiniDumpWithoutAuxiliaryState | MiniDumpWithFullAuxiliaryState | MiniDumpWithPrivateWriteCopyMemory | MiniDumpIgnoreInaccessibleMemory | MiniDumpWithTokenInformation | MiniDumpWithModuleHeaders | MiniDumpFilterTriage | MiniDumpWithAvxXStateContext | MiniDumpWithIptTrace | MiniDumpScanInaccessiblePartialPages),
        }
    }
}
