using Api.Core.Models.Modifikator.Dto;

namespace Api.Core.Models.Modifikator.Dto.Varianten;

/// <summary>
/// A variant of a modifier article; loaded it carries its discs, settings, notches and files.
/// </summary>
public class VarianteDto
{
    public int Id { get; set; }
    public int ArtikelId { get; set; }
    public string? Bezeichnung { get; set; }
    public List<VariantScheibeDto> Scheiben { get; set; } = [];
    public List<VariantFassungDto> Fassungen { get; set; } = [];
    public List<VariantKerbeDto> Kerben { get; set; } = [];
    public List<FileDto> Files { get; set; } = [];
}
