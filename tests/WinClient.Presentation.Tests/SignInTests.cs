using Quabelix.PulseSharp.Api;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts;
using WinClient.Core.Contracts.Identity;
using WinClient.Core.Contracts.Orchestrators;
using WinClient.Core.Contracts.Services;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Presentation.Activation;

namespace WinClient.Presentation.Tests;

/// <summary>
/// Sign-in and registration through the program's services on the native
/// stand-in. In the program ShellViewModel answers the engine's SSO token request; it needs WinUI
/// (localized dialog titles, the main window's dispatcher), so here the request is answered as it
/// answers it: MeetingOrchestrator.RequestSSOTokenAsync, no token handed on as an empty one. Linux
/// has no default browser here, so an in-test xdg-open (what Process.Start opens a URL with on
/// Linux) takes the provider's page and opens nothing.
/// </summary>
public class SignInTests
{
    private const string Link = "quabelix-auth://signin?saml-token=abc123";

    static SignInTests()
    {
        string browser = Directory.CreateDirectory(Path.Combine(AppContext.BaseDirectory, "browser")).FullName;
        File.WriteAllText(Path.Combine(browser, "xdg-open"), "#!/bin/sh\n");
        File.SetUnixFileMode(Path.Combine(browser, "xdg-open"), UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        Environment.SetEnvironmentVariable("PATH", browser + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
    }

    /// <summary>
    /// The single provider is chosen (as HelloViewModel chooses it) and, while the loading
    /// dialog shows, a second client writes the sign-in link to the line channel as
    /// Bootstrapper.HandleSSORequest does. A link that fails to convert (not quabelix-auth) or to
    /// validate (no SAML token) gives no token, which ShellViewModel answers by unregistering, and
    /// the engine refuses the registration; a valid link hands the engine its token, not the link,
    /// and the client is registered with alias and host stored.
    /// </summary>
    [Fact]
    public async Task SSO_registration_hands_the_engine_the_links_token_or_none()
    {
        using TestApp app = await TestApp.StartAsync();
        app.Get<PulseEventSubscriber>().SsoRegistrationProviderSelected += e => Task.FromResult(true);
        List<string?> tokens = AnswerTokenRequests(app, "https://video.example.com/?saml-token=abc123", "quabelix-auth://signin?token=abc123", Link);
        IIdentityService identity = app.Get<IIdentityService>();
        var endpoint = new EndpointDto("ann@video.example.com", "video.example.com");

        Assert.False(await identity.SignInSSOAsync(endpoint).WaitAsync(TestApp.Timeout));
        Assert.False(await identity.SignInSSOAsync(endpoint).WaitAsync(TestApp.Timeout));
        Assert.False(identity.IsRegistered);
        Assert.True(await identity.SignInSSOAsync(endpoint).WaitAsync(TestApp.Timeout));

        Assert.Equal([null, null, "abc123"], tokens);
        Assert.True(identity.IsRegistered);
        Assert.Equal(("ann@video.example.com", "video.example.com"), (app.Get<Settings>().Alias, app.Get<Settings>().Host));
    }

    /// <summary>
    /// At the next start (signed out, alias and host stored) IdentityActivationHandler
    /// signs a password account in with its stored credential, no SSO token asked, and an SSO
    /// account (no stored credential) through SSO. The handler then announces the result on the
    /// main window's dispatcher, which Linux lacks.
    /// </summary>
    [Fact]
    public async Task At_start_a_password_account_signs_in_with_its_credential_and_an_SSO_account_with_SSO()
    {
        using TestApp password = await TestApp.StartAsync(), sso = await TestApp.StartAsync();
        Assert.True(await password.Get<IIdentityService>().SignInAsync(Login("ann@video.example.com")).WaitAsync(TestApp.Timeout));
        Assert.True(await password.Get<IIdentityService>().SignOutAsync().WaitAsync(TestApp.Timeout));
        await sso.Get<IIdentityService>().StoreLoginEndpointAsync(new EndpointDto("bob@video.example.com", "video.example.com"));

        (TestApp, string?[])[] starts = [(password, []), (sso, ["abc123"])];
        foreach ((TestApp app, string?[] asked) in starts)
        {
            List<string?> tokens = AnswerTokenRequests(app, Link);
            IActivationHandler identity = app.Get<IEnumerable<IActivationHandler>>().OfType<IdentityActivationHandler>().Single();
            Assert.True(identity.CanHandle(TestApp.Launch));
            await Assert.ThrowsAsync<NotSupportedException>(() => identity.HandleAsync(TestApp.Launch)).WaitAsync(TestApp.Timeout);

            Assert.Equal(asked, tokens);
            Assert.True(app.Get<IIdentityService>().IsRegistered);
        }
    }

    /// <summary>
    /// A user provisioning link that changes the alias of a signed-in account reports it, and
    /// ShellViewModel unregisters (UnregisterAsync signs out, keeping the credential): the account
    /// is no longer registered.
    /// </summary>
    [Fact]
    public async Task A_provisioning_link_changing_the_alias_signs_the_account_out()
    {
        using TestApp app = await TestApp.StartAsync();
        IIdentityService identity = app.Get<IIdentityService>();
        Assert.True(await identity.SignInAsync(Login("ann@video.example.com")).WaitAsync(TestApp.Timeout));
        ProvisionResultDto result = await app.Get<IProvisioningService>().ProvisionAsync(
            PresentationTests.ProvisionLink(app, "alias=room@video.example.com"), userProvisioned: true);
        Assert.True(result.AliasApplied);
        Assert.True(await identity.SignOutAsync(true).WaitAsync(TestApp.Timeout));

        Assert.False(identity.IsRegistered);
        Assert.False(app.Get<PulseDirectory>().SearchByAlias("ann"));
    }

    /// <summary>
    /// Answers the engine's token requests as ShellViewModel does, the next link written while the
    /// loading dialog shows; returns what the orchestrator read from each.
    /// </summary>
    private static List<string?> AnswerTokenRequests(TestApp app, params string[] links)
    {
        var tokens = new List<string?>();
        var written = new Queue<string>(links);
        IMeetingOrchestrator meetings = app.Get<IMeetingOrchestrator>();
        app.Get<PulseEventSubscriber>().SSOTokenRequest += async e =>
        {
            string? token = await meetings.RequestSSOTokenAsync(e.Url,
                () => Task.FromResult((bool)PulseCommunication.WriteLine(written.Dequeue())), () => Task.CompletedTask);
            tokens.Add(token);
            return token ?? string.Empty;
        };
        return tokens;
    }

    private static LoginDto Login(string alias) =>
        new(new EndpointDto(alias, "video.example.com"), new CredentialDto("ann", "secret".ToSecureString()));
}
