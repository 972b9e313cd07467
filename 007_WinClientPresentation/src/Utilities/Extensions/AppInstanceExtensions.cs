/*
 * Works out how the current app instance was activated and whether that activation carries a given
 * protocol. GetActivationKind first scans the process command line for the auto-start argument and
 * reports StartupTask if it finds it; otherwise it uses the kind from the activation arguments.
 * KindOf and the instance-level HasProtocol build on that result. The instance-level HasProtocol
 * then hands the scheme and query check to the overload that takes the arguments.
 */
using Microsoft.Windows.AppLifecycle;
using System;
using System.Linq;
using Windows.ApplicationModel.Activation;
using WinClient.Domain.Constants;

namespace WinClient.Presentation.Utilities.Extensions;

public static class AppInstanceExtensions
{
    public static ExtendedActivationKind GetActivationKind(this AppInstance appInstance)
    {
        // The command line takes precedence, so a launch carrying the auto-start flag reports
        // StartupTask whatever kind the platform supplied.
        if (appInstance.HasCustomActivationKind(ExtendedActivationKind.StartupTask))
            return ExtendedActivationKind.StartupTask;

        return appInstance.GetActivatedEventArgs().Kind;
    }
    public static bool KindOf(this AppInstance appInstance, params ExtendedActivationKind[] activationKinds)
    {
        var activationKind = appInstance.GetActivationKind();
        return activationKinds.Contains(activationKind);
    }
    public static bool HasProtocol(this AppInstance appInstance, string protocolName, Predicate<string>? queryMatcher = null)
    {
        if (!KindOf(appInstance, ExtendedActivationKind.Protocol))
            return false;

        var activationArgs = appInstance.GetActivatedEventArgs();
        return HasProtocol(activationArgs, protocolName, queryMatcher);
    }
    public static bool HasProtocol(this AppActivationArguments activationArgs, string protocolName, Predicate<string>? queryMatcher = null)
    {
        if (activationArgs.Data is IProtocolActivatedEventArgs protocolArgs)
        {
            try
            {
                // Scheme is compared with ordinal ==, so protocolName must match exactly; with no
                // matcher a scheme match alone returns true, otherwise the matcher decides from
                // Uri.Query.
                if (protocolArgs.Uri.Scheme == protocolName)
                    return queryMatcher?.Invoke(protocolArgs.Uri.Query) ?? true;
            }
            catch (UriFormatException) // adjusting for launched activity as a protocol with invalid uri
            {
                return false;
            }
        }

        return false;
    }
    private static bool HasCustomActivationKind(this AppInstance _, ExtendedActivationKind activationKind)
    {
        // Skip(1) drops the executable path; dashes are trimmed from both ends, so "--X", "-X" and
        // "X" all match AutoStart case-insensitively.
        var args = Environment.GetCommandLineArgs().Skip(1);
        return activationKind switch
        {
            ExtendedActivationKind.StartupTask => args.Any(arg => arg.Trim('-').Equals(CommandLineArgs.AutoStart, StringComparison.OrdinalIgnoreCase)),
            _ => false
        };
    }
}
