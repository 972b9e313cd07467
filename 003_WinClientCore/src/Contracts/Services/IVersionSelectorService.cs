/*
 * Reports whether this is a first install and whether the app is up to date, with async
 * initialization and a call to set the current version.
 */
namespace WinClient.Core.Contracts.Services;

public interface IVersionSelectorService
{
    bool FirstInstall { get; }

    bool UpToDate { get; }

    Task InitializeAsync();

    Task SetCurrentVersionAsync();
}
