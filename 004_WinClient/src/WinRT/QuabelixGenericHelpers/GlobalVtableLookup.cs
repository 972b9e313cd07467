/*
 * Registers two lookups with the CsWinRT ComWrappers support at module load. One maps a .NET type
 * to the COM interface entries it exposes, and the other maps it to a runtime class name. Both
 * switch on the type's full name: the nine listed converter types expose only IValueConverter, and
 * every other type gets null from both.
 */
using System;
using ABI.Microsoft.UI.Xaml.Data;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WinRT;

namespace WinRT.QuabelixGenericHelpers
{
    internal static class GlobalVtableLookup
    {
        [ModuleInitializer]
        internal static void InitializeGlobalVtableLookup()
        {
            ComWrappersSupport.RegisterTypeComInterfaceEntriesLookup(LookupVtableEntries);
            ComWrappersSupport.RegisterTypeRuntimeClassNameLookup(LookupRuntimeClassName);
        }
        /// <summary>
        /// Matching is an exact string comparison on the namespace-qualified name, so renaming or
        /// moving a converter class stops it matching here unless its case label is updated as
        /// well.
        /// </summary>
        private static ComWrappers.ComInterfaceEntry[] LookupVtableEntries(Type type)
        {
            var typeFullName = type.ToString();
            switch(typeFullName)
            {
                case "WinClient.Presentation.Converters.MediaOptionToBoolConverter":
                case "WinClient.Presentation.Converters.DateTimeToStringConverter":
                case "WinClient.Presentation.Converters.MarginConverter":
                case "WinClient.Presentation.Converters.VisualThemeToBoolConverter":
                case "WinClient.Presentation.Converters.TimeSpanToStringConverter":
                case "WinClient.Presentation.Converters.DeviceStateToBoolConverter":
                case "WinClient.Presentation.Converters.DeviceStateToVisibilityConverter":
                case "WinClient.Presentation.Converters.MediaOptionToVisibilityConverter":
                case "WinClient.Presentation.Converters.NullToVisibilityConverter":
                    return new ComWrappers.ComInterfaceEntry[]
                    {
                        new ComWrappers.ComInterfaceEntry
                        {
                            // The IID and the vtable come from the same ABI helper class, so the
                            // identifier and the function table describe one and the same
                            // interface.
                            IID = ABI.Microsoft.UI.Xaml.Data.IValueConverterMethods.IID,
                            Vtable = ABI.Microsoft.UI.Xaml.Data.IValueConverterMethods.AbiToProjectionVftablePtr
                        },
                    };
                default:
                    return null;
            }
        }
        private static string LookupRuntimeClassName(Type type)
        {
            var typeFullName = type.ToString();
            switch(typeFullName)
            {
                case "WinClient.Presentation.Converters.MediaOptionToBoolConverter":
                case "WinClient.Presentation.Converters.DateTimeToStringConverter":
                case "WinClient.Presentation.Converters.MarginConverter":
                case "WinClient.Presentation.Converters.VisualThemeToBoolConverter":
                case "WinClient.Presentation.Converters.TimeSpanToStringConverter":
                case "WinClient.Presentation.Converters.DeviceStateToBoolConverter":
                case "WinClient.Presentation.Converters.DeviceStateToVisibilityConverter":
                case "WinClient.Presentation.Converters.MediaOptionToVisibilityConverter":
                case "WinClient.Presentation.Converters.NullToVisibilityConverter":
                     // Keep this case list in step with LookupVtableEntries. A type added there
                     // but not here would expose IValueConverter but still get null as its runtime
                     // class name.
                     return "Microsoft.UI.Xaml.Data.IValueConverter";
                default:
                    return null;
            }
        }
    }
}
