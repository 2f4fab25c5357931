namespace Api.Core.Models.Modifikator.Dto.Artikel;

/// <summary>
/// A setting of a modifier article, with the stones in it.
/// </summary>
public class ArtikelFassungDto
{
    public int Id { get; set; }
    public int ArtikelId { get; set; }
    public string? Bezeichnung { get; set; }
    public List<ArtikelSteinDto> Steine { get; set; } = [];
}
