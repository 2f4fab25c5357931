/*
 * Contract for the single call that clears the remote caches and reports success.
 */
using Api.Core.Models.RestRequests.Konfigurator;
using Api.Core.Models.RestResponse.Preisliste;

namespace Api.Gt.Client.Services.Konfigurator.Cache;

public interface ICacheService
{
    Task<bool> ClearCacheAsync();
}
