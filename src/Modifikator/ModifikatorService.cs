using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Api.Core.Models.Modifikator.Dto;
using Api.Core.Models.Modifikator.Dto.Artikel;
using Api.Core.Models.Modifikator.Dto.Varianten;
using Api.Core.Models.Modifikator.RestRequests;
using Api.Core.Models.Modifikator.RestResponse;
using Api.Gt.Client.Settings;
using Microsoft.Extensions.Logging;

namespace Api.Gt.Client.Services.Modifikator;

/// <summary>
/// Service zum Laden, Anlegen und Bearbeiten von Artikeldaten vom Modifikator
/// </summary>
public class ModifikatorService : IModifikatorService
{
    private readonly ILogger<ModifikatorService> _logger;

    private readonly HttpClient _client;

    /// <summary>
    /// The HttpClient comes from outside and this class never disposes it. All relative paths below
    /// resolve against its BaseAddress.
    /// </summary>
    public ModifikatorService(ILogger<ModifikatorService> logger, HttpClient client)
    {
        _logger = logger;
        _client = client;
        _logger.LogTrace("ModifikatorService created.");
    }

    #region "Artikel"
    /// <summary>
    /// Funktion zum Laden der Artikeldaten
    /// </summary>
    /// <param name="id">Die Id des Artikels die geladen werden soll</param>
    /// <returns>Die "Kompletten" Daten des Artikels</returns>
    public async Task<ArtikelDto> LoadArtikelAsync(int id)
    {
        // GetFromJsonAsync throws HttpRequestException on a non-success status and reads with the
        // web defaults of System.Text.Json, not with JsonSettings.Options. An id of 42 requests
        // "/api/v1/modifikator/artikel/42".
        var artikel = await _client.GetFromJsonAsync<ArtikelDto>("/api/v1/modifikator/artikel/" + id);
        // The ! does not check anything; a JSON null from the server reaches the caller as null.
        return artikel!;
    }

    /// <summary>
    /// Funktion zum Laden der Artikeldaten
    /// </summary>
    /// <param name="id">Die Id des Artikels die geladen werden soll</param>
    /// <returns>Die "Kompletten" Daten des Artikels</returns>
    public async Task<ArtikelDto> LoadArtikelSimpleAsync(int id)
    {
        var artikel = await _client.GetFromJsonAsync<ArtikelDto>("/api/v1/modifikator/artikel/simple/" + id);
        return artikel!;
    }

    /// <summary>
    /// Funktion zum Laden der Artikeldaten für eine Preisliste, diese sind nicht "Komplett" sondern enthalten nur die
    /// Daten die für eine Preisliste benötigt werden.
    /// </summary>
    /// <param name="id">Die Id des Artikels die geladen werden soll</param>
    /// <returns>Die (limitierten) Daten des Artikels</returns>
    public async Task<ArtikelDto> LoadArtikelForPreislisteAsync(int id)
    {
        var artikel = await _client.GetFromJsonAsync<ArtikelDto>("/api/v1/modifikator/artikel/preisliste/" + id);
        return artikel!;
    }

    public async Task<ArtikelDto> LoadArtikelFromArtnrAsync(string artikelnummer)
    {
        var request = new LoadArtikelFromArtnrRequest()
        {
            Artikelnummer = artikelnummer,
        };
        // Serialize is called without options, so properties are written with their C# names,
        // while the response is read with JsonSettings.Options. The request and response casing
        // rules therefore need not match.
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");
        var response = await _client.PostAsync($"/api/v1/modifikator/artikel", jsonContent);
        // This throws HttpRequestException on a non-success status before anything is read, so an
        // unknown article number surfaces as an exception, not as null.
        response.EnsureSuccessStatusCode();
        var s = await response.Content.ReadAsStreamAsync();
        // A JSON body of null gives null here, and the ! below only silences the compiler warning.
        // Callers can still receive null.
        var data = await JsonSerializer.DeserializeAsync<ArtikelDto>(s, JsonSettings.Options);
        return data!;
    }

