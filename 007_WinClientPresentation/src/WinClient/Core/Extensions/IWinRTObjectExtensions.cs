/*
 * Adds an extension that asks the Windows metadata API whether a WinRT object's runtime type
 * exposes a named property.
 */
namespace WinClient.Core.Extensions
{
    public static class IWinRTObjectExtensions
    {
        public static bool IsPropertySupported(this WinRT.IWinRTObject winRTObject, string propertyName)
        {
            // Uses the object's runtime type name rather than its declared type.
            return global::Windows.Foundation.Metadata.ApiInformation.IsPropertyPresent(winRTObject.GetType().FullName, propertyName);
        }
    }
}
