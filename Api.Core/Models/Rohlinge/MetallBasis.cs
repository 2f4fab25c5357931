namespace Api.Core.Models.Rohlinge;

/// <summary>
/// The metal basis of the blank prices.
/// </summary>
public class MetallBasis
{
    public decimal Goldpreis { get; set; }
}
