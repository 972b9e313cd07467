namespace WinClient.Core.Contracts.Identity;

/// <summary>
/// The signed-in user of this run; CredentialName is null while nobody is registered.
/// </summary>
public interface IUserStore
{
    string CredentialName { get; }
}
