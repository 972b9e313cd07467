/*
 * Creates a folder at the given path when it does not already exist.
 */
using System.Threading.Tasks;

namespace WinClient.Core.Contracts.Storage;

public interface IDirectoryService
{
    Task CreateIfNotExistsAsync(string folderPath);
}
