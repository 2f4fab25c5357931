/*
 * Declares a customer's profile shapes: full and simple lists, a name check, save, create and
 * delete.
 */
using Api.Core.Models.Konfigurator.v4.Dto;
using Api.Core.Models.Konfigurator.v4.RestRequests;

namespace Api.Gt.Client.Services.Konfigurator.Profilformen;

/// <summary>
/// Profile shapes of a customer configuration.
/// </summary>
public interface IProfilformService
{
    /// <summary>
    /// Both list calls and create have nullable results, so callers must handle null separately
    /// from an empty list.
    /// </summary>
    Task<List<KonfiguratorProfilFormDto>?> LoadProfilformenForKundeAsync(int kundeid);
    Task<List<KonfiguratorProfilFormDto>?> LoadProfilformenSimpleForKundeAsync(int kundeid);
    Task<bool> CheckIfProfilformNameExistsAsync(int kundeid, string name);
    Task<bool> SaveProfilformAsync(KonfiguratorProfilFormDto profilForm);
    Task<KonfiguratorProfilFormDto?> CreateProfilformAsync(KonfiguratorCreateProfilformRequest request);
    Task<bool> DeleteProfilformAsync(int profilformId);
}
