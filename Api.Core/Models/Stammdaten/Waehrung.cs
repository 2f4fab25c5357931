namespace Api.Core.Models.Stammdaten;

/// <summary>
/// A currency.
/// </summary>
public class Waehrung
{
    public int Waenr { get; set; }
    public string Bezeichnung { get; set; } = "";
}
