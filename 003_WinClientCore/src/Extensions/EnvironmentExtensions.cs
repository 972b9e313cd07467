using Microsoft.Extensions.Hosting;

namespace WinClient.Core.Extensions;
public static class EnvironmentExtensions
{
    public static bool IsTesting(this IHostEnvironment hostEnvironment)
    {
        ArgumentNullException.ThrowIfNull(hostEnvironment);

        return hostEnvironment.IsEnvironment("Testing");
    }

    public static bool IsDebug(this IHostEnvironment hostEnvironment)
    {
#if DEBUG
        return true;
#else
        return false;
#endif
    }
}
