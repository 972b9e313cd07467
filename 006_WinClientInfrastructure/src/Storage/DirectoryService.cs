/*
 * Creates a folder if it is missing, running the blocking Directory.CreateDirectory call on the
 * thread pool.
 */
using WinClient.Core.Contracts.Storage;

namespace WinClient.Infrastructure.Storage;

public class DirectoryService : IDirectoryService
{
    public async Task CreateIfNotExistsAsync(string folderPath)
    {
        if (!Directory.Exists(folderPath))
        {
            _ = await Task.Run(() => Directory.CreateDirectory(folderPath))
                .ConfigureAwait(false);
        }
    }
}