    public async Task<ArtikelDto> LoadArtikelFromArtnrSimpleAsync(string artikelnummer)
    {
        var request = new LoadArtikelFromArtnrRequest()
        {
            Artikelnummer = artikelnummer,
        };
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");
        var response = await _client.PostAsync($"/api/v1/modifikator/artikel/simple", jsonContent);
        response.EnsureSuccessStatusCode();
        var s = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<ArtikelDto>(s, JsonSettings.Options);
        return data!;
    }

    /// <summary>
    /// Funktion um einen Artikel von einer Fileid anhand des JSON-Inhaltes anzulegen.
    /// </summary>
    /// <param name="fileId">Die Ids des zu ladenden Files</param>
    /// <returns>Einen Artikel mit den Daten aus dem JSON-File.</returns>
    public async Task<ArtikelDto> LoadArtikelFromFileIdAsync(int fileId)
    {
        var artikel = await _client.GetFromJsonAsync<ArtikelDto>("/api/v1/modifikator/artikel/fromfile/" + fileId);
        return artikel!;
    }


    /// <summary>
    /// Funktion zum Laden aller Artikel um diese z.B. zu listen
    /// </summary>
    /// <returns>Eine Liste mit allen gespeicherten Artikel</returns>
    public async Task<List<ModifizierbareArtikelResponse>> ListArtikelAsync()
    {
        var artikel = await _client.GetFromJsonAsync<List<ModifizierbareArtikelResponse>>($"/api/v1/modifikator/artikel/list");
        return artikel!;
    }

    /// <summary>
    /// Funktion zum Laden aller Artikel um diese z.B. zu listen
    /// </summary>
    /// <returns>Eine Liste mit allen gespeicherten Artikel</returns>
    public async Task<List<ModifizierbareArtikelResponse>> ListArtikelActiveAsync()
    {
        var artikel = await _client.GetFromJsonAsync<List<ModifizierbareArtikelResponse>>($"/api/v1/modifikator/artikel/list/active");
        return artikel!;
    }

    /// <summary>
    /// Funktion zum prüfen ob ein Artikel bereits vorhanden ist.
    /// </summary>
    /// <param name="artikelnummer">Die zu prüfende Artikelnummer</param>
    /// <returns>true oder false je nachdem ob der Artikel vorhanden ist oder nicht.</returns>
    public async Task<bool> CheckIfArtikelExistsAsync(string artikelnummer)
    {
        var request = new CheckArtikelRequest()
        {
            Artikelnummer = artikelnummer,
        };
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");

        var response = await _client.PostAsync($"/api/v1/modifikator/artikel/check", jsonContent);

        // Any non-success status maps to false, so "not found" and a server error look the same to
        // the caller. Network failures are not caught here and still throw.
        return response.IsSuccessStatusCode;
    }

    /// <summary>
    /// Funktion zum anlegen neuer Artikel
    /// </summary>
    /// <param name="request">Die Daten als Request-Objekt von denen ein Artikel erstellt werden soll.</param>
    /// <returns>Die Daten als Response-Objekt von denen der Artikel erstellt wurde.</returns>
    public async Task<CreateConfiArtikelRequest> CreateConfiArtikelAsync(CreateConfiArtikelRequest request)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");

        var response = await _client.PostAsync($"/api/v1/modifikator/artikel/create", jsonContent);

