/*
 * Holds a user name and a SecureString password that it takes over. Disposing the DTO disposes
 * that password, so nobody may use the SecureString afterwards.
 */
using System.Security;

namespace WinClient.Core.DTOs;

public class CredentialDto : IDisposable
{
    public CredentialDto(string userName, SecureString securePassword)
    {
        UserName = userName;
        SecurePassword = securePassword;
    }
    
    public string UserName { get; }
    public SecureString SecurePassword { get; }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            SecurePassword.Dispose();
        }
    }
}
