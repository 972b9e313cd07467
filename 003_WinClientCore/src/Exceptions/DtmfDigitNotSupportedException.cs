/*
 * Thrown for a DTMF digit with no handling; the message quotes the digit.
 */
using WinClient.Domain.Enums;

namespace WinClient.Core.Exceptions;

public class DtmfDigitNotSupportedException : Exception
{
    public DtmfDigitNotSupportedException(DtmfDigit dtmfDigit) : base($"DTMF with digit \"{dtmfDigit}\" is not implemented.") {}
}
