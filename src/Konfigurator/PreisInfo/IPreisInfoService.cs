using Api.Core.Models.Konfigurator.v4.Dto;

namespace Api.Gt.Client.Services.Konfigurator.PreisInfo;

/// <summary>
/// Price info of a customer configuration.
/// </summary>
public interface IPreisInfoService
{
    Task<KonfiguratorPreisInfoDto?> LoadPreisInforForKundeAsync(int kundeId);
    Task<bool> SavePreisInfoAsync(KonfiguratorPreisInfoDto preisInfo);
}
