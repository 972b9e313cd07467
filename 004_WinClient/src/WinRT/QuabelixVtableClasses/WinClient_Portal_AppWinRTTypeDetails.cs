/*
 * Describes, through IWinRTExposedTypeDetails, the two COM interfaces exposed to native code: XAML
 * application overrides and the XAML metadata provider. Each entry pairs an interface ID with the
 * vtable from the same ABI helper.
 */
using System.Runtime.InteropServices;
using WinRT;

#pragma warning disable 54

namespace WinRT.QuabelixVtableClasses
{
    internal sealed class WinClient_Portal_AppWinRTTypeDetails : IWinRTExposedTypeDetails
    {
        public ComWrappers.ComInterfaceEntry[] GetExposedInterfaces()
        {
            // The declared length 2 must equal the initializer count or the code won't compile, so
            // adding an interface means raising it.
            return new ComWrappers.ComInterfaceEntry[2]
            {
                new ComWrappers.ComInterfaceEntry
                    {
                    IID = ABI.Microsoft.UI.Xaml.IApplicationOverridesMethods.IID,
                    Vtable = ABI.Microsoft.UI.Xaml.IApplicationOverridesMethods.AbiToProjectionVftablePtr
                },
                    new ComWrappers.ComInterfaceEntry
                    {
                    IID = ABI.Microsoft.UI.Xaml.Markup.IXamlMetadataProviderMethods.IID,
                    Vtable = ABI.Microsoft.UI.Xaml.Markup.IXamlMetadataProviderMethods.AbiToProjectionVftablePtr
                }
            };
        }
    }
}
