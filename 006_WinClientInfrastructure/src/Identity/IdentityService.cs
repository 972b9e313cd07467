/*
 * Signs the client into and out of a directory service and keeps local state in step with the
 * result. Each sign-in builds a Registration, either with a user name and password or, for SSO,
 * with alias and host only, and awaits RegisterAsync, which turns the subscriber's registration
 * events into a true or false result. Only after success does it persist settings through scoped
 * repository calls and set the user store's CredentialName, which is what IsRegistered reads.
 * SignOutAsync reverses this through DeregisterAsync, clears the connected server and
 * CredentialName, and optionally removes the stored credential.
 */
using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Identity;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;

using Microsoft.Extensions.DependencyInjection;

using Quabelix.PulseSharp.Api;
using Quabelix.PulseSharp.Api.Domain;
using Quabelix.PulseSharp.Api.Domain.Enums;
using Quabelix.PulseSharp.Internal;

namespace WinClient.Infrastructure.Identity;

public class IdentityService : IIdentityService
{
    private readonly IServiceProvider serviceProvider;
    private readonly IUserStore userStore;
    private readonly ICredentialStore credentialStore;

    private readonly IIdentityValidator identityValidator;
    private readonly Settings settings;

    private readonly PulseEventSubscriber eventSubscriber;
    private readonly PulseDirectory directory;


    public IdentityService(IServiceProvider serviceProvider,
                           IUserStore userStore,
                           ICredentialStore credentialStore,
                           IIdentityValidator identityValidator,
                           Settings settings,
                           PulseEventSubscriber eventSubscriber,
                           PulseDirectory directory)
    {
        this.serviceProvider = serviceProvider;
        this.userStore = userStore;
        this.credentialStore = credentialStore;
        this.identityValidator = identityValidator;
        this.settings = settings;
        this.eventSubscriber = eventSubscriber;
        this.directory = directory;
    }

    /// <summary>
    /// True from any successful sign-in until a successful sign-out, since only SaveLoginCredential
    /// and RemoveLoginCredential change CredentialName here.
    /// </summary>
    public bool IsRegistered => userStore.CredentialName != null;

    public async Task<bool> SignInAsync()
    {
        // The validator requires a non-blank alias and host in settings and a stored credential,
        // which are the inputs the registration below reads.
        if (!identityValidator.IsQualified())
        {
            return false;
        }

        using CredentialDto? credential = credentialStore.Retrieve();

        // Reads alias and host from settings and the user name and password from the credential
        // store, so it reuses whatever an earlier SignInAsync(LoginDto) stored.
        Registration registration = new(settings.Alias,
                                        settings.Host,
                                        credential.UserName,
                                        credential.SecurePassword);

        bool success = await RegisterAsync(registration).ConfigureAwait(false);
        if (success)
        {
            // Records the user name as CredentialName, which makes IsRegistered true.
            SaveLoginCredential(credential);
        }

        return success;
    }

    public async Task<bool> SignInSSOAsync()
    {
        if (!identityValidator.IsSSOQualified())
        {
            return false;
        }

        // The two-argument Registration carries no user name or password, so the service
        // identifies the user itself.
        Registration registration = new(settings.Alias, settings.Host);

        bool success = await RegisterAsync(registration).ConfigureAwait(false);

        if (success)
        {
            await SaveNameAsync(directory.GetDisplayName().Result ?? registration.Alias).ConfigureAwait(false); // use alias name if no matches
            // An empty string is stored when the directory reports no connected server.
            await SaveConnectedServerAsync(directory.GetConnectedServer().Result ?? string.Empty).ConfigureAwait(false);
            // The alias stands in for the user name with a null password, so IsRegistered becomes
            // true for SSO as well.
            SaveLoginCredential(new CredentialDto(settings.Alias, null));
        }

        return success;
    }

