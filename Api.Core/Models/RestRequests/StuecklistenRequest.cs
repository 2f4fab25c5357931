namespace Api.Core.Models.RestRequests;

/// <summary>
/// Asks for the bill of materials of one article.
/// </summary>
public class StuecklistenRequest
{
    public string Artikelnummer { get; set; } = "";
}
