using Microsoft.UI.Xaml;
using Quabelix.Logging;
using WinClient.Core.Contracts.Orchestrators;
using WinClient.Core.Contracts.Services;

namespace WinClient.Presentation.Activation;

public class InfinityActivationHandler : ActivationHandler<LaunchActivatedEventArgs>
{
    private readonly IMeetingOrchestrator meetingOrchestrator;
    private readonly IPrivacyService privacyService;

    public InfinityActivationHandler(IMeetingOrchestrator meetingOrchestrator, IPrivacyService privacyService, ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        this.meetingOrchestrator = meetingOrchestrator;
        this.privacyService = privacyService;
    }

    public override bool Deferred => true;

    /// <summary>
    /// The returned task completes once initialization finishes; a failure is logged and true is
    /// always returned.
    /// </summary>
    protected override Task<bool> HandleInternalAsync(LaunchActivatedEventArgs args)
    {
        // Launch as fire and forget to optimize the app startup since
        // the media vendor, the PulseSDK initialization can be slow depending
        // on the connection speed of the user

        return Task.Run(async () =>
        {
            try
            {
                // These two calls complete before InitAsync starts.
                await meetingOrchestrator.SetVendorAsync();
                await meetingOrchestrator.SetVideoQualityAsync();
            }
            finally
            {
                // A failed vendor or quality setup does not keep the SDK from initializing.
                await meetingOrchestrator.InitAsync(true, privacyService.IsDeviceAccessGranted());
            }
        }).ContinueWith(t =>
        {
            if (t.Exception is not null)
            {
                Logger.Error(t.Exception);
            }

            return true;
        });
    }
}
