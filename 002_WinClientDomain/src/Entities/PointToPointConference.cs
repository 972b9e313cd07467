/*
 * Conference subtype for point-to-point conferences that adds no members of its own.
 */
using WinClient.Domain.Entities.Base;

namespace WinClient.Domain.Entities;

public class PointToPointConference : Conference
{
}
