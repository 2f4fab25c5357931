namespace Api.Core.Models.RestResponse;

/// <summary>
/// The number of an article.
/// </summary>
public class ArtikelnummerResponse
{
    public string Artikelnummer { get; set; } = "";
}
