/*
 * Value record of the horizontal and vertical DPI, compared by value.
 */
namespace WinClient.Core.DTOs;

public record DpiDto(int DpiX, int DpiY);