        // The status code is not checked before reading, so an error body is deserialized as a
        // CreateConfiArtikelRequest as far as its shape allows. A body that is not JSON throws
        // JsonException. The same read-without-status pattern applies to every add, save, create
        // and import call below.
        var s = await response.Content.ReadAsStreamAsync();
        // The request type doubles as the response type, so the server is expected to echo the
        // created data in the same shape.
        var data = await JsonSerializer.DeserializeAsync<CreateConfiArtikelRequest>(s, JsonSettings.Options);
        return data!;
    }

    /// <summary>
    /// Speichern von Änderungen an einem Artikel 
    /// </summary>
    /// <param name="artikel">Artikel mit den zu Ändernden Werten</param>
    /// <returns>Gibt true oder false zurück, je nach dem ob das Speicher erfolgreich war</returns>
    public async Task<bool> SaveArtikelAsync(ArtikelDto artikel)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(artikel), Encoding.UTF8, "application/json");
        // Only the status is reported; the saved article is not read back, so server-side changes
        // such as new ids are not visible to the caller.
        var response = await _client.PostAsync($"/api/v1/modifikator/artikel/save", jsonContent);
        return response.IsSuccessStatusCode;
    }

    /// <summary>
    /// Funktion zum löschen eines Artikels mit all seinen "Unterdaten"
    /// </summary>
    /// <param name="id">Die Id des zu löschenden Artikels</param>
    /// <returns>true oder false je nachdem ob das Löschen erfolgreich war oder nicht</returns>
    public async Task<bool> DeleteArtikelAsync(int id)
    {
        // Deleting the article removes its dependent data on the server. Only the status reaches
        // the caller.
        var response = await _client.DeleteAsync($"/api/v1/modifikator/artikel/delete/" + id);
        return response.IsSuccessStatusCode;
    }
    #endregion

    #region "Variante"
    /// <summary>
    /// Funktion zum Laden der Artikeldaten
    /// </summary>
    /// <param name="id">Die Id des Artikels die geladen werden soll</param>
    /// <returns>Die "Kompletten" Daten des Artikels</returns>
    public async Task<VarianteDto> LoadVarianteAsync(int id)
    {
        var variante = await _client.GetFromJsonAsync<VarianteDto>("/api/v1/modifikator/varianten/" + id);
        return variante!;
    }

    /// <summary>
    /// Funktion zum prüfen ob eine Datei bereits in einer (oder mehreren) Variante(n) verwendet wird.
    /// </summary>
    /// <param name="fileid">Die Id der zu prüfenden Datei</param>
    /// <returns>true wenn die Datei bereits in Verwendung ist oder false wenn noch nicht.</returns>
    public async Task<bool> IsFileInUseAsync(int fileid)
    {
        // GetFromJsonAsync<bool> needs a bare true or false body. A null or other body throws
        // JsonException, and a non-success status throws HttpRequestException instead of returning
        // false.
        var isInUse = await _client.GetFromJsonAsync<bool>("/api/v1/modifikator/varianten/renderfiles/" + fileid);
        return isInUse;
    }

    /// <summary>
    /// Funktion zum erstellen einer neuen Variante
    /// </summary>
    /// <param name="variante">Die Daten der zu erstellenden Variante</param>
    /// <returns>Gibt die erstellte Variante zurück</returns>
    public async Task<VarianteDto> CreateVarianteAsync(VarianteDto variante)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(variante), Encoding.UTF8, "application/json");
        var response = await _client.PostAsync("/api/v1/modifikator/varianten", jsonContent);
        var s = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<VarianteDto>(s, JsonSettings.Options);
        return data!;
    }

    /// <summary>
    /// Funktion zum speichern von Änderungen an einer Variante
    /// </summary>
    /// <param name="variante">Die Variante die geändert wurde</param>
    /// <returns>true oder false je nachdem ob das Speichern erfolgreich war oder nicht.</returns>
    public async Task<bool> UpdateVarianteAsync(VarianteDto variante)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(variante), Encoding.UTF8, "application/json");
        // Updates use PUT while creating a variant uses POST on the collection path, so the verb
        // decides which server operation runs.
        var response = await _client.PutAsync("/api/v1/modifikator/varianten/save", jsonContent);
        return response.IsSuccessStatusCode;
    }

    /// <summary>
    /// Funktion zum Löschen einer (bestehenden) Variante
    /// </summary>
    /// <param name="variantid">Die Id der zu löschenden Variante</param>
    public async Task<bool> DeleteVarianteAsync(int variantid)
    {
        // The id is appended directly to the collection path, so DELETE
        // "/api/v1/modifikator/varianten/7" removes variant 7.
        var response = await _client.DeleteAsync($"/api/v1/modifikator/varianten/" + variantid);
        return response.IsSuccessStatusCode;
    }
    #endregion

    #region "Import"
    /// <summary>
    /// Funktion zum Importieren eines Artikels aus bereits gesendeten Daten.
    /// </summary>
    /// <param name="request">Die zu importierenden Daten</param>
    /// <returns>Ein komplettes Artikel-Objekt mit den importierten Daten</returns>
    public async Task<ArtikelDto> ImportArtikelAsync(ImportArtikelDataRequest request)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");
        // The import goes through POST and returns the full article as built by the server from
        // the sent data.
        var response = await _client.PostAsync("/api/v1/modifikator/artikel/import", jsonContent);
        var s = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<ArtikelDto>(s, JsonSettings.Options);
        return data!;
    }
    #endregion

    #region "Oberflächen"
    /// <summary>
    /// Funktion zum laden der eingestellten Oberflächenkonfiguration
    /// </summary>
    /// <returns>die Konfiguration</returns>
    public async Task<List<OberflaechenConfigDto>> LoadOberflaechenConfigsAsync()
    {
        var cfg = await _client.GetFromJsonAsync<List<OberflaechenConfigDto>>($"/api/v1/modifikator/oberflaechenconfig");
        return cfg!;
    }

    /// <summary>
    /// Funktion zum Suchen einer spezifischen oberflächenconfig
    /// </summary>
    /// <param name="id">Die zu ladende Id</param>
    public async Task<OberflaechenConfigDto> LoadOberflaechenConfigByIdAsync(int id)
    {
        var cfg = await _client.GetFromJsonAsync<OberflaechenConfigDto>($"/api/v1/modifikator/oberflaechenconfig/{id}");
        return cfg!;
    }

    /// <summary>
    /// Funktion zum speichern der Oberflächenkonfiguration
    /// </summary>
    /// <param name="cfg">Die zu speichernden Einstellungen</param>
    public async Task<OberflaechenConfigDto> SaveOberflaechenConfig(OberflaechenConfigDto cfg)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(cfg), Encoding.UTF8, "application/json");

        // The same path serves both reading the list (GET) and saving one entry (POST); only the
        // verb separates them.
        var response = await _client.PostAsync("/api/v1/modifikator/oberflaechenconfig", jsonContent);
        var s = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<OberflaechenConfigDto>(s, JsonSettings.Options);
        return data!;
    }
    #endregion

    #region "Scheibe"
    /// <summary>
    /// Funktion zum hinzufügen einer Scheibe in einen Artikel
    /// </summary>
    /// <returns>Die hinzugefügte Scheibe</returns>
    public async Task<ArtikelScheibeDto> AddScheibeToArtikelAsync(ArtikelScheibeDto request)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");
        var response = await _client.PostAsync($"/api/v1/modifikator/artikel/scheiben/add", jsonContent);
        var s = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<ArtikelScheibeDto>(s, JsonSettings.Options);
        return data!;
    }

    /// <summary>
    /// Funktion zum Löschen einer Scheibe
    /// </summary>
    public async Task<bool> DeleteArtikelScheibeAsync(int id)
    {
        // The disc is deleted by its own id alone. The article it belongs to is not part of the
        // route.
        var response = await _client.DeleteAsync($"/api/v1/modifikator/artikel/scheiben/delete/" + id);
        return response.IsSuccessStatusCode;
    }

    /// <summary>
    /// Funktion zum Speichern einer Scheibe eines Artikels
    /// </summary>
    public async Task<ArtikelScheibeDto> SaveArtikelScheibeAsync(ArtikelScheibeDto request)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");
        var response = await _client.PutAsync($"/api/v1/modifikator/artikel/scheiben/save", jsonContent);
        var s = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<ArtikelScheibeDto>(s, JsonSettings.Options);
        return data!;
    }

    /// <summary>
    /// Funktion zum hinzufügen einer Scheibe in eine Variante
    /// </summary>
    /// <returns>Die hinzugefügte Scheibe</returns>
    public async Task<VariantScheibeDto> AddScheibeToVarianteAsync(VariantScheibeDto request)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");
        var response = await _client.PostAsync($"/api/v1/modifikator/variante/scheiben/add", jsonContent);
        var s = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<VariantScheibeDto>(s, JsonSettings.Options);
        return data!;
    }

    /// <summary>
    /// Funktion zum Speichern einer Scheibe einer Variante
    /// </summary>
    public async Task<VariantScheibeDto> SaveVariantScheibeAsync(VariantScheibeDto request)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");
        var response = await _client.PutAsync($"/api/v1/modifikator/variante/scheiben/save", jsonContent);
        var s = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<VariantScheibeDto>(s, JsonSettings.Options);
        return data!;
    }

    /// <summary>
    /// Funktion zum Löschen einer Scheibe
    /// </summary>
    public async Task<bool> DeleteVariantScheibeAsync(int id)
    {
        var response = await _client.DeleteAsync($"/api/v1/modifikator/variante/scheiben/delete/" + id);
        return response.IsSuccessStatusCode;
    }
    #endregion

    #region "Fassungen"
    /// <summary>
    /// Funktion zum hinzufügen einer Fassung in einen Artikel
    /// </summary>
    public async Task<ArtikelFassungDto> AddFassungToArtikelAsync(ArtikelFassungDto request)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");
        var response = await _client.PostAsync($"/api/v1/modifikator/artikel/fassungen/add", jsonContent);
        var s = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<ArtikelFassungDto>(s, JsonSettings.Options);
        return data!;
    }
    /// <summary>
    /// Funktion zum Löschen einer Fassung von einem Artikel
    /// </summary>
    public async Task<bool> DeleteArtikelFassungAsync(int id)
    {
        // The setting is deleted by its own id. The stones in it are handled by the server.
        var response = await _client.DeleteAsync($"/api/v1/modifikator/artikel/fassungen/delete/" + id);
        return response.IsSuccessStatusCode;
    }
    /// <summary>
    /// Funktion zum Speichern einer Fassung eines Artikels
    /// </summary>
    public async Task<ArtikelFassungDto> SaveArtikelFassungAsync(ArtikelFassungDto request)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");
        var response = await _client.PutAsync($"/api/v1/modifikator/artikel/fassungen/save", jsonContent);
        var s = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<ArtikelFassungDto>(s, JsonSettings.Options);
        return data!;
    }

    /// <summary>
    /// Funktion zum Hinzufügen eines Steins in einer Fassung eines Artikels
    /// </summary>
    public async Task<ArtikelSteinDto> AddSteinToFassungAsync(ArtikelSteinDto request)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");
        var response = await _client.PostAsync($"/api/v1/modifikator/artikel/fassungen/stein/add", jsonContent);
        var s = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<ArtikelSteinDto>(s, JsonSettings.Options);
        return data!;
    }

    /// <summary>
    /// Funktion zum Speichern einer Steinfarbe einer Steingröße einer Fassung bei einem Artikel.
    /// </summary>
    public async Task<ArtikelSteinDto> SaveArtikelSteinAsync(ArtikelSteinDto request)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");
        var response = await _client.PutAsync($"/api/v1/modifikator/artikel/fassungen/stein/save", jsonContent);
        var s = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<ArtikelSteinDto>(s, JsonSettings.Options);
        return data!;
    }

    /// <summary>
    /// Funktion zum Löschen einer Steingröße innerhalb einer Fassung bei einem Artikel.
    /// </summary>
    public async Task<bool> DeleteArtikelSteinAsync(int id)
    {
        var response = await _client.DeleteAsync($"/api/v1/modifikator/artikel/fassungen/stein/delete/" + id);
        return response.IsSuccessStatusCode;
    }

    /// <summary>
    /// Funktion zum hinzufügen einer Fassung in eine Variante
    /// </summary>
    public async Task<VariantFassungDto> AddFassungToVarianteAsync(VariantFassungDto request)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");
        var response = await _client.PostAsync($"/api/v1/modifikator/variante/fassungen/add", jsonContent);
        var s = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<VariantFassungDto>(s, JsonSettings.Options);
        return data!;
    }
    /// <summary>
    /// Funktion zum Löschen einer Fassung von einer Variante
    /// </summary>
    public async Task<bool> DeleteVariantFassungAsync(int id)
    {
        var response = await _client.DeleteAsync($"/api/v1/modifikator/variante/fassungen/delete/" + id);
        return response.IsSuccessStatusCode;
    }
    /// <summary>
    /// Funktion zum Speichern einer Fassung einer Variante
    /// </summary>
    public async Task<VariantFassungDto> SaveVariantFassungAsync(VariantFassungDto request)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");
        var response = await _client.PutAsync($"/api/v1/modifikator/variante/fassungen/save", jsonContent);
        var s = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<VariantFassungDto>(s, JsonSettings.Options);
        return data!;
    }

    /// <summary>
    /// Funktion zum Hinzufügen eines Steins in einer Fassung einer Variante
    /// </summary>
    public async Task<VariantSteinDto> AddSteinToVariantFassungAsync(VariantSteinDto request)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");
        var response = await _client.PostAsync($"/api/v1/modifikator/variante/fassungen/stein/add", jsonContent);
        var s = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<VariantSteinDto>(s, JsonSettings.Options);
        return data!;
    }

    /// <summary>
    /// Funktion zum Speichern einer Steinfarbe einer Steingröße einer Fassung bei einer Variante.
    /// </summary>
    public async Task<VariantSteinDto> SaveVariantSteinAsync(VariantSteinDto request)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");
        var response = await _client.PutAsync($"/api/v1/modifikator/variante/fassungen/stein/save", jsonContent);
        var s = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<VariantSteinDto>(s, JsonSettings.Options);
        return data!;
    }

    /// <summary>
    /// Funktion zum Löschen einer Steingröße innerhalb einer Fassung bei einer Variante.
    /// </summary>
    public async Task<bool> DeleteVariantSteinAsync(int id)
    {
        var response = await _client.DeleteAsync($"/api/v1/modifikator/variante/fassungen/stein/delete/" + id);
        return response.IsSuccessStatusCode;
    }
    #endregion

    #region "Kerben"
    /// <summary>
    /// Funktion zum hinzufügen einer Kerbe in einen Artikel
    /// </summary>
    public async Task<ArtikelKerbeDto> AddKerbeToArtikelAsync(ArtikelKerbeDto request)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");
        var response = await _client.PostAsync($"/api/v1/modifikator/artikel/kerben/add", jsonContent);
        var s = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<ArtikelKerbeDto>(s, JsonSettings.Options);
        return data!;
    }
    /// <summary>
    /// Funktion zum Speichern einer Kerbe in einem Artikel
    /// </summary>
    public async Task<ArtikelKerbeDto> SaveArtikelKerbeAsync(ArtikelKerbeDto request)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");
        var response = await _client.PutAsync($"/api/v1/modifikator/artikel/kerben/save", jsonContent);
        var s = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<ArtikelKerbeDto>(s, JsonSettings.Options);
        return data!;
    }
    /// <summary>
    /// Funktion zum Löschen einer Kerbe von einem Artikel
    /// </summary>
    public async Task<bool> DeleteArtikelKerbeAsync(int id)
    {
        var response = await _client.DeleteAsync($"/api/v1/modifikator/artikel/kerben/delete/" + id);
        return response.IsSuccessStatusCode;
    }
    /// <summary>
    /// Funktion zum hinzufügen einer Kerbe in eine Variante
    /// </summary>
    public async Task<VariantKerbeDto> AddKerbeToVarianteAsync(VariantKerbeDto request)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");
        var response = await _client.PostAsync($"/api/v1/modifikator/variante/kerben/add", jsonContent);
        var s = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<VariantKerbeDto>(s, JsonSettings.Options);
        return data!;
    }
    /// <summary>
    /// Funktion zum Speichern einer Kerbe einer Variante
    /// </summary>
    public async Task<VariantKerbeDto> SaveVariantKerbeAsync(VariantKerbeDto request)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");
        var response = await _client.PutAsync($"/api/v1/modifikator/variante/kerben/save", jsonContent);
        var s = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<VariantKerbeDto>(s, JsonSettings.Options);
        return data!;
    }
    /// <summary>
    /// Funktion zum Löschen einer Kerbe
    /// </summary>
    public async Task<bool> DeleteVariantKerbeAsync(int id)
    {
        var response = await _client.DeleteAsync($"/api/v1/modifikator/variante/kerben/delete/" + id);
        return response.IsSuccessStatusCode;
    }
    #endregion

    #region "FileId"
    /// <summary>
    /// Funktion zum löschen einer Datei
    /// </summary>
    /// <param name="fileId">Die Id der zu löschenden Datei</param>
    /// <returns>true oder false je nachdem ob die Datei gelöscht wurde oder nicht</returns>
    public async Task<bool> DeleteFileAsync(int fileId)
    {
        // Only the status is reported. Whether a file still in use may be deleted is decided by
        // the server, and IsFileInUseAsync can be asked beforehand.
        var response = await _client.DeleteAsync($"/api/v1/modifikator/files/delete/" + fileId);
        return response.IsSuccessStatusCode;
    }
    /// <summary>
    /// Funktion zum hinzufügen einer ArtikelFile
    /// </summary>
    public async Task<FileDto> AddFileToArtikelAsync(FileDto file, int artikelId)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(file), Encoding.UTF8, "application/json");
        // The article id travels in the path and the file data in the body. For artikelId 12 the
        // request goes to "/api/v1/modifikator/files/add/12".
        var response = await _client.PostAsync($"/api/v1/modifikator/files/add/" + artikelId, jsonContent);
        var s = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<FileDto>(s, JsonSettings.Options);
        return data!;
    }
    /// <summary>
    /// Funktion zum hinzufügen eines VariantFiles
    /// </summary>
    public async Task<FileDto> AddFileToVarianteAsync(FileDto file, int variantid)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(file), Encoding.UTF8, "application/json");
        // Variant files use the "variant" segment, not "variante" as the disc, setting and notch
        // routes do, so the paths cannot be derived from one another.
        var response = await _client.PostAsync($"/api/v1/modifikator/variant/files/add/" + variantid, jsonContent);
        var s = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<FileDto>(s, JsonSettings.Options);
        return data!;
    }

    /// <summary>
    /// Funktion zum löschen eines VariantFiles.
    /// </summary>
    public async Task<bool> DeleteVariantFileAsync(int fileid)
    {
        // This removes the file only from variant use under the "variant/files" route.
        // DeleteFileAsync targets a different route.
        var response = await _client.DeleteAsync($"/api/v1/modifikator/variant/files/delete/" + fileid);
        return response.IsSuccessStatusCode;
    }
    #endregion

    #region "RenderFileModel"
    /// <summary>
    /// Links a render file to an article. The article id is taken from the path, not from the body.
    /// </summary>
    public async Task<ArtikelRenderFileModelDto> AddRenderFileToArtikelAsync(ArtikelRenderFileModelDto file, int artikelid)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(file), Encoding.UTF8, "application/json");
        // For artikelid 3 the request goes to "/api/v1/modifikator/artikel/renderfiles/add/3".
        var response = await _client.PostAsync($"/api/v1/modifikator/artikel/renderfiles/add/" + artikelid, jsonContent);
        var s = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<ArtikelRenderFileModelDto>(s, JsonSettings.Options);
        return data!;        
    }

    /// <summary>
    /// Both ids are needed because the route names the file and the article together. For fileid 5
    /// and artikelid 9 the path is ".../renderfiles/delete/5/9".
    /// </summary>
    public async Task<bool> DeleteRenderFileAsync(int fileid, int artikelid)
    {
        var response = await _client.DeleteAsync($"/api/v1/modifikator/artikel/renderfiles/delete/{fileid}/{artikelid}");
        return response.IsSuccessStatusCode;
    }
