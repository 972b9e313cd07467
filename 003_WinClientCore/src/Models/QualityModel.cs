/*
 * Call quality, held as sent and received pairs of a numeric percentage and a CallQuality type.
 */
using WinClient.Domain.Enums;

namespace WinClient.Core.Models;

public class QualityModel
{
    public TransferModel<uint> Percentage { get; } = new();
    public TransferModel<CallQuality> Type { get; } = new();
}
