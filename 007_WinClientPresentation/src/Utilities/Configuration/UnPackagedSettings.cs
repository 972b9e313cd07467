/*
 * Places the settings data folder in the user's local application data directory, under the
 * subfolder named by the inherited ApplicationDataFolder.
 */
using System;
using System.IO;
using WinClient.Core.Configuration;

namespace WinClient.Presentation.Utilities.Configuration;

public class UnPackagedSettings : LocalSettings
{
    public override string ApplicationDataFolderPath =>
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), ApplicationDataFolder);
}
