/*
 * Implements IWinRTExposedTypeDetails by returning exactly one COM interface entry,
 * IXamlMetadataProvider. Its interface ID and vtable both come from the
 * IXamlMetadataProviderMethods ABI helper, and a fresh array is built on every call.
 */
using WinRT;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;
using ABI.Microsoft.UI.Xaml.Markup;

namespace WinRT.QuabelixVtableClasses
{
    internal sealed class WinClient_Portal_WinClient_Portal_XamlTypeInfo_XamlMetaDataProviderWinRTTypeDetails : IWinRTExposedTypeDetails
    {
        public System.Runtime.InteropServices.ComWrappers.ComInterfaceEntry[] GetExposedInterfaces()
        {
            return new ComWrappers.ComInterfaceEntry[1]
            {
                new ComWrappers.ComInterfaceEntry
                    {
                    IID = ABI.Microsoft.UI.Xaml.Markup.IXamlMetadataProviderMethods.IID,
                    Vtable = ABI.Microsoft.UI.Xaml.Markup.IXamlMetadataProviderMethods.AbiToProjectionVftablePtr
                }
            };
        }
    }
}
