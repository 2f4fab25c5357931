namespace Api.Core.Models.Modifikator.RestResponse;

/// <summary>
/// A modifier article in a list.
/// </summary>
public class ModifizierbareArtikelResponse
{
    public int Id { get; set; }
    public string? Artikelnummer { get; set; }
}
