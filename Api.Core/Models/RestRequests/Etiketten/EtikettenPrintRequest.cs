namespace Api.Core.Models.RestRequests.Etiketten;

/// <summary>
/// Labels to print: how many of one article.
/// </summary>
public class EtikettenPrintRequest
{
    public string Artikelnummer { get; set; } = "";
    public int Anzahl { get; set; }
}
