using Api.Core.Models.Konfigurator.v4.Dto;

namespace Api.Gt.Client.Services.Konfigurator.Statistik;

/// <summary>
/// Configurator sales overview of a customer.
/// </summary>
public interface IStatistikService
{
    Task<KonfiguratorUmsatzUebersichtDto> LoadKonfiguratorUmsatzUebersichtAsync(int kdnr);
}
