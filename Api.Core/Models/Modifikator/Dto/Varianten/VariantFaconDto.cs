namespace Api.Core.Models.Modifikator.Dto.Varianten;

/// <summary>
/// A making-charge price for variants.
/// </summary>
public class VariantFaconDto
{
    public int Id { get; set; }
    public decimal Preis { get; set; }
}
