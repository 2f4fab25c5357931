using Api.Core.Models.Konfigurator.v4.Dto;

namespace Api.Gt.Client.Services.Konfigurator.TechInfo;

/// <summary>
/// Technical info of a customer configuration.
/// </summary>
public interface ITechInfoService
{
    Task<KonfiguratorTechInfoDto> LoadTechInforForKundeAsync(int kundeId);
    Task<bool> SaveTechInfoAsync(KonfiguratorTechInfoDto techInfo);
}
