/*
 * Holds the current credential name, which is null until one is set.
 */
using WinClient.Core.Contracts.Identity;

namespace WinClient.Infrastructure.Identity;

public class UserStore : IUserStore
{
    public string CredentialName { get; set; }
}
