namespace Api.Core.Models.Modifikator.RestRequests;

/// <summary>
/// Asks for the modifier article with this number.
/// </summary>
public class LoadArtikelFromArtnrRequest
{
    public string Artikelnummer { get; set; }
}
