namespace Api.Core.Models.Modifikator.Dto.Varianten;

/// <summary>
/// A stone size and its colour in a setting of a variant.
/// </summary>
public class VariantSteinDto
{
    public int Id { get; set; }
    public int FassungId { get; set; }
    public string? Farbe { get; set; }
}
