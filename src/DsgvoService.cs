/*
 * Calls the DSGVO endpoints through the injected HttpClient, whose base address the relative paths
 * need. LogDsgvoAsync posts a model and reads back a SuccessModel. CheckDsgvoAsync asks the same
 * resource about one kdnr.
 */
using Api.Core.Models;
using Api.Gt.Client.Settings;
using Microsoft.Extensions.Logging;
using System.Net.Http.Json;
using System.Net.Mime;
using System.Text;
using System.Text.Json;

namespace Api.Gt.Client.Services;

public class DsgvoService : IDsgvoService
{
    private readonly ILogger<DsgvoService> _logger;
    private readonly HttpClient _client;

    public DsgvoService(ILogger<DsgvoService> logger, HttpClient client)
    {
        _logger = logger;
        _client = client;
        _logger.LogTrace("DsgvoService created.");
    }

    public async Task<SuccessModel?> LogDsgvoAsync(DsgvoLogModel model)
    {
        // The body is written with the default serializer options, so property names keep their C#
        // casing; only the reply is read with JsonSettings.Options.
        var jsonContent =
            new StringContent(JsonSerializer.Serialize(model), Encoding.UTF8, MediaTypeNames.Application.Json);

        HttpResponseMessage response = await _client.PostAsync("/api/v1/dsgvo", jsonContent);
        // A non-success status throws HttpRequestException here, before the body is read.
        response.EnsureSuccessStatusCode();

        var rstream = await response.Content.ReadAsStreamAsync();

        var data = await JsonSerializer.DeserializeAsync<SuccessModel>(rstream, JsonSettings.Options);
        
        return data;
    }

    public async Task<SuccessModel?> CheckDsgvoAsync(int kdnr)
    {
        // GetFromJsonAsync throws on an error status itself and reads with web defaults, not
        // JsonSettings.Options; a JSON null body yields null.
        var data = await _client.GetFromJsonAsync<SuccessModel?>($"/api/v1/dsgvo/check/{kdnr}");
        return data;
    }
}
