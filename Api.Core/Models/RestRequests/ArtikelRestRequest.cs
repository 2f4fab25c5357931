namespace Api.Core.Models.RestRequests;

/// <summary>
/// Asks for one article by its number.
/// </summary>
public class ArtikelRestRequest
{
    public string Artikelnummer { get; set; }
}
