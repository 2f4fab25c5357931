namespace Api.Core.Models.Stammdaten;

/// <summary>
/// A fineness grade of precious metal.
/// </summary>
public class Feingehalt
{
    public int Id { get; set; }
    public string Bezeichnung { get; set; } = "";
}
