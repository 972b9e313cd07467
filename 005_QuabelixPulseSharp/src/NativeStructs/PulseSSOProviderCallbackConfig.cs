using System.Diagnostics.CodeAnalysis;
using Quabelix.PulseSharp.NativeDelegates;

namespace Quabelix.PulseSharp.NativeStructs;

/// <summary>
/// Callbacks to handle the authentication process.
/// </summary>
/// <remarks>
/// Many of the methods used to handle the authentication are part of this structure.
/// 
/// In the flow, you first get a callback with a list of possible Identity Providers, via the callback_pulse_request_sso_provider_selection.
/// """c
/// 	// The idp_selection (PulseSSOProviderList) passed to the function is allocated and must be freed by calling PulseFreeSSOProviders.
/// 	// user_data is what user_context  is configured as in PulseSSOProviderCallbackConfig
/// 	// c is a struct that holds data on how to call the Identity Provider, via the callback_pulse_set_sso_token
/// 	void callback_pulse_request_sso_provider_selection(void *user_data, struct PulseSSOProviderList *idp_selection, const struct PulseSSOProviderSetToken *c)
/// """
/// 
/// The application then should show a selection menu with the received list.
/// When a member of the list has been chosen, the PulseRequestSsoProviderFunc should be called:
/// """c
/// 	enum PulseRequestSsoProviderFunc(Func)(struct Pulse* p, struct PulseSSOProvider* idp, const struct PulseSSOProviderList* idps_available, PulseIsAborted isAbortedFunc, void* isAbortedCtx)
/// """
/// 
/// This will then call back with a call to:
/// """c
/// 	// request contains the details of how to open a browser window and wait for a response. Application must clean it up by calling `PulseFreeSSORequest`.
/// 	// user_data is what user_context  is configured as in PulseSSOProviderCallbackConfig
/// 	void callback_pulse_sso_request(void *user_data, struct PulseSSOProviderRequest *request)
/// """c
/// 
/// Control is now ceded to the application until authentication is complete. The application should now open a request to the URL received in the 'request' and have it complete authentication.
/// After authenication has completed, the authentication token should be received from the Identity Provider. This is then given back to the PSDK through a call
/// 
/// """c
/// 	// token is the token string as received from the identity provider.
/// 	// user_data is what user_context  is configured in PulseSSOProviderCallbackConfig
/// 	// c is a structure that was received in the prior call to callback_pulse_request_sso_provider_selection
/// 	void callback_pulse_set_sso_token(void *user_data, char *token, const struct PulseSetSSOToken *c)
/// 
/// """c
/// 
/// If authentication is successful, the library will continue the work of creating or joining the conference. Should authenication fail, the library will call the callback_pulse_failure with the details.
/// </remarks>
[ExcludeFromCodeCoverage]
internal struct PulseSSOProviderCallbackConfig
{
	/// <summary>
	/// Callback that signals to the app that it should display a form for the user so that an Identity Provider can be selected and authentication can be performed.
	/// </summary>
	/// <remarks>
	/// callback_pulse_sso_provider_pending_ SSOProvider with index is selected.
	/// </remarks>
	internal PulseSSOProviderSelectionCallback selection_callback;

	/// <summary>
	/// Context pointer passed to the selection_callback.
	/// </summary>
	internal nint selection_callback_user_context;

	/// <summary>
	/// Callback with information about user agent (web browser, etc.) to launch.
	/// </summary>
	internal PulseSSOProviderRequestCallback request_callback;

	/// <summary>
	/// Context pointer passed to the request_callback.
	/// </summary>
	internal nint request_callback_user_context;
}
