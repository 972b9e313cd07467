/*
 * InvalidOperationException subtype with a fixed message for a save that stored nothing.
 */
namespace WinClient.Core.Exceptions;

public class NoDataPersistedException : InvalidOperationException
{
    public NoDataPersistedException() : base("Save operation failed: no changes were saved.") {}
}
