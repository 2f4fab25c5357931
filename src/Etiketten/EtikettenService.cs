/*
 * Sends a label print request to the remote API and returns the parsed reply. The request is
 * serialized with default options into a UTF-8 JSON body and posted on the injected HttpClient.
 * The response body is then read back with the shared JsonSettings.Options.
 */
using System.Text;
using System.Text.Json;
using Api.Core.Models.RestRequests.Etiketten;
using Api.Gt.Client.Settings;

namespace Api.Gt.Client.Services.Etiketten;

public class EtikettenService : IEtikettenService
{
    private readonly ILogger<EtikettenService> _logger;
    private readonly HttpClient _client;

    public EtikettenService(ILogger<EtikettenService> logger, HttpClient client)
    {
        _logger = logger;
        _client = client;
        _logger.LogTrace("EtikettenService created.");
    }

    public async Task<EtikettenPrintResponse> CreateEtikettenAsync(EtikettenPrintRequest request)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");
        // The relative path only resolves if the injected HttpClient has a BaseAddress.
        HttpResponseMessage etiResponse = await _client.PostAsync("/api/v1/etiketten/print/wae", jsonContent);
        // A non-success status throws HttpRequestException here, so the stream below is read only
        // for a success.
        etiResponse.EnsureSuccessStatusCode();

        Stream stream = await etiResponse.Content.ReadAsStreamAsync();

        EtikettenPrintResponse data = await JsonSerializer.DeserializeAsync<EtikettenPrintResponse>(stream, JsonSettings.Options);
        return data;
    }
}
