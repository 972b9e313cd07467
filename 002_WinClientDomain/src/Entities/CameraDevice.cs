/*
 * Device subtype for cameras that adds no members to the base device.
 */
using WinClient.Domain.Entities.Base;

namespace WinClient.Domain.Entities;

public class CameraDevice : Device
{
}
