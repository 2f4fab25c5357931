/*
 * Asks the remote API to build Photokarten and Usystem documents. Each of the five methods
 * serializes a request object, POSTs it to its own path under /api/v1/usysteme, and fails with
 * HttpRequestException on an error status. Otherwise it deserializes the body with
 * JsonSettings.Options. The single and multi variants differ only in request type and path, and
 * each PDF pair shares one response type. No state is kept between calls besides the injected
 * client and logger.
 */
using Api.Core.Models.RestRequests;
using Api.Core.Models.RestResponse;
using Api.Gt.Client.Settings;
using Microsoft.Extensions.Logging;
using System.Net.Http.Json;
using System.Net.Mime;
using System.Text;
using System.Text.Json;

namespace Api.Gt.Client.Services.Usysteme;

public class UsystemDocumentService : IUsystemDocumentService
{
    private readonly ILogger<UsystemDocumentService> _logger;
    private readonly HttpClient _client;

    public UsystemDocumentService(ILogger<UsystemDocumentService> logger, HttpClient client)
    {
        _logger = logger;
        _client = client;
        _logger.LogTrace("UsystemDocumentService created.");
    }

    /// <summary>
    /// Sends one UsystemPreislistenDocumentRequest to the photokarte path;
    /// CreatePhotokartenImageAsync takes the same request type but posts to the image sub-path and
    /// returns a PhotokarteImageResponse.
    /// </summary>
    public async Task<PhotokartenPdfResponse?> CreatePhotokartenPdfAsync(UsystemPreislistenDocumentRequest data)
    {
        var jsonContent =
            new StringContent(JsonSerializer.Serialize(data), Encoding.UTF8, MediaTypeNames.Application.Json);

        HttpResponseMessage response = await _client.PostAsync("/api/v1/usysteme/photokarte", jsonContent);
        // Checked before the stream is read, so an error body is never parsed as a
        // PhotokartenPdfResponse.
        response.EnsureSuccessStatusCode();

        Stream rstream = await response.Content.ReadAsStreamAsync();

        PhotokartenPdfResponse? pdfResponse = await JsonSerializer.DeserializeAsync<PhotokartenPdfResponse>(rstream, JsonSettings.Options);

        return pdfResponse;
    }

    /// <summary>
    /// This path uses the plural photokarten, unlike the singular photokarte of the single-card
    /// calls.
    /// </summary>
    public async Task<PhotokartenPdfResponse?> CreatePhotokartenPdfMultiAsync(MultiPhotokartenRequest data)
    {
        var jsonContent =
            new StringContent(JsonSerializer.Serialize(data), Encoding.UTF8, MediaTypeNames.Application.Json);

        HttpResponseMessage response = await _client.PostAsync("/api/v1/usysteme/photokarten/multi", jsonContent);
        response.EnsureSuccessStatusCode();

        Stream rstream = await response.Content.ReadAsStreamAsync();

        PhotokartenPdfResponse? pdfResponse = await JsonSerializer.DeserializeAsync<PhotokartenPdfResponse>(rstream, JsonSettings.Options);

        return pdfResponse;
    }

    public async Task<PhotokarteImageResponse?> CreatePhotokartenImageAsync(UsystemPreislistenDocumentRequest request)
    {
        var jsonContent =
            new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, MediaTypeNames.Application.Json);

        HttpResponseMessage response = await _client.PostAsync("/api/v1/usysteme/photokarte/image", jsonContent);
        response.EnsureSuccessStatusCode();

        Stream rstream = await response.Content.ReadAsStreamAsync();

        PhotokarteImageResponse? data = await JsonSerializer.DeserializeAsync<PhotokarteImageResponse>(rstream, JsonSettings.Options);
        
        return data;
    }

    /// <summary>
    /// Takes a UsystemPdfPreislisteRestRequest, a different type from the Photokarten calls, and
    /// posts it to usystempdf.
    /// </summary>
    public async Task<UsystemPdfResponse?> CreateUsystemPdfAsync(UsystemPdfPreislisteRestRequest request)
    {
        var jsonContent =
            new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, MediaTypeNames.Application.Json);
        
        HttpResponseMessage response = await _client.PostAsync("/api/v1/usysteme/usystempdf", jsonContent);
        response.EnsureSuccessStatusCode();

        Stream rstream = await response.Content.ReadAsStreamAsync();

        UsystemPdfResponse? pdfResponse = await JsonSerializer.DeserializeAsync<UsystemPdfResponse>(rstream, JsonSettings.Options);

        return pdfResponse;
    }

    /// <summary>
    /// Posts a MultiUsystemPdfRequest to the /multi sub-path and returns the same
    /// UsystemPdfResponse type as the single call.
    /// </summary>
    public async Task<UsystemPdfResponse?> CreateUsystemPdfMuliAsync(MultiUsystemPdfRequest request)
    {
        var jsonContent =
            new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, MediaTypeNames.Application.Json);

        HttpResponseMessage response = await _client.PostAsync("/api/v1/usysteme/usystempdf/multi", jsonContent);
        response.EnsureSuccessStatusCode();

        Stream rstream = await response.Content.ReadAsStreamAsync();

        UsystemPdfResponse? pdfResponse = await JsonSerializer.DeserializeAsync<UsystemPdfResponse>(rstream, JsonSettings.Options);

        return pdfResponse;
    }
}
