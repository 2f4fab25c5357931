namespace Api.Core.Models.Modifikator.RestRequests;

/// <summary>
/// A new modifier article; the answer echoes it with its new id.
/// </summary>
public class CreateConfiArtikelRequest
{
    public int Id { get; set; }
    public string? Artikelnummer { get; set; }
}
