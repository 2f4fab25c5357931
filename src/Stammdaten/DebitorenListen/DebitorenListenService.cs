/*
 * Manages customer lists on the API: creating a list, adding and removing entries, deleting a
 * list, and reading lists and their entries. Creation and item insertion POST JSON bodies and
 * parse the reply with JsonSettings.Options. Reads use GetFromJsonAsync, and deletions use DELETE
 * and report success as a bool. Lists are read per customer number but deleted by list id, and
 * entries are removed by their own id.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using Api.Core.Models.RestRequests;
using Api.Core.Models.Stammdaten;
using Api.Gt.Client.Settings;

namespace Api.Gt.Client.Services.Stammdaten.DebitorenListen
{
    public class DebitorenListenService : IDebitorenListenService
    {
        private readonly ILogger<DebitorenListenService> _logger;
        private readonly HttpClient _client;


        public DebitorenListenService(ILogger<DebitorenListenService> logger, HttpClient client)
        {
            _logger = logger;
            _client = client;
            _logger.LogTrace("DebitorenListenService created.");
        }

        public async Task<KundenListe> CreateKundenListeAsync(CreateListItemRestRequest request)
        {
            var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");

            // Make the POST request
            var response = await _client.PostAsync($"/api/v1/debitorenlisten", jsonContent);
            response.EnsureSuccessStatusCode();
            // EnsureSuccessStatusCode accepts 204, so this check is reached: a 204 No Content
            // reply has no list body, and the method returns null instead of handing an empty
            // stream to the deserializer.
            if (response.StatusCode == HttpStatusCode.NoContent)
            {
                return null;
            }
            var stream = await response.Content.ReadAsStreamAsync();
            var data = await JsonSerializer.DeserializeAsync<KundenListe>(stream, JsonSettings.Options);
            return data;
        }

        public async Task<KundenListeItem> AddListItemToListAsync(KundenListeItem request)
        {
            var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");

            // Make the POST request
            var response = await _client.PostAsync($"/api/v1/debitorenlisten/additem", jsonContent);
            // Unlike CreateKundenListeAsync there is no 204 check here, so the reply is always
            // expected to carry the stored item.
            response.EnsureSuccessStatusCode();
            var stream = await response.Content.ReadAsStreamAsync();
            var data = await JsonSerializer.DeserializeAsync<KundenListeItem>(stream, JsonSettings.Options);
            return data;
        }

        public async Task<bool> DeleteListAsync(int listid)
        {
            var response = await _client.DeleteAsync($"/api/v1/debitorenlisten/{listid}");
            // Any non-success status yields false rather than an exception; only transport
            // failures still throw.
            return response.IsSuccessStatusCode;
        }

        public async Task<List<KundenListe>> GetKundenListsAsync(int kdnr)
        {
            // Here the segment is a customer number, while DeleteListAsync uses the same route
            // shape with a list id; only the HTTP verb tells them apart.
            var deb = await _client.GetFromJsonAsync<List<KundenListe>>($"/api/v1/debitorenlisten/{kdnr}");
            return deb;
        }
        
        public async Task<List<KundenListeItem>> GetKundenListItemsAsync(int listId)
        {
            var deb = await _client.GetFromJsonAsync<List<KundenListeItem>>($"/api/v1/debitorenlisten/items/{listId}");
            return deb;
        }

        public async Task<bool> RemoveItemFromListAsync(int id)
        {
            // Takes an item id under the items/ route, not a list id; returns false on any
            // non-success status.
            var response = await _client.DeleteAsync($"/api/v1/debitorenlisten/items/{id}");
            return response.IsSuccessStatusCode;
        }
    }
}
