/*
 * Fetches article prices from the API. Basis-wide loads take an int basis id in the URL path, and
 * the two basis lookups return bare ids. Filtered lookups POST a request object and read back a
 * list of ArtikelPreisItem with JsonSettings.Options, throwing on non-2xx replies. The private
 * Basis type is used only to parse the basis endpoints, so callers receive ids alone.
 */
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using Api.Core.Models.RestRequests;
using Api.Core.Models.RestResponse;
using Api.Core.Models.Stammdaten;
using Api.Gt.Client.Settings;

namespace Api.Gt.Client.Services.Stammdaten.Preise
{
    public class PreisService : IPreisService
    {
        private readonly ILogger<PreisService> _logger;
        private readonly HttpClient _client;

        public PreisService(ILogger<PreisService> logger, HttpClient client)
        {
            _logger = logger;
            _client = client;
            _logger.LogTrace("PreisService created.");
        }

        /// <summary>
        /// Every price of the given basis in one GET; a non-success status throws.
        /// </summary>
        public async Task<List<ArtikelPreisItem>> LoadAllPreiseAsync(int basisid)
        {
            var preise = await _client.GetFromJsonAsync<List<ArtikelPreisItem>>($"/api/v1/preise/{basisid}");
            return preise;
        }


        /// <summary>
        /// Same basis argument as LoadAllPreiseAsync, but from the file/ route, returned as a
        /// JsonFileRestResponse instead of a parsed list.
        /// </summary>
        public async Task<JsonFileRestResponse> LoadAllPreiseByFileAsync(int basisd)
        {
            var preise = await _client.GetFromJsonAsync<JsonFileRestResponse>($"/api/v1/preise/file/{basisd}");
            return preise;
        }
        
        public async Task<List<ArtikelPreisItem>> LoadPreiseAsync(ArtikelPreisRestRequest request)
        {
            // The POST acts as a query: the request object carries the filter, and the reply is a
            // price list.
            var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");

            // Make the POST request
            var response = await _client.PostAsync($"/api/v1/preise", jsonContent);
            // Throws on a non-2xx reply before the body is read.
            response.EnsureSuccessStatusCode();

            var stream = await response.Content.ReadAsStreamAsync();
            var data = await JsonSerializer.DeserializeAsync<List<ArtikelPreisItem>>(stream, JsonSettings.Options);
            return data;
        }


        /// <summary>
        /// Same pattern as LoadPreiseAsync against the preisinfo route, with an
        /// ArtikelPreisInfoRestRequest as the filter.
        /// </summary>
        public async Task<List<ArtikelPreisItem>> LoadArtikelPreisinfoAsync(ArtikelPreisInfoRestRequest request)
        {
            var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");

            // Make the POST request
            var response = await _client.PostAsync($"/api/v1/preise/preisinfo", jsonContent);
            response.EnsureSuccessStatusCode();

            var stream = await response.Content.ReadAsStreamAsync();
            var data = await JsonSerializer.DeserializeAsync<List<ArtikelPreisItem>>(stream, JsonSettings.Options);
            return data;
        }

        /// <summary>
        /// Same POST-and-parse pattern for the paare route; the result is a flat ArtikelPreisItem
        /// list.
        /// </summary>
        public async Task<List<ArtikelPreisItem>> LoadPaarpreiseAsync(
            PaarpreisRestRequest request)
        {
            var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");

            // Make the POST request
            var response = await _client.PostAsync($"/api/v1/preise/paare", jsonContent);
            response.EnsureSuccessStatusCode();

            var stream = await response.Content.ReadAsStreamAsync();
            var data = await JsonSerializer.DeserializeAsync<List<ArtikelPreisItem>>(stream, JsonSettings.Options);
            return data;
        }

        public async Task<int> LoadCurrentBasisAsync()
        {
            // Only BasisId is kept, and Created is parsed and discarded. GetFromJsonAsync uses web
            // defaults, so a JSON property basisId binds to BasisId case-insensitively.
            var response = await _client.GetFromJsonAsync<Basis>($"/api/v1/preise/basis/current");
            return response.BasisId;
        }
        
        public async Task<List<int>> LoadAllBasisAsync()
        {
            var response = await _client.GetFromJsonAsync<List<Basis>>($"/api/v1/preise/basis/available");
            // Projects each Basis to its id in the order the server sent them, so
            // [{basisId:3},{basisId:5}] becomes [3, 5].
            return response.Select(basis => basis.BasisId).ToList();
        }
        
        /// <summary>
        /// DTO for the JSON of the basis endpoints; being nested and private, it is visible only
        /// inside PreisService.
        /// </summary>
        private class Basis
        {
            public int BasisId { get; set; }
            public DateTime Created { get; set; }
        }
    }
}
