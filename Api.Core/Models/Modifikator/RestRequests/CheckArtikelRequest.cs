namespace Api.Core.Models.Modifikator.RestRequests;

/// <summary>
/// Asks whether a modifier article with this number exists.
/// </summary>
public class CheckArtikelRequest
{
    public string Artikelnummer { get; set; }
}
