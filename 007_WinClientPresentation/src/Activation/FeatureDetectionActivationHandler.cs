/*
 * Checks on first install that the processor features the client needs are present, and stops
 * activation when one is missing. Each entry in featureDetectors pairs a Feature with a detector.
 * HandleInternalAsync runs the detectors in order. The first one that returns false makes it log a
 * localized message naming the feature, pass that message to User32.MessageBox and return false.
 */
using Microsoft.UI.Xaml;
using System.Runtime.InteropServices;
using Quabelix.Logging;
using Quabelix.PulseSharp.Internal.Extensions;
using WinClient.Domain.Enums;
using WinClient.Core.Extensions;
using WinClient.Core.Helpers;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Helpers.Interop;
using WinClient.Presentation.Utilities.Extensions;

namespace WinClient.Presentation.Activation;

public class FeatureDetectionActivationHandler : ActivationHandler<LaunchActivatedEventArgs>
{
    private readonly IVersionSelectorService versionSelectorService;
    /// <summary>
    /// Add a (Feature, detector) pair here to check another feature; list order decides which
    /// failure is reported first.
    /// </summary>
    private readonly List<(Feature Feature, Func<bool> Detector)> featureDetectors;

    public FeatureDetectionActivationHandler(
        IVersionSelectorService versionSelectorService,
        ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        featureDetectors = new List<(Feature, Func<bool>)>
        {
            (Feature.AvxSupport, HasAvxSupport)
        };

        this.versionSelectorService = versionSelectorService;
    }

    protected override bool CanHandleInternal(LaunchActivatedEventArgs args)
    {
        return versionSelectorService.FirstInstall;
    }

    protected override Task<bool> HandleInternalAsync(LaunchActivatedEventArgs args)
    {
        foreach ((Feature feature, Func<bool> detector) in featureDetectors)
        {
            // Stops at the first failing detector, so later ones never run; a failing AvxSupport
            // check formats the message with "AvxSupport".
            if (!detector())
            {
                string message = "FeatureDetection_Title".GetLocalized().FormatWith(feature.ToString());
                Logger.LogApplication(message);
                User32.MessageBox("Feature Detection", message);
                return Task.FromResult(false);
            }
        }

        return Task.FromResult(true);
    }

    private static bool HasAvxSupport()
    {
        try
        {
            // Tests the bit with value 4 in the mask the native call returns. Any exception,
            // including one from resolving the native entry point, counts as no support.
            return (NativeHelper.Execute(() => NativeMethods.GetEnabledXStateFeatures()) & 4) != 0;
        }
        catch
        {
            return false;
        }
    }

    private static class NativeMethods
    {
        [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern long GetEnabledXStateFeatures();
    }
}
