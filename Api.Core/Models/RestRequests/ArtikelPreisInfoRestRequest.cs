namespace Api.Core.Models.RestRequests;

/// <summary>
/// Asks for the prices of one article on every basis.
/// </summary>
public class ArtikelPreisInfoRestRequest
{
    public string Artikelnummer { get; set; } = "";
}
