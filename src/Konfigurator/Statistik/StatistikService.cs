/*
 * Fetches one customer's revenue overview from a single GET endpoint and returns the decoded DTO.
 * An error status throws instead of returning.
 */
using Api.Core.Models.Konfigurator.v4.Dto;
using System.Net.Http.Json;

namespace Api.Gt.Client.Services.Konfigurator.Statistik;

/// <inheritdoc cref="IStatistikService"/>
public class StatistikService : IStatistikService
{
    #region Fields

    private readonly ILogger<StatistikService> _logger;
    private readonly HttpClient _client;

    #endregion Fields

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="StatistikService"/> class.
    /// </summary>
    public StatistikService(ILogger<StatistikService> logger, HttpClient client)
    {
        this._logger = logger;
        this._client = client;

        _logger.LogTrace("StatistikService created.");
    }

    #endregion Constructors

    #region IStatistikService
    /// <inheritdoc/>
    public async Task<KonfiguratorUmsatzUebersichtDto> LoadKonfiguratorUmsatzUebersichtAsync(int kdnr)
    {
        // The ! only silences the nullable warning, so a JSON null body is still returned as null
        // despite the non-nullable return type.
        var data = await _client.GetFromJsonAsync<KonfiguratorUmsatzUebersichtDto>($"/api/v4/konfigurator/statistik/uebersicht/{kdnr}");

        return data!;
    }

    #endregion IStatistikService
}
