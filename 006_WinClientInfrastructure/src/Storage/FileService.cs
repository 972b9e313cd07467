/*
 * Reads, writes and deletes a named file in a folder, using either text lines or Newtonsoft JSON.
 */
using System.Text;
using Newtonsoft.Json;
using WinClient.Core.Contracts.Storage;

namespace WinClient.Infrastructure.Storage;

public class FileService : IFileService
{
    public async Task<string[]?> ReadAsync(string folderPath, string fileName)
    {
        string filePath = Path.Combine(folderPath, fileName);
        if (File.Exists(filePath))
        {
            return await File.ReadAllLinesAsync(filePath)
                .ConfigureAwait(false);
        }

        // A missing file returns null rather than throwing.
        return null;
    }

    public async Task<T?> ReadAsync<T>(string folderPath, string fileName)
    {
        string filePath = Path.Combine(folderPath, fileName);
        if (File.Exists(filePath))
        {
            string json = await File.ReadAllTextAsync(filePath)
                .ConfigureAwait(false);
            // A file whose JSON deserializes to null, such as the literal text null, throws
            // instead of returning null.
            return JsonConvert.DeserializeObject<T>(json) ?? throw new JsonSerializationException($"Cannot deserialize into type {typeof(T)}");
        }

        // A missing file returns default(T): null for reference types and a zero value for value
        // types.
        return default;
    }

    public async Task SaveAsync<T>(string folderPath, string fileName, T content)
    {
        if (!Directory.Exists(folderPath))
        {
            // Saving creates the folder first, so callers do not need to create it beforehand.
            Directory.CreateDirectory(folderPath);
        }

        var json = JsonConvert.SerializeObject(content, Formatting.Indented);

        await File.WriteAllTextAsync(Path.Combine(folderPath, fileName), json, Encoding.UTF8)
            .ConfigureAwait(false);
    }

    public void Delete(string folderPath, string fileName)
    {
        // A null file name or a missing file is ignored without an error.
        if (fileName != null && File.Exists(Path.Combine(folderPath, fileName)))
        {
            File.Delete(Path.Combine(folderPath, fileName));
        }
    }
}
