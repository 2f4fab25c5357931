namespace Api.Core.Models.Modifikator.Dto.Varianten;

/// <summary>
/// A disc of a variant.
/// </summary>
public class VariantScheibeDto
{
    public int Id { get; set; }
    public int VarianteId { get; set; }
    public decimal Breite { get; set; }
}
