/*
 * Conference subtype for multipoint conferences that adds no members of its own.
 */
using WinClient.Domain.Entities.Base;

namespace WinClient.Domain.Entities;

public class MultiPointConference : Conference
{
}
