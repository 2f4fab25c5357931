using Api.Core.Models.Modifikator.Dto;

namespace Api.Core.Models.Modifikator.Dto.Artikel;

/// <summary>
/// A modifier article; loaded in full it carries its discs, settings, notches, files and render files.
/// </summary>
public class ArtikelDto
{
    public int Id { get; set; }
    public string? Artikelnummer { get; set; }
    public bool Aktiv { get; set; }
    public List<ArtikelScheibeDto> Scheiben { get; set; } = [];
    public List<ArtikelFassungDto> Fassungen { get; set; } = [];
    public List<ArtikelKerbeDto> Kerben { get; set; } = [];
    public List<FileDto> Files { get; set; } = [];
    public List<ArtikelRenderFileModelDto> RenderFiles { get; set; } = [];
}
