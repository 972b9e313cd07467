/*
 * Reports the app, engine-library and Windows versions and builds display strings from them.
 * Packaged (MSIX) runs read the package identity and install folder. Unpackaged runs read the
 * executing assembly and the base directory.
 */
using System.Diagnostics;
using System.Reflection;

using Windows.ApplicationModel;

using WinClient.Core.Contracts.Services;
using WinClient.Core.DTOs;
using WinClient.Core.Helpers;
using WinClient.Domain.Enums;

namespace WinClient.Presentation.Services;

public class VersioningService : IVersioningService
{
    public VersionDto GetAppVersion()
    {
        if (RuntimeHelper.IsMSIX)
        {
            var version = Package.Current.Id.Version;

            return new(version.Major, version.Minor, version.Build, version.Revision);
        }

        var assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version!;

        // Assembly version parts are ints and are cast to ushort to match the package version's
        // shape.
        return new((ushort)assemblyVersion.Major, (ushort)assemblyVersion.Minor, (ushort)assemblyVersion.Build, (ushort)assemblyVersion.Revision);
    }

    public VersionDto GetPulseVersion()
    {
        // Unpackaged runs look for the engine library in the executable's folder, not the
        // current working directory.
        var currentPath = RuntimeHelper.IsMSIX ? Package.Current.InstalledPath : AppContext.BaseDirectory;

        // The library file's product version fields are used, not its file version fields. A
        // missing file makes GetVersionInfo throw.
        var info = FileVersionInfo.GetVersionInfo(Path.Combine(currentPath, "pexpulse.dll"));

        return new((ushort)info.ProductMajorPart, (ushort)info.ProductMinorPart, (ushort)info.ProductBuildPart, (ushort)info.ProductPrivatePart);
    }

    public WindowsVersion GetWindowsVersion()
    {
        var osVersion = Environment.OSVersion.Version;

        // Windows 11 still reports major version 10, so the build number separates the two:
        // 10.0.22631 maps to Win11 and 10.0.19045 to Win10. A 6.x version outside minors 1 to 3,
        // such as 6.0, is Unknown, and anything below major 6 is Older.
        return osVersion switch
        {
            { Major: 10, Build: >= 22000 } => WindowsVersion.Win11,
            { Major: 10 } => WindowsVersion.Win10,
            { Major: 6, Minor: 3 } => WindowsVersion.Win81,
            { Major: 6, Minor: 2 } => WindowsVersion.Win8,
            { Major: 6, Minor: 1 } => WindowsVersion.Win7,
            { Major: 6 } => WindowsVersion.Unknown,
            _ => WindowsVersion.Older,
        };
    }

    public string GetAppVersionDescription(string applicationName)
    {
        var version = GetAppVersion();

        return $"{applicationName} v{version}";
    }

    public string GetPulseVersionDescription()
    {
        var version = GetPulseVersion();

        return $"Pulse v{version}";
    }

    public string GetWindowsVersionDescription()
    {
        var windowsVersion = GetWindowsVersion();

        return $"{windowsVersion} operating system";
    }

    public string GetAppVendor()
    {
        var version = GetAppVersion();

        // Combines the app version with only the OS build number; for example, build 22631 gives
        // OS/22631.
        return $"Contoso Desktop/{version} (OS/{Environment.OSVersion.Version.Build})";
    }
}
