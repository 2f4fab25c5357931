/*
 * Declares the configurator's note calls: list and add per customer id, delete per note id.
 */
using Api.Core.Models.Konfigurator.v4.Dto;

namespace Api.Gt.Client.Services.Konfigurator.Memoires;

/// <summary>
/// Notes of a customer configuration.
/// </summary>
public interface IMemoireService
{
    Task<List<KonfiguratorMemoireDto>> LoadMemoiresForKundeAsync(int kundeid);
    /// <summary>
    /// Returns the added note as a DTO, not as a flag.
    /// </summary>
    Task<KonfiguratorMemoireDto> AddMemoireAsync(KonfiguratorMemoireDto memoire, int kundeid);
    Task<bool> DeleteMemoireAsync(int id);
}
