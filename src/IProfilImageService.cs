/*
 * Declares one call that fetches default ProfilImageCreateSettings and one that turns a
 * ProfilImageRequest into a ProfilImageResponse.
 */
using Api.Core.Models.Ringprofil;
using Api.Core.Models.RestRequests.Ringprofil;
using Api.Core.Models.RestResponse.Ringprofil;

namespace Api.Gt.Client.Services;

public interface IProfilImageService
{
    Task<ProfilImageCreateSettings> GetDefaultSettingsAsync();
    Task<ProfilImageResponse> CreateImageAsync(ProfilImageRequest request);
}
