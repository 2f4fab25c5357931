namespace Api.Core.Models.Modifikator.Dto.Varianten;

/// <summary>
/// A setting of a variant, with the stones in it.
/// </summary>
public class VariantFassungDto
{
    public int Id { get; set; }
    public int VarianteId { get; set; }
    public string? Bezeichnung { get; set; }
    public List<VariantSteinDto> Steine { get; set; } = [];
}
