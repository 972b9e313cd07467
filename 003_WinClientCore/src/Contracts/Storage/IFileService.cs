/*
 * File access by folder and file name: read lines as a string array or content as a typed T, save
 * a T asynchronously, and delete synchronously.
 */
using System.Threading.Tasks;

namespace WinClient.Core.Contracts.Storage;

public interface IFileService
{
    Task<string[]> ReadAsync(string folderPath, string fileName);

    Task<T> ReadAsync<T>(string folderPath, string fileName);

    Task SaveAsync<T>(string folderPath, string fileName, T content);

    void Delete(string folderPath, string fileName);
}