#endregion

    #region "Facon Profile"

    /// <summary>
    /// Profile groups live under "/api/v1/groupedprofiles" and not under the modifikator prefix
    /// like the other calls.
    /// </summary>
    public async Task<List<ProfileGroupDto>> LoadProfileGroupsAsync()
    {
        var group = await _client.GetFromJsonAsync<List<ProfileGroupDto>>($"/api/v1/groupedprofiles/groups");
        return group!;
    }

    /// <summary>
    /// Creates a profile group and returns it as the server stores it, for example with its new id.
    /// </summary>
    public async Task<ProfileGroupDto> CreateProfileGroupAsync(ProfileGroupDto dto)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(dto), Encoding.UTF8, "application/json");
        var response = await _client.PostAsync($"/api/v1/groupedprofiles/groups/create", jsonContent);
        var s = await response.Content.ReadAsStreamAsync();
        var group = await JsonSerializer.DeserializeAsync<ProfileGroupDto>(s, JsonSettings.Options);
        return group!;
    }

    public async Task<bool> DeleteProfileGroupAsync(int id)
    {
        var response = await _client.DeleteAsync($"/api/v1/groupedprofiles/groups/delete/{id}");
        return response.IsSuccessStatusCode;
    }

    /// <summary>
    /// Loads the entries of the profile group with the given id. A non-success status throws.
    /// </summary>
    public async Task<List<ProfileGroupItemDto>> LoadProfileGroupItemsAsync(int id)
    {
        var groupItem = await _client.GetFromJsonAsync<List<ProfileGroupItemDto>>($"/api/v1/groupedprofiles/groupitems/{id}");
        return groupItem!;
    }

    /// <summary>
    /// One POST route serves saving a group entry, whether it is new or existing.
    /// </summary>
    public async Task<ProfileGroupItemDto> SaveProfileGroupItemAsync(ProfileGroupItemDto dto)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(dto), Encoding.UTF8, "application/json");
        var response = await _client.PostAsync($"/api/v1/groupedprofiles/groupitem/save", jsonContent);
        var s = await response.Content.ReadAsStreamAsync();
        var group = await JsonSerializer.DeserializeAsync<ProfileGroupItemDto>(s, JsonSettings.Options);
        return group!;
    }

    public async Task<bool> DeleteProfileGroupItemAsync(int id)
    {
        var response = await _client.DeleteAsync($"/api/v1/groupedprofiles/groupitem/delete/{id}");
        return response.IsSuccessStatusCode;
    }

    /// <summary>
    /// Asks whether a profile group with the given name already exists. The answer is taken from
    /// the body, not the status, so the server has to send a bare true or false. Any other body
    /// throws JsonException, even on an error status.
    /// </summary>
    public async Task<bool> ExistProfileGroupAsync(SimpleStringRequest request)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");
        var response = await _client.PostAsync($"/api/v1/groupedprofiles/groups/exist", jsonContent);
        var s = await response.Content.ReadAsStreamAsync();
        var exists = await JsonSerializer.DeserializeAsync<bool>(s, JsonSettings.Options);
        return exists;
    }
