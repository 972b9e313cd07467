/*
 * Keeps each named string as its own text file in a LocalStorage subfolder of the application data
 * folder; the name is used directly as the file name.
 */
using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Storage;

namespace WinClient.Infrastructure.Storage;

/// <summary>
/// Named string values, one file each in the LocalStorage folder under the application data
/// folder.
/// </summary>
public class LocalStorage : ILocalStorage
{
    private readonly string folderPath;

    public LocalStorage(LocalSettings localSettings)
    {
        folderPath = Path.Combine(localSettings.ApplicationDataFolderPath, nameof(LocalStorage));
    }

    public void WriteString(string name, string value)
    {
        // Created on every write because construction does not create it; an existing folder is
        // left as is.
        Directory.CreateDirectory(folderPath);
        File.WriteAllText(PathOf(name), value);
    }

    public void DeleteItem(string name) => File.Delete(PathOf(name));

    public bool ItemExists(string name) => File.Exists(PathOf(name));

    /// <summary>
    /// Reading a name that has no file throws, so use ItemExists first.
    /// </summary>
    public string ReadString(string name) => File.ReadAllText(PathOf(name));

    private string PathOf(string name) => Path.Combine(folderPath, name);
}
