namespace Api.Core.Models.Modifikator.RestRequests;

/// <summary>
/// The data of an article to import.
/// </summary>
public class ImportArtikelDataRequest
{
    public string? Artikelnummer { get; set; }
}
