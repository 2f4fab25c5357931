/*
 * Loads and saves one customer's technical-info record through two endpoints. Load throws on an
 * error status, while save reports the status as a boolean without throwing.
 */
using Api.Core.Models.Konfigurator.v4.Dto;
using System.Net.Http.Json;

namespace Api.Gt.Client.Services.Konfigurator.TechInfo;

/// <inheritdoc cref="ITechInfoService"/>
public class TechInfoService : ITechInfoService
{
    #region Fields

    private readonly ILogger<TechInfoService> _logger;
    private readonly HttpClient _client;

    #endregion Fields

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="TechInfoService"/> class.
    /// </summary>
    public TechInfoService(ILogger<TechInfoService> logger, HttpClient client)
    {
        this._logger = logger;
        this._client = client;

        _logger.LogTrace("TechInfoService created.");
    }
    #endregion Constructors

    #region ITechInfoService
    /// <inheritdoc/>
    public async Task<KonfiguratorTechInfoDto> LoadTechInforForKundeAsync(int kundeId)
    {
        // The ! only silences the nullable warning, so a JSON null body is returned as null to
        // callers expecting a value.
        var data = await _client.GetFromJsonAsync<KonfiguratorTechInfoDto?>($"/api/v4/konfigurator/kunde/techinfo/{kundeId}");

        return data!;
    }

    /// <inheritdoc/>
    public async Task<bool> SaveTechInfoAsync(KonfiguratorTechInfoDto techInfo)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(techInfo), System.Text.Encoding.UTF8, "application/json");
        var response = await _client.PutAsync($"/api/v4/konfigurator/kunde/techinfo/save", jsonContent);

        // True means just a 2xx status; the reply body is never parsed.
        return response.IsSuccessStatusCode;
    }
    #endregion ITechInfoService
}
