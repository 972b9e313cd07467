/*
 * Tests whether an option is any of the given ones; an empty list gives false.
 */
using WinClient.Domain.Enums;

namespace WinClient.Core.Extensions
{
    public static class MediaOptionExtensions
    {
        public static bool Is(this MediaOption option, params MediaOption[] options)
        {
            return options.Contains(option);
        }
    }
}
