/*
 * Maps a string key to a page Type.
 */
namespace WinClient.Core.Contracts.Services;

public interface IPageService
{
    Type GetPageType(string key);
}
