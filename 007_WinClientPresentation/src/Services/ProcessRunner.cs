/*
 * Wraps process-level operations: relaunching the current executable, optionally elevated,
 * checking whether the current user is in the Administrators role, and finding the parent process
 * through WMI. IsTrustedOrigin builds on GetParent to check the folder the parent's executable
 * lives in.
 */
using System.Diagnostics;
using System.Management;
using System.Security.Principal;
using WinClient.Core.Contracts.Services;

namespace WinClient.Presentation.Services
{
    public class ProcessRunner : IProcessRunner
    {
        public bool TryRestart(bool elevated = false)
        {
            // UseShellExecute must be true for a Verb to take effect. "runas" asks the shell to
            // launch the same executable with elevation, while the empty verb gives a normal
            // launch.
            var startInfo = new ProcessStartInfo
            {
                FileName = Environment.ProcessPath,
                UseShellExecute = true,
                Verb = elevated ? "runas" : string.Empty
            };

            try
            {
                Process.Start(startInfo);
                // Once the new instance has started, the current process ends with exit code 0, so
                // a caller only gets a result back on failure. A start that throws, such as a
                // declined elevation prompt, is caught and reported as false.
                Environment.Exit(0);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool HasElevatedPrivileges()
        {
            using var identity = WindowsIdentity.GetCurrent();
            var principal = new WindowsPrincipal(identity);
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        public Process? GetParent()
        {
            try
            {
                var query = $"SELECT * FROM Win32_Process WHERE ProcessId={Environment.ProcessId}";

                using var searcher = new ManagementObjectSearcher(query);
                // WMI reports ParentProcessId as an unsigned 32-bit value, hence the double cast.
                // No matching row yields null, and a parent that has already exited makes
                // GetProcessById throw into the catch.
                var parentId = searcher
                    .Get()
                    .OfType<ManagementObject>()
                    .Select(mo => (int?)(uint?)mo["ParentProcessId"])
                    .FirstOrDefault();

                return parentId is not null ? Process.GetProcessById(parentId.Value) : null;
            }
            catch
            {
                return null;
            }
        }

        public bool? IsTrustedOrigin()
        {
            var parent = GetParent();
            string? filename;
            try
            {
                filename = parent?.MainModule?.FileName;
            }
            catch
            {
                filename = null;
            }

            // Null means the parent or its module path could not be read, for example when access
            // to MainModule is denied. Otherwise the result is true only when the path starts,
            // ignoring case, with Windows\System32 or Windows\SysWOW64, as in
            // C:\Windows\System32\cmd.exe.
            if (filename is not null)
            {
                var windowsFolder = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
                return filename.StartsWith(Path.Combine(windowsFolder, "System32"), StringComparison.OrdinalIgnoreCase) ||
                       filename.StartsWith(Path.Combine(windowsFolder, "SysWOW64"), StringComparison.OrdinalIgnoreCase);
            }

            return null;
        }
    }
}
