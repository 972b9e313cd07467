namespace WinClient.Presentation.WinClient_Presentation_XamlTypeInfo
{
    
    partial class XamlTypeInfoProvider
    {
        private void StaticInitializer_206_ParticipantViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Widgets.ParticipantViewModel).TypeHandle);
        }
        private void StaticInitializer_207_ChatView()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Widgets.ChatView).TypeHandle);
        }
        private void StaticInitializer_208_ChatViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Pages.Main.ChatViewModel).TypeHandle);
        }
        private void StaticInitializer_209_IRelayCommand()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.Mvvm.Input.IRelayCommand<string>).TypeHandle);
        }
        private void StaticInitializer_210_IRelayCommand()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.Mvvm.Input.IRelayCommand<global::System.Collections.Generic.IEnumerable<global::Microsoft.UI.Xaml.Documents.Inline>>).TypeHandle);
        }
        private void StaticInitializer_211_IRelayCommand()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.Mvvm.Input.IRelayCommand<global::Microsoft.UI.Xaml.Documents.InlineCollection>).TypeHandle);
        }
        private void StaticInitializer_212_ConferencePage()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Pages.Main.ConferencePage).TypeHandle);
        }
        private void StaticInitializer_213_ConferenceViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Pages.Main.ConferenceViewModel).TypeHandle);
        }
        private void StaticInitializer_214_PulseBasePageViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Pages.Base.PulseBasePageViewModel).TypeHandle);
        }
        private void StaticInitializer_215_FavoriteMeetingsList()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Widgets.FavoriteMeetingsList).TypeHandle);
        }
        private void StaticInitializer_216_IList()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.Generic.IList<global::WinClient.Core.Models.FavoriteMeetingModel>).TypeHandle);
        }
        private void StaticInitializer_217_FavoriteMeetingModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::WinClient.Core.Models.FavoriteMeetingModel).TypeHandle);
        }
        private void StaticInitializer_219_FavoritesPage()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Pages.Main.FavoritesPage).TypeHandle);
        }
        private void StaticInitializer_220_FavoritesViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Pages.Main.FavoritesViewModel).TypeHandle);
        }
        private void StaticInitializer_221_HelloPage()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Pages.Main.HelloPage).TypeHandle);
        }
        private void StaticInitializer_222_HelloViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Pages.Main.HelloViewModel).TypeHandle);
        }
        private void StaticInitializer_223_JoinIncomingPage()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Pages.Main.JoinIncomingPage).TypeHandle);
        }
        private void StaticInitializer_224_JoinIncomingViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Pages.Main.JoinIncomingViewModel).TypeHandle);
        }
        private void StaticInitializer_225_MediaOptionToMediaControlVisibilityConverter()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Converters.MediaOptionToMediaControlVisibilityConverter).TypeHandle);
        }
        private void StaticInitializer_226_JoinMainPage()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Pages.Main.JoinMainPage).TypeHandle);
        }
        private void StaticInitializer_227_JoinMainViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Pages.Main.JoinMainViewModel).TypeHandle);
        }
        private void StaticInitializer_228_NamePage()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Pages.Main.NamePage).TypeHandle);
        }
        private void StaticInitializer_229_NameViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Pages.Main.NameViewModel).TypeHandle);
        }
        private void StaticInitializer_230_RecentMeetingsList()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Widgets.RecentMeetingsList).TypeHandle);
        }
        private void StaticInitializer_231_ObservableGroupedCollection()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.Mvvm.Collections.ObservableGroupedCollection<global::System.DateTime, global::WinClient.Core.Models.RecentMeetingModel>).TypeHandle);
        }
        private void StaticInitializer_232_ObservableCollection()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.ObjectModel.ObservableCollection<global::CommunityToolkit.Mvvm.Collections.ObservableGroup<global::System.DateTime, global::WinClient.Core.Models.RecentMeetingModel>>).TypeHandle);
        }
        private void StaticInitializer_233_Collection()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.ObjectModel.Collection<global::CommunityToolkit.Mvvm.Collections.ObservableGroup<global::System.DateTime, global::WinClient.Core.Models.RecentMeetingModel>>).TypeHandle);
        }
        private void StaticInitializer_234_ObservableGroup()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.Mvvm.Collections.ObservableGroup<global::System.DateTime, global::WinClient.Core.Models.RecentMeetingModel>).TypeHandle);
        }
        private void StaticInitializer_235_ObservableCollection()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.ObjectModel.ObservableCollection<global::WinClient.Core.Models.RecentMeetingModel>).TypeHandle);
        }
        private void StaticInitializer_236_Collection()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.ObjectModel.Collection<global::WinClient.Core.Models.RecentMeetingModel>).TypeHandle);
        }
        private void StaticInitializer_237_RecentMeetingModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::WinClient.Core.Models.RecentMeetingModel).TypeHandle);
        }
        private void StaticInitializer_238_DateTime()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.DateTime).TypeHandle);
        }
        private void StaticInitializer_239_Nullable()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Nullable<global::System.TimeSpan>).TypeHandle);
        }
        private void StaticInitializer_240_RecentPage()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Pages.Main.RecentPage).TypeHandle);
        }
        private void StaticInitializer_241_RecentViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Pages.Main.RecentViewModel).TypeHandle);
        }
        private void StaticInitializer_242_BoolToNavigationViewBackButtonVisibleConverter()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Converters.BoolToNavigationViewBackButtonVisibleConverter).TypeHandle);
        }
        private void StaticInitializer_243_NavigationView()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationView).TypeHandle);
        }
        private void StaticInitializer_244_NavigationViewBackButtonVisible()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewBackButtonVisible).TypeHandle);
        }
        private void StaticInitializer_245_NavigationViewPaneDisplayMode()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode).TypeHandle);
        }
        private void StaticInitializer_247_NavigationViewDisplayMode()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewDisplayMode).TypeHandle);
        }
        private void StaticInitializer_248_IList()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.Generic.IList<global::System.Object>).TypeHandle);
        }
        private void StaticInitializer_250_NavigationViewOverflowLabelMode()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewOverflowLabelMode).TypeHandle);
        }
        private void StaticInitializer_251_NavigationViewSelectionFollowsFocus()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewSelectionFollowsFocus).TypeHandle);
        }
        private void StaticInitializer_252_NavigationViewShoulderNavigationEnabled()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewShoulderNavigationEnabled).TypeHandle);
        }
        private void StaticInitializer_253_NavigationViewTemplateSettings()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewTemplateSettings).TypeHandle);
        }
        private void StaticInitializer_254_TrayIcon()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Widgets.TrayIcon).TypeHandle);
        }
        private void StaticInitializer_255_TrayIconViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Widgets.TrayIconViewModel).TypeHandle);
        }
        private void StaticInitializer_256_NavigationViewItem()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewItem).TypeHandle);
        }
        private void StaticInitializer_257_NavigationViewItemBase()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewItemBase).TypeHandle);
        }
        private void StaticInitializer_258_InfoBadge()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.InfoBadge).TypeHandle);
        }
        private void StaticInitializer_259_NavigationExtensions()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Utilities.Bindings.NavigationExtensions).TypeHandle);
        }
        private void StaticInitializer_260_ConferenceSearchView()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Widgets.ConferenceSearchView).TypeHandle);
        }
        private void StaticInitializer_261_ConferenceSearchViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Widgets.ConferenceSearchViewModel).TypeHandle);
        }
        private void StaticInitializer_262_AccountView()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Widgets.AccountView).TypeHandle);
        }
        private void StaticInitializer_263_AccountViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Widgets.AccountViewModel).TypeHandle);
        }
        private void StaticInitializer_264_ShellPage()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Pages.Main.ShellPage).TypeHandle);
        }
        private void StaticInitializer_265_ShellViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Pages.Main.ShellViewModel).TypeHandle);
        }
        private void StaticInitializer_266_SSOMainPage()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Pages.Main.SSOMainPage).TypeHandle);
        }
        private void StaticInitializer_267_SSOMainViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Pages.Main.SSOMainViewModel).TypeHandle);
        }
        private void StaticInitializer_268_SSOSettingsPage()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Pages.Main.SSOSettingsPage).TypeHandle);
        }
        private void StaticInitializer_269_SSOSettingsViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Pages.Main.SSOSettingsViewModel).TypeHandle);
        }
        private void StaticInitializer_270_SuccessNotSSOPage()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Pages.Main.SuccessNotSSOPage).TypeHandle);
        }
        private void StaticInitializer_271_SuccessNotSSOViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Pages.Registration.SuccessNotSSOViewModel).TypeHandle);
        }
        private void StaticInitializer_272_SuccessSSOPage()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Pages.Main.SuccessSSOPage).TypeHandle);
        }
        private void StaticInitializer_273_SuccessSSOViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Pages.Registration.SuccessSSOViewModel).TypeHandle);
        }
        private void StaticInitializer_274_WelcomePage()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Pages.Main.WelcomePage).TypeHandle);
        }
        private void StaticInitializer_275_WelcomeViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Pages.Main.WelcomeViewModel).TypeHandle);
        }
        private void StaticInitializer_276_Titlebar()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Widgets.Titlebar).TypeHandle);
        }
        private void StaticInitializer_277_ReceivePresentationPage()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Pages.ReceivePresentation.ReceivePresentationPage).TypeHandle);
        }
        private void StaticInitializer_278_ReceivePresentationViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Pages.ReceivePresentation.ReceivePresentationViewModel).TypeHandle);
        }
        private void StaticInitializer_279_RegistrationCredentialsForm()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Widgets.RegistrationCredentialsForm).TypeHandle);
        }
        private void StaticInitializer_280_IAsyncRelayCommand()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand).TypeHandle);
        }
        private void StaticInitializer_281_RegistrationCredentialsFormViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Widgets.RegistrationCredentialsFormViewModel).TypeHandle);
        }
        private void StaticInitializer_282_BaseValidatorViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Pages.Base.BaseValidatorViewModel).TypeHandle);
        }
        private void StaticInitializer_283_ObservableValidator()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.Mvvm.ComponentModel.ObservableValidator).TypeHandle);
        }
        private void StaticInitializer_284_RegistrationCredentialsPage()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Pages.Registration.RegistrationCredentialsPage).TypeHandle);
        }
        private void StaticInitializer_285_RegistrationCredentialsViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Pages.Registration.RegistrationCredentialsViewModel).TypeHandle);
        }
        private void StaticInitializer_286_RegistrationEndpointForm()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Widgets.RegistrationEndpointForm).TypeHandle);
        }
        private void StaticInitializer_287_RegistrationEndpointFormViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Widgets.RegistrationEndpointFormViewModel).TypeHandle);
        }
        private void StaticInitializer_288_RegistrationEndpointPage()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Pages.Registration.RegistrationEndpointPage).TypeHandle);
        }
        private void StaticInitializer_289_RegistrationEndpointViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Pages.Registration.RegistrationEndpointViewModel).TypeHandle);
        }
        private void StaticInitializer_290_RegistrationForm()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Widgets.RegistrationForm).TypeHandle);
        }
        private void StaticInitializer_291_RegistrationFormViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Widgets.RegistrationFormViewModel).TypeHandle);
        }
        private void StaticInitializer_292_RegistrationFailurePage()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Pages.Registration.RegistrationFailurePage).TypeHandle);
        }
        private void StaticInitializer_293_RegistrationFailureViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Pages.Registration.RegistrationFailureViewModel).TypeHandle);
        }
        private void StaticInitializer_294_RegistrationPage()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Pages.Registration.RegistrationPage).TypeHandle);
        }
        private void StaticInitializer_295_RegistrationViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Pages.Registration.RegistrationViewModel).TypeHandle);
        }
        private void StaticInitializer_296_RegistrationSuccessPage()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Pages.Registration.RegistrationSuccessPage).TypeHandle);
        }
        private void StaticInitializer_297_RegistrationSuccessViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Pages.Registration.RegistrationSuccessViewModel).TypeHandle);
        }
        private void StaticInitializer_298_SendPresentationControlsPage()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Pages.SendPresentation.SendPresentationControlsPage).TypeHandle);
        }
        private void StaticInitializer_299_SendPresentationControlsViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Pages.SendPresentation.SendPresentationControlsViewModel).TypeHandle);
        }
        private void StaticInitializer_300_SendPresentationOverlayPage()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Pages.SendPresentation.SendPresentationOverlayPage).TypeHandle);
        }
        private void StaticInitializer_301_SendPresentationOverlayViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Pages.SendPresentation.SendPresentationOverlayViewModel).TypeHandle);
        }
        private void StaticInitializer_302_ItemsRepeater()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ItemsRepeater).TypeHandle);
        }
        private void StaticInitializer_303_ItemCollectionTransitionProvider()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ItemCollectionTransitionProvider).TypeHandle);
        }
        private void StaticInitializer_304_ItemsSourceView()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ItemsSourceView).TypeHandle);
        }
        private void StaticInitializer_305_Layout()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.Layout).TypeHandle);
        }
        private void StaticInitializer_306_AboutSettingsPage()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Pages.Settings.AboutSettingsPage).TypeHandle);
        }
        private void StaticInitializer_307_AboutSettingsViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Pages.Settings.AboutSettingsViewModel).TypeHandle);
        }
        private void StaticInitializer_308_VisualTheme()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Domain.Enums.VisualTheme).TypeHandle);
        }
        private void StaticInitializer_309_AdvancedSettingsPage()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Pages.Settings.AdvancedSettingsPage).TypeHandle);
        }
        private void StaticInitializer_310_AdvancedSettingsViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Pages.Settings.AdvancedSettingsViewModel).TypeHandle);
        }
        private void StaticInitializer_311_DevToolsSettingsPage()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Pages.Settings.DevToolsSettingsPage).TypeHandle);
        }
        private void StaticInitializer_312_DevToolsSettingsViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Pages.Settings.DevToolsSettingsViewModel).TypeHandle);
        }
        private void StaticInitializer_313_JoiningSettingsPage()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Pages.Settings.JoiningSettingsPage).TypeHandle);
        }
        private void StaticInitializer_314_JoiningSettingsViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Pages.Settings.JoiningSettingsViewModel).TypeHandle);
        }
        private void StaticInitializer_315_LanguageSettingsPage()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Pages.Settings.LanguageSettingsPage).TypeHandle);
        }
        private void StaticInitializer_316_LanguageSettingsViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Pages.Settings.LanguageSettingsViewModel).TypeHandle);
        }
        private void StaticInitializer_317_VideoQualityToBoolConverter()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Converters.VideoQualityToBoolConverter).TypeHandle);
        }
        private void StaticInitializer_318_VideoQuality()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Domain.Enums.VideoQuality).TypeHandle);
        }
        private void StaticInitializer_319_MultimediaSettingsPage()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Pages.Settings.MultimediaSettingsPage).TypeHandle);
        }
        private void StaticInitializer_320_MultimediaSettingsViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Pages.Settings.MultimediaSettingsViewModel).TypeHandle);
        }
        private void StaticInitializer_321_PrivacyAndAnalyticsSettingsPage()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Pages.Settings.PrivacyAndAnalyticsSettingsPage).TypeHandle);
        }
        private void StaticInitializer_322_PrivacyAndAnalyticsSettingsViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Pages.Settings.PrivacyAndAnalyticsSettingsViewModel).TypeHandle);
        }
        private void StaticInitializer_323_RegistrationSettingsPage()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Pages.Settings.RegistrationSettingsPage).TypeHandle);
        }
        private void StaticInitializer_324_RegistrationSettingsViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Pages.Settings.RegistrationSettingsViewModel).TypeHandle);
        }
        private void StaticInitializer_325_SettingsPage()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Views.Pages.Settings.SettingsPage).TypeHandle);
        }
        private void StaticInitializer_326_SettingsViewModel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.ViewModels.Pages.Settings.SettingsViewModel).TypeHandle);
        }
        private void StaticInitializer_327_SharingOptionToTruthConverter()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Converters.SharingOptionToTruthConverter).TypeHandle);
        }
        private void StaticInitializer_328_SharingOption()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Domain.Enums.SharingOption).TypeHandle);
        }
        private void StaticInitializer_329_MultiChainConverter()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinClient.Presentation.Converters.MultiChainConverter).TypeHandle);
        }
        private void StaticInitializer_330_List()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.Generic.List<global::Microsoft.UI.Xaml.Data.IValueConverter>).TypeHandle);
        }
    }
}
