#pragma warning disable CS0105
using System;
using System.Windows.Input;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using WinRT;
using WinClient.Presentation.Controls;
using WinClient.Presentation.Components;
using WinClient.Presentation.Models;
using Microsoft.Xaml.Interactivity;
using WinClient.Presentation.Converters;
using WinClient.Presentation.Behaviors;
using WinClient.Presentation.Selectors;
using WinClient.Presentation.Converters;
using WinClient.Presentation.Selectors;
using WinClient.Presentation.ViewModels;

#pragma warning disable CS0436
namespace WinClient.Presentation.Views.Widgets
{
    /// <summary>
    /// LoadingOverlay.
    /// </summary>
    [global::WinRT.WinRTRuntimeClassName("Microsoft.UI.Xaml.IUIElementOverrides")]
    [global::WinRT.WinRTExposedType(typeof(global::WinRT.WinClient_PresentationVtableClasses.WinClient_Presentation_Views_Widgets_LoadingOverlayWinRTTypeDetails))]
    public sealed partial class LoadingOverlay : global::Microsoft.UI.Xaml.Controls.UserControl, global::Microsoft.UI.Xaml.Markup.IComponentConnector
    {
        [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.2506")]
        private ILoadingOverlay_Bindings Bindings;


        [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.2506")]
        [global::System.Diagnostics.DebuggerNonUserCode]
        private static class XamlBindingSetters
        {
            public static void Set_Microsoft_UI_Xaml_Controls_Primitives_ButtonBase_Command(global::Microsoft.UI.Xaml.Controls.Primitives.ButtonBase obj, global::System.Windows.Input.ICommand value, string targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = (global::System.Windows.Input.ICommand)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::System.Windows.Input.ICommand), targetNullValue);
                }
                obj.Command = value;
            }
            public static void Set_Microsoft_Xaml_Interactivity_InvokeCommandAction_Command(global::Microsoft.Xaml.Interactivity.InvokeCommandAction obj, global::System.Windows.Input.ICommand value, string targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = (global::System.Windows.Input.ICommand)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::System.Windows.Input.ICommand), targetNullValue);
                }
                obj.Command = value;
            }
            public static void Set_Microsoft_UI_Xaml_FrameworkElement_Margin(global::Microsoft.UI.Xaml.FrameworkElement obj, global::Microsoft.UI.Xaml.Thickness value)
            {
                obj.Margin = value;
            }
            public static void Set_Microsoft_UI_Xaml_Controls_ProgressRing_IsActive(global::Microsoft.UI.Xaml.Controls.ProgressRing obj, bool value)
            {
                obj.IsActive = value;
            }
            public static void Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(global::Microsoft.UI.Xaml.Controls.TextBlock obj, string value, string targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = targetNullValue;
                }
                obj.Text = value ?? global::System.String.Empty;
            }
            public static void Set_Microsoft_UI_Xaml_UIElement_Visibility(global::Microsoft.UI.Xaml.UIElement obj, global::Microsoft.UI.Xaml.Visibility value)
            {
                obj.Visibility = value;
            }
            public static void Set_WinClient_Presentation_Controls_LoadingSpinner_IsLoading(global::WinClient.Presentation.Controls.LoadingSpinner obj, bool value)
            {
                obj.IsLoading = value;
            }
        };

        [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.2506")]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::WinRT.WinRTExposedType(typeof(global::WinRT.WinClient_PresentationVtableClasses.WinClient_Presentation_Views_Widgets_LoadingOverlay_LoadingOverlay_obj1_BindingsWinRTTypeDetails))]
        [global::WinRT.WinRTRuntimeClassName("Microsoft.UI.Xaml.Markup.IComponentConnector")]
        private partial class LoadingOverlay_obj1_Bindings : global::Microsoft.UI.Xaml.Markup.IComponentConnector, ILoadingOverlay_Bindings
        {
            private global::WinClient.Presentation.Views.Widgets.LoadingOverlay dataRoot;
            private bool initialized = false;
            private const int NOT_PHASED = (1 << 31);
            private const int DATA_CHANGED = (1 << 30);
            private global::Microsoft.UI.Xaml.ResourceDictionary localResources;
            private global::System.WeakReference<global::Microsoft.UI.Xaml.FrameworkElement> converterLookupRoot;

            private global::Microsoft.Xaml.Interactivity.InvokeCommandAction obj2;
            private global::WinClient.Presentation.Controls.LoadingSpinner obj3;
            private global::Microsoft.UI.Xaml.Controls.StackPanel obj4;
            private global::WinClient.Presentation.Components.Button obj5;
            private global::Microsoft.UI.Xaml.Controls.ProgressRing obj6;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj7;

            private LoadingOverlay_obj1_BindingsTracking bindingsTracking;

            public LoadingOverlay_obj1_Bindings()
            {
                bindingsTracking = new LoadingOverlay_obj1_BindingsTracking(this);
            }

            /// <summary>
            /// Connect()
            /// </summary>
            public void Connect(int connectionId, object target)
            {
                switch(connectionId)
                {
                case 2:
                    this.obj2 = target.As<global::Microsoft.Xaml.Interactivity.InvokeCommandAction>();
                    break;
                case 3:
                    this.obj3 = target.As<global::WinClient.Presentation.Controls.LoadingSpinner>();
                    break;
                case 4:
                    this.obj4 = target.As<global::Microsoft.UI.Xaml.Controls.StackPanel>();
                    break;
                case 5:
                    this.obj5 = target.As<global::WinClient.Presentation.Components.Button>();
                    break;
                case 6:
                    this.obj6 = target.As<global::Microsoft.UI.Xaml.Controls.ProgressRing>();
                    break;
                case 7:
                    this.obj7 = target.As<global::Microsoft.UI.Xaml.Controls.TextBlock>();
                    break;
                default:
                    break;
                }
            }

            /// <summary>
            /// GetBindingConnector(int connectionId, object target)
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.2506")]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public global::Microsoft.UI.Xaml.Markup.IComponentConnector GetBindingConnector(int connectionId, object target)
            {
                return null;
            }

            // ILoadingOverlay_Bindings

            public void Initialize()
            {
                if (!this.initialized)
                {
                    this.Update();
                }
            }

            public void Update()
            {
                this.Update_(this.dataRoot, NOT_PHASED);
                this.initialized = true;
            }

            public void StopTracking()
            {
                this.bindingsTracking.ReleaseAllListeners();
                this.initialized = false;
            }

            public void DisconnectUnloadedObject(int connectionId)
            {
                throw new global::System.ArgumentException("No unloadable elements to disconnect.");
            }
            public bool SetDataRoot(object newDataRoot)
            {
                this.bindingsTracking.ReleaseAllListeners();
                if (newDataRoot != null)
                {
                    this.dataRoot = newDataRoot.As<global::WinClient.Presentation.Views.Widgets.LoadingOverlay>();
                    return true;
                }
                return false;
            }

            public void Activated(object obj, global::Microsoft.UI.Xaml.WindowActivatedEventArgs data)
            {
                Initialize();
            }

            public void Loading(global::Microsoft.UI.Xaml.FrameworkElement src, object data)
            {
                Initialize();
            }

            public void SetConverterLookupRoot(global::Microsoft.UI.Xaml.FrameworkElement rootElement)
            {
                converterLookupRoot = new global::System.WeakReference<global::Microsoft.UI.Xaml.FrameworkElement>(rootElement);
            }

            public global::Microsoft.UI.Xaml.Data.IValueConverter LookupConverter(string key)
            {
                if(this.localResources == null)
                {
                    converterLookupRoot.TryGetTarget(out global::Microsoft.UI.Xaml.FrameworkElement lookup);
                    this.localResources = lookup.Resources;
                    converterLookupRoot = null;
                }
                return (global::Microsoft.UI.Xaml.Data.IValueConverter)(this.localResources.ContainsKey(key)? this.localResources[key] : global::Microsoft.UI.Xaml.Application.Current.Resources[key]);
            }
            private void Update_(global::WinClient.Presentation.Views.Widgets.LoadingOverlay obj, int phase)
            {
                this.bindingsTracking.UpdateChildListeners_(obj);
                if (obj != null && (phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    Update_DismissCommand(obj.DismissCommand, phase);
                    Update_IsLoading(obj.IsLoading, phase);
                    Update_Position(obj.Position, phase);
                    Update_IsSpinning(obj.IsSpinning, phase);
                    Update_Message(obj.Message, phase);
                }
            }
            // Update field for 'DismissCommand' from the value obj (DataRoot=local:LoadingOverlay)
            private void Update_DismissCommand(global::System.Windows.Input.ICommand obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_InvokeCommandAction_Command(this.obj2, obj, null);
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ButtonBase_Command(this.obj5, obj, null);
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj5, (global::Microsoft.UI.Xaml.Visibility)LookupConverter("NullToVisibilityConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), "True", null));
                }
            }
            // Update field for 'IsLoading' from the value obj (DataRoot=local:LoadingOverlay)
            private void Update_IsLoading(global::System.Boolean obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    XamlBindingSetters.Set_WinClient_Presentation_Controls_LoadingSpinner_IsLoading(this.obj3, obj);
                }
            }
            // Update field for 'Position' from the value obj (DataRoot=local:LoadingOverlay)
            private void Update_Position(global::Microsoft.UI.Xaml.Thickness obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_Margin(this.obj4, obj);
                }
            }
            // Update field for 'IsSpinning' from the value obj (DataRoot=local:LoadingOverlay)
            private void Update_IsSpinning(global::System.Boolean obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ProgressRing_IsActive(this.obj6, obj);
                }
            }
            // Update field for 'Message' from the value obj (DataRoot=local:LoadingOverlay)
            private void Update_Message(global::System.String obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(this.obj7, obj, null);
                }
            }
            [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.2506")]
            [global::System.Diagnostics.DebuggerNonUserCode]
            private class LoadingOverlay_obj1_BindingsTracking
            {
                /// <summary>
                /// Stop tracking updates
                /// </summary>
                public void ReleaseAllListeners()
                {
                    this.UpdateChildListeners_(null);
                }

                /// <summary>
                /// Update all property listeners on the data root
                /// </summary>
                public void UpdateChildListeners_(global::WinClient.Presentation.Views.Widgets.LoadingOverlay obj)
                {
                    LoadingOverlay_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        if (bindings.dataRoot != null)
                        {
                            bindings.dataRoot.UnregisterPropertyChangedCallback(global::WinClient.Presentation.Views.Widgets.LoadingOverlay.DismissCommandProperty, this.tokenDPC_DismissCommand);
                            bindings.dataRoot.UnregisterPropertyChangedCallback(global::WinClient.Presentation.Views.Widgets.LoadingOverlay.IsLoadingProperty, this.tokenDPC_IsLoading);
                            bindings.dataRoot.UnregisterPropertyChangedCallback(global::WinClient.Presentation.Views.Widgets.LoadingOverlay.PositionProperty, this.tokenDPC_Position);
                            bindings.dataRoot.UnregisterPropertyChangedCallback(global::WinClient.Presentation.Views.Widgets.LoadingOverlay.IsSpinningProperty, this.tokenDPC_IsSpinning);
                            bindings.dataRoot.UnregisterPropertyChangedCallback(global::WinClient.Presentation.Views.Widgets.LoadingOverlay.MessageProperty, this.tokenDPC_Message);
                        }
                        if (obj != null)
                        {
                            bindings.dataRoot = obj;
                            this.tokenDPC_DismissCommand = obj.RegisterPropertyChangedCallback(global::WinClient.Presentation.Views.Widgets.LoadingOverlay.DismissCommandProperty, DependencyPropertyChanged_DismissCommand);
                            this.tokenDPC_IsLoading = obj.RegisterPropertyChangedCallback(global::WinClient.Presentation.Views.Widgets.LoadingOverlay.IsLoadingProperty, DependencyPropertyChanged_IsLoading);
                            this.tokenDPC_Position = obj.RegisterPropertyChangedCallback(global::WinClient.Presentation.Views.Widgets.LoadingOverlay.PositionProperty, DependencyPropertyChanged_Position);
                            this.tokenDPC_IsSpinning = obj.RegisterPropertyChangedCallback(global::WinClient.Presentation.Views.Widgets.LoadingOverlay.IsSpinningProperty, DependencyPropertyChanged_IsSpinning);
                            this.tokenDPC_Message = obj.RegisterPropertyChangedCallback(global::WinClient.Presentation.Views.Widgets.LoadingOverlay.MessageProperty, DependencyPropertyChanged_Message);
                        }
                    }
                }
                public void DependencyPropertyChanged_DismissCommand(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    LoadingOverlay_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        if (sender is global::WinClient.Presentation.Views.Widgets.LoadingOverlay instance && instance != null)
                        {
                            bindings.Update_DismissCommand(instance.DismissCommand, DATA_CHANGED);
                        }
                    }
                }
                public void DependencyPropertyChanged_IsLoading(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    LoadingOverlay_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        if (sender is global::WinClient.Presentation.Views.Widgets.LoadingOverlay instance && instance != null)
                        {
                            bindings.Update_IsLoading(instance.IsLoading, DATA_CHANGED);
                        }
                    }
                }
                public void DependencyPropertyChanged_Position(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    LoadingOverlay_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        if (sender is global::WinClient.Presentation.Views.Widgets.LoadingOverlay instance && instance != null)
                        {
                            bindings.Update_Position(instance.Position, DATA_CHANGED);
                        }
                    }
                }
                public void DependencyPropertyChanged_IsSpinning(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    LoadingOverlay_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        if (sender is global::WinClient.Presentation.Views.Widgets.LoadingOverlay instance && instance != null)
                        {
                            bindings.Update_IsSpinning(instance.IsSpinning, DATA_CHANGED);
                        }
                    }
                }
                public void DependencyPropertyChanged_Message(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    LoadingOverlay_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        if (sender is global::WinClient.Presentation.Views.Widgets.LoadingOverlay instance && instance != null)
                        {
                            bindings.Update_Message(instance.Message, DATA_CHANGED);
                        }
                    }
                }
                public LoadingOverlay_obj1_Bindings TryGetBindingObject()
                {
                    LoadingOverlay_obj1_Bindings bindings = null;
                    if (this.weakRefToBindingObj != null)
                    {
                        this.weakRefToBindingObj.TryGetTarget(out bindings);
                        if(bindings == null)
                        {
                            this.weakRefToBindingObj = null;
                            ReleaseAllListeners();
                        }
                    }
                    return bindings;
                }

                private global::System.WeakReference<LoadingOverlay_obj1_Bindings> weakRefToBindingObj;
                private long tokenDPC_DismissCommand;
                private long tokenDPC_IsLoading;
                private long tokenDPC_Position;
                private long tokenDPC_IsSpinning;
                private long tokenDPC_Message;


                public LoadingOverlay_obj1_BindingsTracking(LoadingOverlay_obj1_Bindings obj)
                {
                    weakRefToBindingObj = new global::System.WeakReference<LoadingOverlay_obj1_Bindings>(obj);
                }
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.2506")]
        private interface ILoadingOverlay_Bindings
        {
            void Initialize();
            void Update();
            void StopTracking();
            void DisconnectUnloadedObject(int connectionId);
        };

        private interface ILoadingOverlay_BindingsScopeConnector
        {
            global::System.WeakReference Parent { get; set; }
            bool ContainsElement(int connectionId);
            void RegisterForElementConnection(int connectionId, global::Microsoft.UI.Xaml.Markup.IComponentConnector connector);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.2506")]
        private bool _contentLoaded;

        /// <summary>
        /// InitializeComponent()
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.2506")]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;

            _contentLoaded = true;

            global::System.Uri resourceLocator = new global::System.Uri("ms-appx:///WinClient.Presentation/Views/Widgets/LoadingOverlay.xaml");
            global::Microsoft.UI.Xaml.Application.LoadComponent(this, resourceLocator, global::Microsoft.UI.Xaml.Controls.Primitives.ComponentResourceLocation.Nested);
        }

        /// <summary>
        /// Connect()
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.2506")]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public void Connect(int connectionId, object target)
        {
            _contentLoaded = true;
        }

        /// <summary>
        /// GetBindingConnector(int connectionId, object target)
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.2506")]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public global::Microsoft.UI.Xaml.Markup.IComponentConnector GetBindingConnector(int connectionId, object target)
        {
            global::Microsoft.UI.Xaml.Markup.IComponentConnector returnValue = null;
            if (connectionId == 1)
            {
                global::Microsoft.UI.Xaml.Controls.UserControl element1 = (global::Microsoft.UI.Xaml.Controls.UserControl)target;
                LoadingOverlay_obj1_Bindings bindings = new LoadingOverlay_obj1_Bindings();
                returnValue = bindings;
                bindings.SetDataRoot(this);
                bindings.SetConverterLookupRoot(this);
                element1.Loading += new global::Windows.Foundation.TypedEventHandler<global::Microsoft.UI.Xaml.FrameworkElement, global::System.Object>(bindings.Loading);
                this.Bindings = bindings;
            }
            return returnValue;
        }
    }
}
