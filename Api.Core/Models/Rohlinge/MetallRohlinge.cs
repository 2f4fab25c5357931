namespace Api.Core.Models.Rohlinge;

/// <summary>
/// A metal of the blanks and its price.
/// </summary>
public class MetallRohlinge
{
    public int Id { get; set; }
    public string Name { get; set; } = "";
    public decimal Preis { get; set; }
}
