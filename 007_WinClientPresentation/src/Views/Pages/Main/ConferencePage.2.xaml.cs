/*
 * Wires the elements of the conference page's XAML markup to a binding object and manages that
 * object's lifecycle. Connect receives each element with a numeric id, casts it with As<T> and
 * keeps it in the field whose suffix matches the id. For some ids it also does one of three
 * things: it queues further element ids, it applies values held in deferred-value fields, or it
 * queues delegates that refresh presentation bindings. Initialize, Update and StopTracking share
 * the initialized flag. Update evaluates bindings from dataRoot and sets the flag, Initialize
 * calls Update only while the flag is clear, and StopTracking releases bindingsTracking's
 * listeners and clears the flag.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Quabelix.PulseSharp;
using WinClient.Core.Helpers;
using WinClient.Core.Models.Participants;
using WinClient.Presentation.Controls;
using WinClient.Presentation.Converters;
using WinClient.Presentation.Helpers;
using WinClient.Presentation.ViewModels.Main;
using WinClient.Presentation.Views.Pages.Base;
using WinClient.Presentation.Views.Widgets;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media;
using WinClient.Core.Models.Common;
using WinClient.Core.Models.Messages;
using WinClient.Presentation.Models;
using WinClient.Presentation.Models.Nag;
using WinClient.Presentation.Views.Pages.Meeting;
using CommunityToolkit.WinUI;
using Microsoft.UI.Composition;
using Windows.Foundation;
using Microsoft.Xaml.Interactions.Media;
using Microsoft.Xaml.Interactivity;
using CommunityToolkit.WinUI.Animations;
using Microsoft.UI.Xaml.Media.Animation;
using WinRT;

namespace WinClient.Presentation.Views.Pages.Main
{
    public sealed partial class ConferencePage
    {
        
        partial class ConferencePage_obj1_Bindings
        {

            /// <summary>
            /// Connect() provides a way to apply event handlers and other
            /// initialization for controls that were instantiated in
            /// XAML markup.
            /// </summary>
            /// <param name="connectionId">
            /// Unique identifier indicating what element is being connected.
            /// </param>
            /// <param name="target">
            /// A reference to the target control to connect.
            /// </param>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2506")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Connect(int connectionId, object target)
            {
                // Each id selects one element. Ids with no case here, such as 1, 11 to 14, 16, 23
                // or 29 to 33, reach default and leave every field untouched, so a target passed
                // with such an id is dropped.
                switch(connectionId)
                {
                    // Placing default first does not change matching: C# compares connectionId
                    // against every case label regardless of their order, so default runs only
                    // when no label equals the id.
                    default:
                    break;
                    case 2:
                        // As<T> comes from the WinRT interop namespace and projects target to the
                        // requested type. Ids 2 to 4 are DataTriggerBehavior instances, and the
                        // element is kept in obj2; the same id-to-field naming holds in every case
                        // below.
                        obj2 = target.As<global::Microsoft.Xaml.Interactivity.DataTriggerBehavior>();
                        break;
                    case 3:
                        obj3 = target.As<global::Microsoft.Xaml.Interactivity.DataTriggerBehavior>();
                        break;
                    case 4:
                        obj4 = target.As<global::Microsoft.Xaml.Interactivity.DataTriggerBehavior>();
                        break;
                    case 5:
                        // Ids 5, 6 and 10 are InvokeCommandAction instances. Unlike 159 and 160
                        // further down, Connect applies no deferred Command or CommandParameter
                        // values to them.
                        obj5 = target.As<global::Microsoft.Xaml.Interactivity.InvokeCommandAction>();
                        break;
                    case 6:
                        obj6 = target.As<global::Microsoft.Xaml.Interactivity.InvokeCommandAction>();
                        break;
                    case 7:
                        // Ids 7 and 8 hold ControlStoryboardAction instances and id 9 holds a
                        // CallMethodAction; Connect only records them.
                        obj7 = target.As<global::Microsoft.Xaml.Interactivity.ControlStoryboardAction>();
                        break;
                    case 8:
                        obj8 = target.As<global::Microsoft.Xaml.Interactivity.ControlStoryboardAction>();
                        break;
              
                    case 9:
                        obj9 = target.As<global::Microsoft.Xaml.Interactivity.CallMethodAction>();
                        break;
                    case 10:
                        obj10 = target.As<global::Microsoft.Xaml.Interactivity.InvokeCommandAction>();
                        break;
                    case 15:
                        // The connection banner at id 15 is only stored, and no setters run for it
                        // in Connect.
                        obj15 = target.As<global::WinClient.Presentation.Controls.ConnectionBanner>();
                        break;
                    case 17:
                        // The three Popup elements 17 to 19 also get a two-way listener from
                        // bindingsTracking, so a change made on the popup side can flow back to
                        // the bound source. StopTracking later asks that same bindingsTracking
                        // object to release its listeners.
                        obj17 = target.As<global::Microsoft.UI.Xaml.Controls.Primitives.Popup>();
                        bindingsTracking.RegisterTwoWayListener_17(obj17);
                        break;
                    case 18:
                        obj18 = target.As<global::Microsoft.UI.Xaml.Controls.Primitives.Popup>();
                        bindingsTracking.RegisterTwoWayListener_18(obj18);
                        break;
                    case 19:
                        obj19 = target.As<global::Microsoft.UI.Xaml.Controls.Primitives.Popup>();
                        bindingsTracking.RegisterTwoWayListener_19(obj19);
                        break;
                    case 20:
                        // The statistics, dial pad and capture picker widgets at 20 to 22 are
                        // stored with their concrete widget types and get no setters here.
                        obj20 = target.As<global::WinClient.Presentation.Views.Widgets.StatisticsView>();
                        break;
                    case 21:
                        obj21 = target.As<global::WinClient.Presentation.Views.Widgets.DialPadView>();
                        break;
                    case 22:
                        obj22 = target.As<global::WinClient.Presentation.Views.Widgets.CapturePickerView>();
                        break;
                    case 24:
                        // Grid 24 and SelfView 25 are stored only.
                        obj24 = target.As<global::Microsoft.UI.Xaml.Controls.Grid>();
                        break;
                    case 25:
                        obj25 = target.As<global::WinClient.Presentation.Views.Widgets.SelfView>();
                        break;
                    case 26:
                        // Connecting FloatingContent 26 queues ids 27 and 28, which are the two
                        // PulseVideoView cases below, in UnloadedElementsToUpdate.
                        obj26 = target.As<global::WinClient.Presentation.Controls.FloatingContent>();
                        // The Contains test keeps id 27 at most once in the queue. If 26 connects
                        // a second time while 27 is still waiting, the second call adds nothing.
                        if (!this.UnloadedElementsToUpdate.Contains(27))
                        {
                            this.UnloadedElementsToUpdate.Enqueue(27);
                        }
                        // This is the same duplicate check for 28. The two ids are checked
                        // independently, so if only 27 is already queued, 28 is still added.
                        if (!this.UnloadedElementsToUpdate.Contains(28))
                        {
                            this.UnloadedElementsToUpdate.Enqueue(28);
                        }
                        break;
                    case 27:
                        // PulseVideoView 27 receives the values stored in obj27HandleDeferredValue
                        // and obj27ResizeCommandDeferredValue when it connects. Whatever was kept
                        // in those fields while the view was absent therefore reaches it now.
                        obj27 = target.As<global::WinClient.Presentation.Views.Widgets.PulseVideoView>();
                        // Each setter sits behind its own null check. If As<T> yields null, obj27
                        // is stored as null and neither deferred value is applied.
                        if(obj27 != null)
                        {
                            XamlBindingSetters.Set_WinClient_Presentation_Views_Widgets_PulseVideoView_Handle(obj27, obj27HandleDeferredValue);
                        }
                        if(obj27 != null)
                        {
                            // The ResizeCommand setter takes a third argument. It is passed as
                            // null here and in every other ResizeCommand call in Connect.
                            XamlBindingSetters.Set_WinClient_Presentation_Views_Widgets_PulseVideoView_ResizeCommand(obj27, obj27ResizeCommandDeferredValue, null);
                        }
                        break;
                    case 28:
                        // Id 28 follows the same steps as 27 but uses its own pair of deferred
                        // fields, so the two views can hold different handles and resize commands.
                        obj28 = target.As<global::WinClient.Presentation.Views.Widgets.PulseVideoView>();
                        if(obj28 != null)
                        {
                            XamlBindingSetters.Set_WinClient_Presentation_Views_Widgets_PulseVideoView_Handle(obj28, obj28HandleDeferredValue);
                        }
                        if(obj28 != null)
                        {
                            XamlBindingSetters.Set_WinClient_Presentation_Views_Widgets_PulseVideoView_ResizeCommand(obj28, obj28ResizeCommandDeferredValue, null);
                        }
                        break;
                    case 34:
                        // The HintTooltip elements at 34 to 38, 40 and 42 are only stored; Border
                        // 39 and Border 41 sit between them in id order.
                        obj34 = target.As<global::WinClient.Presentation.Controls.HintTooltip>();
                        break;
                    case 35:
                        obj35 = target.As<global::WinClient.Presentation.Controls.HintTooltip>();
                        break;
                    case 36:
                        obj36 = target.As<global::WinClient.Presentation.Controls.HintTooltip>();
                        break;
                    case 37:
                        obj37 = target.As<global::WinClient.Presentation.Controls.HintTooltip>();
                        break;
                    case 38:
                        obj38 = target.As<global::WinClient.Presentation.Controls.HintTooltip>();
                        break;
                    case 39:
                        obj39 = target.As<global::Microsoft.UI.Xaml.Controls.Border>();
                        break;
                    case 40:
                        obj40 = target.As<global::WinClient.Presentation.Controls.HintTooltip>();
                        break;
                    case 41:
                        obj41 = target.As<global::Microsoft.UI.Xaml.Controls.Border>();
                        break;
                    case 42:
                        obj42 = target.As<global::WinClient.Presentation.Controls.HintTooltip>();
                        break;
                    case 43:
                        // TextBlocks 43 to 48 and the Primitives toggle buttons 49 to 54 are
                        // stored without any setters.
                        obj43 = target.As<global::Microsoft.UI.Xaml.Controls.TextBlock>();
                        break;
                    case 44:
                        obj44 = target.As<global::Microsoft.UI.Xaml.Controls.TextBlock>();
                        break;
                    case 45:
                        obj45 = target.As<global::Microsoft.UI.Xaml.Controls.TextBlock>();
                        break;
                    case 46:
                        obj46 = target.As<global::Microsoft.UI.Xaml.Controls.TextBlock>();
                        break;
                    case 47:
                        obj47 = target.As<global::Microsoft.UI.Xaml.Controls.TextBlock>();
                        break;
                    case 48:
                        obj48 = target.As<global::Microsoft.UI.Xaml.Controls.TextBlock>();
                        break;
                    case 49:
                        obj49 = target.As<global::Microsoft.UI.Xaml.Controls.Primitives.ToggleButton>();
                        break;
                    case 50:
                        obj50 = target.As<global::Microsoft.UI.Xaml.Controls.Primitives.ToggleButton>();
                        break;
                    case 51:
                        obj51 = target.As<global::Microsoft.UI.Xaml.Controls.Primitives.ToggleButton>();
                        break;
                    case 52:
                        obj52 = target.As<global::Microsoft.UI.Xaml.Controls.Primitives.ToggleButton>();
                        break;
                    case 53:
                        obj53 = target.As<global::Microsoft.UI.Xaml.Controls.Primitives.ToggleButton>();
                        break;
                    case 54:
                        obj54 = target.As<global::Microsoft.UI.Xaml.Controls.Primitives.ToggleButton>();
                        break;
                    case 55:
                        // From Grid 55 onward, a toggle button is followed by EventTriggerBehavior
                        // and ChangePropertyAction objects; here 57 to 60 follow button 56. Each
                        // behavior and each action gets its own field.
                        obj55 = target.As<global::Microsoft.UI.Xaml.Controls.Grid>();
                        break;
                    case 56:
                        obj56 = target.As<global::Microsoft.UI.Xaml.Controls.Primitives.ToggleButton>();
                        break;
                    case 57:
                        obj57 = target.As<global::Microsoft.Xaml.Interactivity.EventTriggerBehavior>();
                        break;
                    case 58:
                        obj58 = target.As<global::Microsoft.Xaml.Interactivity.EventTriggerBehavior>();
                        break;
                    case 59:
                        obj59 = target.As<global::Microsoft.Xaml.Interactivity.ChangePropertyAction>();
                        break;
                    case 60:
                        obj60 = target.As<global::Microsoft.Xaml.Interactivity.ChangePropertyAction>();
                        break;
                    case 61:
                        // Grid 61 and toggle button 62 start the same pattern again, with 63 to 66
                        // following them.
                        obj61 = target.As<global::Microsoft.UI.Xaml.Controls.Grid>();
                        break;
                    case 62:
                        obj62 = target.As<global::Microsoft.UI.Xaml.Controls.Primitives.ToggleButton>();
                        break;
                    case 63:
                        obj63 = target.As<global::Microsoft.Xaml.Interactivity.EventTriggerBehavior>();
                        break;
                    case 64:
                        obj64 = target.As<global::Microsoft.Xaml.Interactivity.EventTriggerBehavior>();
                        break;
                    case 65:
                        obj65 = target.As<global::Microsoft.Xaml.Interactivity.ChangePropertyAction>();
                        break;
                    case 66:
                        obj66 = target.As<global::Microsoft.Xaml.Interactivity.ChangePropertyAction>();
                        break;
                    case 67:
                        // PathIcon 67 and PathIcon 68 are stored. After them come five groups of
                        // four, 69 to 88, each made of two EventTriggerBehaviors and then two
                        // ChangePropertyActions.
                        obj67 = target.As<global::Microsoft.UI.Xaml.Controls.PathIcon>();
                        break;
                    case 68:
                        obj68 = target.As<global::Microsoft.UI.Xaml.Controls.PathIcon>();
                        break;
                    case 69:
                        obj69 = target.As<global::Microsoft.Xaml.Interactivity.EventTriggerBehavior>();
                        break;
                    case 70:
                        obj70 = target.As<global::Microsoft.Xaml.Interactivity.EventTriggerBehavior>();
                        break;
                    case 71:
                        obj71 = target.As<global::Microsoft.Xaml.Interactivity.ChangePropertyAction>();
                        break;
                    case 72:
                        obj72 = target.As<global::Microsoft.Xaml.Interactivity.ChangePropertyAction>();
                        break;
                    case 73:
                        obj73 = target.As<global::Microsoft.Xaml.Interactivity.EventTriggerBehavior>();
                        break;
                    case 74:
                        obj74 = target.As<global::Microsoft.Xaml.Interactivity.EventTriggerBehavior>();
                        break;
                    case 75:
                        obj75 = target.As<global::Microsoft.Xaml.Interactivity.ChangePropertyAction>();
                        break;
                    case 76:
                        obj76 = target.As<global::Microsoft.Xaml.Interactivity.ChangePropertyAction>();
                        break;
                    case 77:
                        obj77 = target.As<global::Microsoft.Xaml.Interactivity.EventTriggerBehavior>();
                        break;
                    case 78:
                        obj78 = target.As<global::Microsoft.Xaml.Interactivity.EventTriggerBehavior>();
                        break;
                    case 79:
                        obj79 = target.As<global::Microsoft.Xaml.Interactivity.ChangePropertyAction>();
                        break;
                    case 80:
                        obj80 = target.As<global::Microsoft.Xaml.Interactivity.ChangePropertyAction>();
                        break;
                    case 81:
                        obj81 = target.As<global::Microsoft.Xaml.Interactivity.EventTriggerBehavior>();
                        break;
                    case 82:
                        obj82 = target.As<global::Microsoft.Xaml.Interactivity.EventTriggerBehavior>();
                        break;
                    case 83:
                        obj83 = target.As<global::Microsoft.Xaml.Interactivity.ChangePropertyAction>();
                        break;
                    case 84:
                        obj84 = target.As<global::Microsoft.Xaml.Interactivity.ChangePropertyAction>();
                        break;
                    case 85:
                        obj85 = target.As<global::Microsoft.Xaml.Interactivity.EventTriggerBehavior>();
                        break;
                    case 86:
                        obj86 = target.As<global::Microsoft.Xaml.Interactivity.EventTriggerBehavior>();
                        break;
                    case 87:
                        obj87 = target.As<global::Microsoft.Xaml.Interactivity.ChangePropertyAction>();
                        break;
                    case 88:
                        obj88 = target.As<global::Microsoft.Xaml.Interactivity.ChangePropertyAction>();
                        break;
                    case 89:
                        // Ellipse 89 precedes one more group of two EventTriggerBehaviors and two
                        // ChangePropertyActions, numbered 90 to 93.
                        obj89 = target.As<global::Microsoft.UI.Xaml.Shapes.Ellipse>();
                        break;
                    case 90:
                        obj90 = target.As<global::Microsoft.Xaml.Interactivity.EventTriggerBehavior>();
                        break;
                    case 91:
                        obj91 = target.As<global::Microsoft.Xaml.Interactivity.EventTriggerBehavior>();
                        break;
                    case 92:
                        obj92 = target.As<global::Microsoft.Xaml.Interactivity.ChangePropertyAction>();
                        break;
                    case 93:
                        obj93 = target.As<global::Microsoft.Xaml.Interactivity.ChangePropertyAction>();
                        break;
                    case 94:
                        // Ids 94 to 97 are the participant counter, the Button type from the app's
                        // Components namespace, and the microphone and camera buttons.
                        obj94 = target.As<global::WinClient.Presentation.Controls.ParticipantCounter>();
                        break;
                    case 95:
                        obj95 = target.As<global::WinClient.Presentation.Components.Button>();
                        break;
                    case 96:
                        obj96 = target.As<global::WinClient.Presentation.Controls.MicrophoneButton>();
                        break;
                    case 97:
                        obj97 = target.As<global::WinClient.Presentation.Controls.CameraButton>();
                        break;
                    case 98:
                        // Ids 98 to 101 are four EventTriggerBehaviors, followed by four
                        // ChangePropertyActions at 102 to 105. Ids 106 to 113 repeat the same
                        // four-and-four layout.
                        obj98 = target.As<global::Microsoft.Xaml.Interactivity.EventTriggerBehavior>();
                        break;
                    case 99:
                        obj99 = target.As<global::Microsoft.Xaml.Interactivity.EventTriggerBehavior>();
                        break;
                    case 100:
                        obj100 = target.As<global::Microsoft.Xaml.Interactivity.EventTriggerBehavior>();
                        break;
                    case 101:
                        obj101 = target.As<global::Microsoft.Xaml.Interactivity.EventTriggerBehavior>();
                        break;
                    case 102:
                        obj102 = target.As<global::Microsoft.Xaml.Interactivity.ChangePropertyAction>();
                        break;
                    case 103:
                        obj103 = target.As<global::Microsoft.Xaml.Interactivity.ChangePropertyAction>();
                        break;
                    case 104:
                        obj104 = target.As<global::Microsoft.Xaml.Interactivity.ChangePropertyAction>();
                        break;
                    case 105:
                        obj105 = target.As<global::Microsoft.Xaml.Interactivity.ChangePropertyAction>();
                        break;
                    case 106:
                        obj106 = target.As<global::Microsoft.Xaml.Interactivity.EventTriggerBehavior>();
                        break;
                    case 107:
                        obj107 = target.As<global::Microsoft.Xaml.Interactivity.EventTriggerBehavior>();
                        break;
                    case 108:
                        obj108 = target.As<global::Microsoft.Xaml.Interactivity.EventTriggerBehavior>();
                        break;
                    case 109:
                        obj109 = target.As<global::Microsoft.Xaml.Interactivity.EventTriggerBehavior>();
                        break;
                    case 110:
                        obj110 = target.As<global::Microsoft.Xaml.Interactivity.ChangePropertyAction>();
                        break;
                    case 111:
                        obj111 = target.As<global::Microsoft.Xaml.Interactivity.ChangePropertyAction>();
                        break;
                    case 112:
                        obj112 = target.As<global::Microsoft.Xaml.Interactivity.ChangePropertyAction>();
                        break;
                    case 113:
                        obj113 = target.As<global::Microsoft.Xaml.Interactivity.ChangePropertyAction>();
                        break;
                    case 115:
                        // HintTooltip 115 is followed by the TeachingTip elements 116 to 119 and
                        // 122 to 124. Ids 114, 120 and 121 have no case.
                        obj115 = target.As<global::WinClient.Presentation.Controls.HintTooltip>();
                        break;
                    case 116:
                        obj116 = target.As<global::Microsoft.UI.Xaml.Controls.TeachingTip>();
                        break;
                    case 117:
                        obj117 = target.As<global::Microsoft.UI.Xaml.Controls.TeachingTip>();
                        break;
                    case 118:
                        obj118 = target.As<global::Microsoft.UI.Xaml.Controls.TeachingTip>();
                        break;
                    case 119:
                        obj119 = target.As<global::Microsoft.UI.Xaml.Controls.TeachingTip>();
                        break;
                    case 122:
                        obj122 = target.As<global::Microsoft.UI.Xaml.Controls.TeachingTip>();
                        break;
                    case 123:
                        obj123 = target.As<global::Microsoft.UI.Xaml.Controls.TeachingTip>();
                        break;
                    case 124:
                        obj124 = target.As<global::Microsoft.UI.Xaml.Controls.TeachingTip>();
                        break;
                    case 125:
                        // From 125 to 139, each EventTriggerBehavior is followed by one
                        // ChangePropertyAction. InvokeCommandAction 131 sits between the third and
                        // fourth pairs, and InvokeCommandAction 140 comes after the last pair.
                        obj125 = target.As<global::Microsoft.Xaml.Interactivity.EventTriggerBehavior>();
                        break;
                    case 126:
                        obj126 = target.As<global::Microsoft.Xaml.Interactivity.ChangePropertyAction>();
                        break;
                    case 127:
                        obj127 = target.As<global::Microsoft.Xaml.Interactivity.EventTriggerBehavior>();
                        break;
                    case 128:
                        obj128 = target.As<global::Microsoft.Xaml.Interactivity.ChangePropertyAction>();
                        break;
                    case 129:
                        obj129 = target.As<global::Microsoft.Xaml.Interactivity.EventTriggerBehavior>();
                        break;
                    case 130:
                        obj130 = target.As<global::Microsoft.Xaml.Interactivity.ChangePropertyAction>();
                        break;
                    case 131:
                        obj131 = target.As<global::Microsoft.Xaml.Interactivity.InvokeCommandAction>();
                        break;
                    case 132:
                        obj132 = target.As<global::Microsoft.Xaml.Interactivity.EventTriggerBehavior>();
                        break;
                    case 133:
                        obj133 = target.As<global::Microsoft.Xaml.Interactivity.ChangePropertyAction>();
                        break;
                    case 134:
                        obj134 = target.As<global::Microsoft.Xaml.Interactivity.EventTriggerBehavior>();
                        break;
                    case 135:
                        obj135 = target.As<global::Microsoft.Xaml.Interactivity.ChangePropertyAction>();
                        break;
                    case 136:
                        obj136 = target.As<global::Microsoft.Xaml.Interactivity.EventTriggerBehavior>();
                        break;
                    case 137:
                        obj137 = target.As<global::Microsoft.Xaml.Interactivity.ChangePropertyAction>();
                        break;
                    case 138:
                        obj138 = target.As<global::Microsoft.Xaml.Interactivity.EventTriggerBehavior>();
                        break;
                    case 139:
                        obj139 = target.As<global::Microsoft.Xaml.Interactivity.ChangePropertyAction>();
                        break;
                    case 140:
                        obj140 = target.As<global::Microsoft.Xaml.Interactivity.InvokeCommandAction>();
                        break;
                    case 141:
                        // Grid 141 and the ChangePropertyActions 144 and 145 are stored; ids 142,
                        // 143 and 146 have no case.
                        obj141 = target.As<global::Microsoft.UI.Xaml.Controls.Grid>();
                        break;
                    case 144:
                        obj144 = target.As<global::Microsoft.Xaml.Interactivity.ChangePropertyAction>();
                        break;
                    case 145:
                        obj145 = target.As<global::Microsoft.Xaml.Interactivity.ChangePropertyAction>();
                        break;
                    case 147:
                        // Id 147 uses the ToggleButton type from the app's Components namespace.
                        // This is not the Primitives ToggleButton used for 49 to 54, 56 and 62.
                        obj147 = target.As<global::WinClient.Presentation.Components.ToggleButton>();
                        break;
                    case 148:
                        // Grids 148 and 149 and stack panels 150 and 151 are stored only.
                        obj148 = target.As<global::Microsoft.UI.Xaml.Controls.Grid>();
                        break;
                    case 149:
                        obj149 = target.As<global::Microsoft.UI.Xaml.Controls.Grid>();
                        break;
                    case 150:
                        obj150 = target.As<global::Microsoft.UI.Xaml.Controls.StackPanel>();
                        break;
                    case 151:
                        obj151 = target.As<global::Microsoft.UI.Xaml.Controls.StackPanel>();
                        break;
                    case 152:
                        // Connecting Grid 152 queues PulseVideoView 153, using the same duplicate
                        // check as the one used for 26.
                        obj152 = target.As<global::Microsoft.UI.Xaml.Controls.Grid>();
                        if(!this.UnloadedElementsToUpdate.Contains(153))
                        {
                            this.UnloadedElementsToUpdate.Enqueue(153);
                        }
                        break;
                    case 153:
                        // PulseVideoView 153 gets its handle and resize command from its own
                        // deferred fields, exactly as 27 and 28 do.
                        obj153 = target.As<global::WinClient.Presentation.Views.Widgets.PulseVideoView>();
                        if(obj153 != null)
                        {
                            XamlBindingSetters.Set_WinClient_Presentation_Views_Widgets_PulseVideoView_Handle(obj153, obj153HandleDeferredValue);
                        }
                        if(obj153 != null)
                        {
                            XamlBindingSetters.Set_WinClient_Presentation_Views_Widgets_PulseVideoView_ResizeCommand(obj153, obj153ResizeCommandDeferredValue, null);
                        }
                        break;
                    case 154:
                        // Grid 154 queues id 161 rather than 155. The id to queue is written out
                        // in each case, not computed from the connecting id.
                        obj154 = target.As<global::Microsoft.UI.Xaml.Controls.Grid>();
                        if(!this.UnloadedElementsToUpdate.Contains(161))
                        {
                            this.UnloadedElementsToUpdate.Enqueue(161);
                        }
                        break;
                    case 155:
                        // Grid 155 queues both 157 and 158, each under its own duplicate check.
                        // This is the same arrangement as 26 with 27 and 28.
                        obj155 = target.As<global::Microsoft.UI.Xaml.Controls.Grid>();
                        if (!this.UnloadedElementsToUpdate.Contains(157))
                        {
                            this.UnloadedElementsToUpdate.Enqueue(157);
                        }
                        if (!this.UnloadedElementsToUpdate.Contains(158))
                        {
                            this.UnloadedElementsToUpdate.Enqueue(158);
                        }
                        break;
                    case 156:
                        // RowDefinition 156 is stored only.
                        obj156 = target.As<global::Microsoft.UI.Xaml.Controls.RowDefinition>();
                        break;
                    case 157:
                        // PulseVideoView 157 also applies a deferred Grid.Row value, which sets
                        // the row of its parent grid that the view occupies.
                        obj157 = target.As<global::WinClient.Presentation.Views.Widgets.PulseVideoView>();
                        if(obj157 != null)
                        {
                            XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Grid_Row(obj157, obj157RowDeferredValue);
                        }
                        if(obj157 != null)
                        {
                            XamlBindingSetters.Set_WinClient_Presentation_Views_Widgets_PulseVideoView_Handle(obj157, obj157HandleDeferredValue);
                        }
                        if(obj157 != null)
                        {
                            XamlBindingSetters.Set_WinClient_Presentation_Views_Widgets_PulseVideoView_ResizeCommand(obj157, obj157ResizeCommandDeferredValue, null);
                        }
                        // After the element setters, a delegate is queued that reruns
                        // Update_PresentationMain with NOT_PHASED. The lambda captures this, so
                        // this.dataRoot.PresentationMain is read when the delegate runs, not when
                        // it is queued. No duplicate check applies, so every connect of 157 adds
                        // another delegate.
                        UnloadableBindingSourcesToUpdate.Enqueue(
                            () => { Update_PresentationMain(this.dataRoot.PresentationMain, NOT_PHASED); }
                        );
                        break;
                    case 158:
                        // Id 158 mirrors 157, with its own Grid.Row, handle and resize command
                        // fields.
                        obj158 = target.As<global::WinClient.Presentation.Views.Widgets.PulseVideoView>();
                        if(obj158 != null)
                        {
                            XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Grid_Row(obj158, obj158RowDeferredValue);
                        }
                        if(obj158 != null)
                        {
                            XamlBindingSetters.Set_WinClient_Presentation_Views_Widgets_PulseVideoView_Handle(obj158, obj158HandleDeferredValue);
                        }
                        if(obj158 != null)
                        {
                            XamlBindingSetters.Set_WinClient_Presentation_Views_Widgets_PulseVideoView_ResizeCommand(obj158, obj158ResizeCommandDeferredValue, null);
                        }
                        // The queued delegate here refreshes PresentationVideo instead of
                        // PresentationMain. As with 157, the property is read from dataRoot only
                        // when the delegate runs.
                        UnloadableBindingSourcesToUpdate.Enqueue(
                            () => { Update_PresentationVideo(this.dataRoot.PresentationVideo, NOT_PHASED); }
                        );
                        break;
                    case 159:
                        // InvokeCommandAction 159 receives a deferred Command and a deferred
                        // CommandParameter. Both setters take a third argument passed as null, as
                        // the resize command setters do.
                        obj159 = target.As<global::Microsoft.Xaml.Interactivity.InvokeCommandAction>();
                        if(obj159 != null)
                        {
                            XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_InvokeCommandAction_Command(obj159, obj159CommandDeferredValue, null);
                        }
                        if(obj159 != null)
                        {
                            XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_InvokeCommandAction_CommandParameter(obj159, obj159CommandParameterDeferredValue, null);
                        }
                        break;
                    case 160:
                        // InvokeCommandAction 160 follows the same two steps using its own
                        // deferred fields.
                        obj160 = target.As<global::Microsoft.Xaml.Interactivity.InvokeCommandAction>();
                        if(obj160 != null)
                        {
                            XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_InvokeCommandAction_Command(obj160, obj160CommandDeferredValue, null);
                        }
                        if(obj160 != null)
                        {
                            XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_InvokeCommandAction_CommandParameter(obj160, obj160CommandParameterDeferredValue, null);
                        }
                        break;
                    case 161:
                        // PulseVideoView 161, which Grid 154 queues, applies its handle and resize
                        // command like 27 and 153. Unlike 157 and 158, it has no Grid.Row value
                        // and queues no source refresh.
                        obj161 = target.As<global::WinClient.Presentation.Views.Widgets.PulseVideoView>();
                        if(obj161 != null)
                        {
                            XamlBindingSetters.Set_WinClient_Presentation_Views_Widgets_PulseVideoView_Handle(obj161, obj161HandleDeferredValue);
                        }
                        if(obj161 != null)
                        {
                            XamlBindingSetters.Set_WinClient_Presentation_Views_Widgets_PulseVideoView_ResizeCommand(obj161, obj161ResizeCommandDeferredValue, null);
                        }
                        break;
                    case 162:
                        // ParticipantView 162 and ChatView 163 are the last stored elements, and
                        // no setters run for them.
                        obj162 = target.As<global::WinClient.Presentation.Views.Widgets.ParticipantView>();
                        break;
                    case 163:
                        obj163 = target.As<global::WinClient.Presentation.Views.Widgets.ChatView>();
                        break;
                }
                // Connect has no result. A call with an id that has no case returns here having
                // changed nothing.
                return;
            }
            #pragma warning disable 0108 // new keyword hiding

            /// <summary>
            /// GetBindingConnector(int connectionId, object target) returns the
            /// IComponentConnector that will treat the given object as the target
            /// for its bindings, and populates the connector and binder with child
            /// elements and bindings.
            /// </summary>
            /// <param name="connectionId">
            /// Unique identifier indicating what element is being connected.
            /// </param>
            /// <param name="target">
            /// The object to get the binding connector for.
            /// </param>
            /// <returns>
            /// Returns an IComponentConnector that should be treating the
            /// given object as its binding target.
            /// </returns>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2506")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::Microsoft.UI.Xaml.Markup.IComponentConnector GetBindingConnector(int connectionId, object target)
            {
                // Neither argument is read. Every id and target gets null, so no element here is
                // given a separate connector.
                global::Microsoft.UI.Xaml.Markup.IComponentConnector returnValue = null;
                return returnValue;
            }

            /// <summary>
            /// Initialize() hooks up the bindings for the current instance and restores
            /// previous values. It is only effective the first time it is called 
            /// (for each instance of the binding class).
            /// </summary>
            public void Initialize()
            {
                // The guard turns every Initialize call after the first into a no-op. Only
                // StopTracking, by clearing initialized, makes the next call evaluate again.
                if(!this.initialized) {
                    this.Update();
                }
            }
            
            /// <summary>
            /// Update() will restore values of bindings to their original values and reevaluate 
            /// the bindings of the element that implements DataTemplate.
            /// It is an error to call this method before Loading event has been raised.
            /// </summary>
            public void Update()
            {
                // Update_ is handed dataRoot together with NOT_PHASED. This is the same root and
                // phase argument that the delegates queued for 157 and 158 use.
                this.Update_(this.dataRoot, NOT_PHASED);
                // The flag is set only after Update_ returns, so if Update_ throws, initialized
                // stays false and a later Initialize tries the full update again. Update itself
                // never checks the flag, so calling it directly always reevaluates.
                initialized = true;
            }
            
            /// <summary>
            /// StopTracking() stops listening to all binding events that it has registered with
            /// during the current Update loop.
            /// </summary>
            public void StopTracking()
            {
                // bindingsTracking is the same object that received the popup two-way listener
                // registrations in Connect.
                this.bindingsTracking.ReleaseAllListeners();
                // Clearing the flag lets the next Initialize run Update and evaluate bindings
                // again. Without this step, Initialize would stay a no-op after its first call.
                this.initialized = false;
            }
        }
    }
}
