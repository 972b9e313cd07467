/*
 * Named optional capabilities, with AvxSupport as the only member.
 */
namespace WinClient.Domain.Enums;

public enum Feature
{
    AvxSupport
}
