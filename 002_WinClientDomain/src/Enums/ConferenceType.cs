/*
 * Distinguishes point-to-point conferences from multipoint ones, in line with the two conference
 * subclasses.
 */
namespace WinClient.Domain.Enums;

public enum ConferenceType
{
    PointToPoint,
    
    MultiPoint,
}