    public async Task<bool> SignInAsync(LoginDto loginInfo)
    {
        EndpointDto endpoint = loginInfo.Endpoint;
        CredentialDto credential = loginInfo.Credential;

        Registration registration = new(endpoint.Alias,
                                        endpoint.Host,
                                        credential.UserName,
                                        credential.SecurePassword);

        // Nothing is persisted unless registration succeeds, so a failed attempt leaves settings
        // and the credential store untouched.
        bool success = await RegisterAsync(registration).ConfigureAwait(false);
        if (success)
        {
            // Writes host and alias into settings and the credential into the credential store,
            // which are the sources the parameterless SignInAsync reads on a later call.
            await StoreLoginEndpointAsync(endpoint).ConfigureAwait(false);
            await StoreLoginCredentialAsync(credential).ConfigureAwait(false);
            SaveLoginCredential(credential);
        }

        return success;
    }

    public async Task<bool> SignInSSOAsync(EndpointDto endpoint)
    {
        Registration registration = new(endpoint.Alias, endpoint.Host);

        bool success = await RegisterAsync(registration).ConfigureAwait(false);
        if (success)
        {
            // use alias name if no matches
            await SaveNameAsync(directory.GetDisplayName().Result ?? registration.Alias).ConfigureAwait(false);
            await SaveConnectedServerAsync(directory.GetConnectedServer().Result ?? string.Empty).ConfigureAwait(false);

            await StoreLoginEndpointAsync(endpoint).ConfigureAwait(false);

            // Unlike the password overload, no credential is written to the credential store,
            // because there is no password to keep.
            SaveLoginCredential(new CredentialDto(endpoint.Alias, null));
        }

        return success;
    }

    public async Task<bool> SignOutAsync(bool rememberMe = true)
    {
        // If nothing is registered, no deregistration is attempted, and the method still reports
        // true; a failed deregistration reports false and keeps the registration.
        if (IsRegistered)
        {
            using CredentialDto? storeCredential = credentialStore.Retrieve();
            // Because IsRegistered holds here, the user store fallback is non-null even when the
            // credential store returns nothing.
            string? credentialName = storeCredential?.UserName ?? userStore.CredentialName;

            if (await DeregisterAsync().ConfigureAwait(false))
            {
                if (!rememberMe)
                {
                    // The stored credential is kept by default, so a later parameterless
                    // SignInAsync can reuse it; passing false for rememberMe deletes it.
                    await UnstoreLoginCredentialAsync(credentialName).ConfigureAwait(false);
                }

                await SaveConnectedServerAsync(string.Empty).ConfigureAwait(false);

                // Clearing CredentialName last makes IsRegistered false only after deregistration
                // has succeeded.
                RemoveLoginCredential();
            }
            else
            {
                return false;
            }
        }

        return true;
    }

    public Task StoreLoginEndpointAsync(EndpointDto endpoint)
    {
        return UpdateSettingsAsync(new UpdateSettingsDto
        {
            Host = endpoint.Host,
            Alias = endpoint.Alias
        });
    }

    public Task StoreLoginCredentialAsync(CredentialDto credential)
    {
        return credentialStore.SaveAsync(credential);
    }

    /// <summary>
    /// Converts the event-driven registration into a single awaited bool and removes its handlers
    /// again afterwards.
    /// </summary>
    private async Task<bool> RegisterAsync(Registration registration)
    {
        // TrySetResult is used everywhere so the first outcome wins and any later event is ignored
        // instead of throwing.
        TaskCompletionSource<bool> promise = new();

        Quabelix.PulseSharp.Internal.EventHandler<RegistrationChangedEventArgs> onRegistrationChanged = (args) =>
                                                                           {
                                                                               // Only a change to Connected counts as success;
                                                                               // other state changes leave the task pending.
                                                                               if (args.State == ConnectionState.Connected)
                                                                               {
                                                                                   promise.TrySetResult(true);
                                                                               }
                                                                           };

        Quabelix.PulseSharp.Internal.EventHandler<RegistrationProgressedEventArgs> onRegistrationProgressed = (args) => { };
        Quabelix.PulseSharp.Internal.EventHandler<RegistrationAbortedEventArgs> onRegistrationAborted = (args) => { promise.TrySetResult(false); };
        Quabelix.PulseSharp.Internal.EventHandler<RegistrationFailedEventArgs> onRegistrationFailed = (args) => { promise.TrySetResult(false); };

        // Handlers are attached before InitRegister so that events raised during or right after
        // that call are not missed.
        eventSubscriber.RegistrationChanged += onRegistrationChanged;
        eventSubscriber.RegistrationProgressed += onRegistrationProgressed;
        eventSubscriber.RegistrationAborted += onRegistrationAborted;
        eventSubscriber.RegistrationFailed += onRegistrationFailed;


        bool initRegisterSuccess = directory.InitRegister(registration);

        // A rejected start settles the result at once, because no registration events would
        // follow.
        if (!initRegisterSuccess)
        {
            promise.TrySetResult(false);
        }

        // The await ends only when a handler or the failed start settles the promise; for example,
        // a RegistrationAborted event yields false.
        bool registerResult = await promise.Task.ConfigureAwait(false);

        eventSubscriber.RegistrationChanged -= onRegistrationChanged;
        eventSubscriber.RegistrationProgressed -= onRegistrationProgressed;
        eventSubscriber.RegistrationAborted -= onRegistrationAborted;
        eventSubscriber.RegistrationFailed -= onRegistrationFailed;

        return registerResult;
    }

