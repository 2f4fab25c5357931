/*
 * Reads debitor master data from the API, as single records, full or filtered lists and a geodata
 * variant, and also loads and saves the debitor configuration. Each method is one HTTP round trip
 * on the injected HttpClient with a relative URL. Only the two single-record loads catch
 * exceptions, log them and return null. The list loads and the save let HttpRequestException and
 * JSON errors reach the caller.
 */
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using Api.Core.Models.Stammdaten;
using Api.Gt.Client.Settings;

namespace Api.Gt.Client.Services.Stammdaten.Debitoren
{
    public class DebitorenService : IDebitorenService
    {
        private readonly ILogger<DebitorenService> _logger;
        private readonly HttpClient _client;


        public DebitorenService(ILogger<DebitorenService> logger, HttpClient client)
        {
            _logger = logger;
            _client = client;
            _logger.LogTrace("DebitorenService created.");
        }

        public async Task<Debitor> LoadDebitorAsync(int kdnr)
        {
            try
            {
                var deb = await _client.GetFromJsonAsync<Debitor>($"/api/v1/debitoren/debitor/{kdnr}");
                return deb;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error loading debitor");
                return null;
            }
        }

        public async Task<List<Debitor>> LoadDebitorenAsync()
        {
            // A non-success status throws from GetFromJsonAsync rather than yielding an empty
            // list; the filtered list loads below behave the same way.
            var deb = await _client.GetFromJsonAsync<List<Debitor>>("/api/v1/debitoren");
            return deb;
        }

        public async Task<List<Debitor>> LoadDebitorenByCountryAsync(int countryId)
        {
            var deb = await _client.GetFromJsonAsync<List<Debitor>>($"/api/v1/debitoren/country/{countryId}");
            return deb;
        }  
        
        public async Task<List<Debitor>> LoadDebitorenByVertreterAsync(int verId)
        {
            var deb = await _client.GetFromJsonAsync<List<Debitor>>($"/api/v1/debitoren/vertreter/{verId}");
            return deb;
        }

        public async Task<List<DebitorGeo>> LoadDebitorenWithGeoAsync()
        {
            // Deserializes into DebitorGeo rather than Debitor, so the geodata route has its own
            // model.
            var debitoren = await _client.GetFromJsonAsync<List<DebitorGeo>>($"/api/v1/debitoren/geodaten");
            return debitoren;
        }
        
        /// <summary>
        /// Same request as DebitorenConfigService.LoadDebitorConfigAsync, but failures are logged
        /// and mapped to null instead of thrown.
        /// </summary>
        public async Task<Core.Models.Stammdaten.DebitorConfig> LoadDebitorConfigAsync(int kdnr)
        {
            try
            {
                var debCfg = await _client.GetFromJsonAsync<Core.Models.Stammdaten.DebitorConfig>($"/api/v1/debitorenconfig/{kdnr}");
                return debCfg;
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Error loading debitor config");
                return null;
            }
        }

        public async Task<Core.Models.Stammdaten.DebitorConfig> SaveDebitorConfigAsync(Core.Models.Stammdaten.DebitorConfig config)
        {
            // PUT with the whole config as JSON, serialized with default options, while the reply
            // is parsed with JsonSettings.Options; a non-2xx status throws before parsing.
            var jsonContent = new StringContent(JsonSerializer.Serialize(config), Encoding.UTF8, "application/json");

            var response = await _client.PutAsync($"/api/v1/debitorenconfig", jsonContent);
            response.EnsureSuccessStatusCode();

            var stream = await response.Content.ReadAsStreamAsync();
            var data = await JsonSerializer.DeserializeAsync<Core.Models.Stammdaten.DebitorConfig>(stream, JsonSettings.Options);
            return data;
        }
    }
}
