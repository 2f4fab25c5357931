namespace Api.Core.Models.Modifikator.Dto.Varianten;

/// <summary>
/// A notch of a variant.
/// </summary>
public class VariantKerbeDto
{
    public int Id { get; set; }
    public int VarianteId { get; set; }
    public decimal Tiefe { get; set; }
}
