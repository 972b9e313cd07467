/*
 * Points the settings data folder at the app package's local folder, taken from ApplicationData.
 */
using WinClient.Core.Configuration;
using Windows.Storage;

namespace WinClient.Presentation.Utilities.Configuration;

public class PackagedSettings : LocalSettings
{
    public override string ApplicationDataFolderPath =>
        ApplicationData.Current.LocalFolder.Path;
}
