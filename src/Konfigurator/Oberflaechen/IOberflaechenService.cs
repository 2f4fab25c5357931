/*
 * Declares a customer's surfaces: list, add, save and delete.
 */
using Api.Core.Models.Konfigurator.v4.Dto;

namespace Api.Gt.Client.Services.Konfigurator.Oberflaechen;

/// <summary>
/// Surfaces of a customer configuration.
/// </summary>
public interface IOberflaechenService
{
    Task<List<KonfiguratorOberflaecheDto>> LoadOberflaechenForKundeAsync(int kundeId);
    /// <summary>
    /// Add takes the customer id apart from the DTO and returns a DTO.
    /// </summary>
    Task<KonfiguratorOberflaecheDto> AddOberflaecheToKundeAsync(KonfiguratorOberflaecheDto oberflaeche, int kundeId);
    Task<bool> SaveOberflaecheAsync(KonfiguratorOberflaecheDto oberflaeche);
    /// <summary>
    /// Delete needs both the surface id and the customer id.
    /// </summary>
    Task<bool> DeleteOberflaecheAsync(int oberflaecheId, int kundeId);
}