#endregion

    #region "Fassung - Preise"
    /// <summary>
    /// Loads all making-charge prices for variants. A non-success status throws
    /// HttpRequestException.
    /// </summary>
    public async Task<List<VariantFaconDto>> LoadFaconPreiseAsync()
    {
        var fasson = await _client.GetFromJsonAsync<List<VariantFaconDto>>($"/api/v1/modifikator/facon");
        return fasson!;
    }
    /// <summary>
    /// Saving posts to the same path used for loading the list.
    /// </summary>
    public async Task<VariantFaconDto> SaveFaconPreisAsync(VariantFaconDto facon)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(facon), Encoding.UTF8, "application/json");
        var response = await _client.PostAsync($"/api/v1/modifikator/facon", jsonContent);
        var s = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<VariantFaconDto>(s, JsonSettings.Options);
        return data!;
    }
    /// <summary>
    /// Returns only whether the server accepted the delete.
    /// </summary>
    public async Task<bool> DeleteFaconPreisAsync(int id)
    {
        // The id goes in its own segment after "facon". For id 4 the request path is
        // "/api/v1/modifikator/facon/4".
        var response = await _client.DeleteAsync($"/api/v1/modifikator/facon/{id}");
        return response.IsSuccessStatusCode;
    }

    #endregion
}