    /// <summary>
    /// Mirrors RegisterAsync, with success on a change to Disconnected; an abort event is not
    /// handled here, so only failure events or a rejected start give false.
    /// </summary>
    private async Task<bool> DeregisterAsync()
    {
        TaskCompletionSource<bool> promise = new();

        Quabelix.PulseSharp.Internal.EventHandler<RegistrationChangedEventArgs> onRegistrationChanged = (args) =>
                                                                           {
                                                                               if (args.State == ConnectionState.Disconnected)
                                                                               {
                                                                                   promise.TrySetResult(true);
                                                                               }
                                                                           };


        Quabelix.PulseSharp.Internal.EventHandler<RegistrationProgressedEventArgs> onRegistrationProgressed = (args) => { };
        Quabelix.PulseSharp.Internal.EventHandler<RegistrationFailedEventArgs> onRegistrationFailed = (args) => { promise.TrySetResult(false); };

        eventSubscriber.RegistrationChanged += onRegistrationChanged;
        eventSubscriber.RegistrationProgressed += onRegistrationProgressed;
        eventSubscriber.RegistrationFailed += onRegistrationFailed;

        bool initDeregisterSuccess = directory.InitDeregister();

        if (!initDeregisterSuccess)
        {
            promise.TrySetResult(false);
        }

        bool deregisterResult = await promise.Task.ConfigureAwait(false);

        eventSubscriber.RegistrationChanged -= onRegistrationChanged;
        eventSubscriber.RegistrationProgressed -= onRegistrationProgressed;
        eventSubscriber.RegistrationFailed -= onRegistrationFailed;

        return deregisterResult;
    }


    private Task UnstoreLoginCredentialAsync(string credentialName)
    {
        return credentialStore.RemoveAsync(credentialName);
    }


    private Task SaveNameAsync(string name)
    {
        return UpdateSettingsAsync(new UpdateSettingsDto { DisplayName = name });
    }

    private Task SaveConnectedServerAsync(string name)
    {
        return UpdateSettingsAsync(new UpdateSettingsDto { ServerName = name });
    }

    /// <summary>
    /// The cast requires the injected IUserStore to be UserStore, because the interface is only
    /// read here; any other implementation makes the cast throw.
    /// </summary>
    private void SaveLoginCredential(CredentialDto credential)
    {
        UserStore store = (UserStore)userStore;
        store.CredentialName = credential.UserName;
    }

    private void RemoveLoginCredential()
    {
        UserStore store = (UserStore)userStore;
        store.CredentialName = null;
    }

    /// <summary>
    /// Each call creates its own scope, applies the update, saves it and then refreshes settings,
    /// so consecutive calls in a sign-in are saved one by one.
    /// </summary>
    private Task UpdateSettingsAsync(UpdateSettingsDto settingsDto)
    {
        return serviceProvider.RunInScopeAsync<ISettingsRepository>(
                                               async settingsRepo =>
                                               {
                                                   await settingsRepo.UpdateSettingsAsync(settingsDto)
                                                                     .ConfigureAwait(false);
                                                   await settingsRepo.SaveChangesAsync().ConfigureAwait(false);
                                                   settingsRepo.RefreshSettings();
                                               });
    }
}
