/*
 * Declares the profiles of one profile shape: list, save, create from a request, delete and mark
 * as default.
 */
using Api.Core.Models.Konfigurator.v4.Dto;
using Api.Core.Models.Konfigurator.v4.RestRequests;

namespace Api.Gt.Client.Services.Konfigurator.Profile;

/// <summary>
/// Profiles of a profile shape.
/// </summary>
public interface IProfilService
{
    Task<List<KonfiguratorProfilDto>> LoadProfileForProfilformAsync(int profilformid);
    Task<bool> SaveProfileAsync(KonfiguratorProfilDto profil);
    /// <summary>
    /// Creation takes a KonfiguratorCreateProfilRequest, not a profile DTO, and returns the profile
    /// DTO.
    /// </summary>
    Task<KonfiguratorProfilDto> CreateProfileAsync(KonfiguratorCreateProfilRequest request);
    Task<bool> DeleteProfileAsync(int profilId);
    Task<bool> SetDefautProfileAsync(int profilId);
}
