/*
 * Runs provisioning from a ProvisionLinkDto, with a flag for user provisioning, and returns a
 * ProvisionResultDto.
 */
using WinClient.Core.DTOs;

namespace WinClient.Core.Contracts.Services;

public interface IProvisioningService
{
    Task<ProvisionResultDto> ProvisionAsync(ProvisionLinkDto provisionLink, bool userProvisioned);
}
