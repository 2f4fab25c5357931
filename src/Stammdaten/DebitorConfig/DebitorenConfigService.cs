/*
 * Client-side wrapper that loads and saves a customer's debitor configuration over HTTP against
 * the debitorenconfig API route. Both calls use relative paths, so the injected HttpClient must
 * already have a base address; the logger is used only for a creation trace.
 */
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using Api.Core.Models.Stammdaten;
using Api.Gt.Client.Settings;

namespace Api.Gt.Client.Services.Stammdaten.DebitorConfig
{
    public class DebitorenConfigService : IDebitorenConfigService
    {
        private readonly ILogger<DebitorenConfigService> _logger;
        private readonly HttpClient _client;


        public DebitorenConfigService(ILogger<DebitorenConfigService> logger, HttpClient client)
        {
            _logger = logger;
            _client = client;
            _logger.LogTrace("DebitorenConfigService created.");
        }

        public async Task<Core.Models.Stammdaten.DebitorConfig> LoadDebitorConfigAsync(int kdnr)
        {
            // GetFromJsonAsync throws HttpRequestException on a non-success status, so a missing
            // config surfaces as an exception rather than null.
            var debCfg = await _client.GetFromJsonAsync<Core.Models.Stammdaten.DebitorConfig>($"/api/v1/debitorenconfig/{kdnr}");
            return debCfg;
           
        }

        public async Task<Core.Models.Stammdaten.DebitorConfig> SaveDebitorConfigAsync(Core.Models.Stammdaten.DebitorConfig config)
        {
            // The body is serialized with default JsonSerializer options, while the reply below is
            // read with JsonSettings.Options; the customer number travels inside the config, not
            // in the URL.
            var jsonContent = new StringContent(JsonSerializer.Serialize(config), Encoding.UTF8, "application/json");

            var response = await _client.PutAsync($"/api/v1/debitorenconfig", jsonContent);
            // Throws before the body is read, so an error reply is never parsed as a
            // DebitorConfig.
            response.EnsureSuccessStatusCode();

            var stream = await response.Content.ReadAsStreamAsync();
            var data = await JsonSerializer.DeserializeAsync<Core.Models.Stammdaten.DebitorConfig>(stream, JsonSettings.Options);
            return data;
        }
    }
}
