/*
 * Named string storage with write, read, existence check and delete, all by name.
 */
namespace WinClient.Core.Contracts.Storage;

public interface ILocalStorage
{
    void WriteString(string name, string value);

    void DeleteItem(string name);

    bool ItemExists(string name);

    string ReadString(string name);
}
