/*
 * Holds shared internal constants: a main room id and an SSO pipe name.
 */
namespace Quabelix.PulseSharp.Api.Domain.Constants;

internal static class PulseDefaults
{
    internal const uint   MainRoomId = 0;
    internal const string SsoPipe    = "PulseWinClientSSOPipe";
}
