/*
 * Declares the configurator's metal calls: a customer's list, one metal by customer id and metal
 * id, and saving.
 */
using Api.Core.Models.Konfigurator.v4.Dto;

namespace Api.Gt.Client.Services.Konfigurator.Metalle;

/// <summary>
/// Metals of a customer configuration.
/// </summary>
public interface IMetallService
{
    Task<List<KonfiguratorMetallDto>> LoadMetalleFromKundeAsync(int kundeid);
    Task<KonfiguratorMetallDto> LoadMetallAsync(int kundeId, int metallId);
    /// <summary>
    /// Save takes the DTO alone and returns only a bool.
    /// </summary>
    Task<bool> SaveMetallAsync(KonfiguratorMetallDto metall);
}
