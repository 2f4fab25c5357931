namespace Api.Core.Models.Stammdaten;

/// <summary>
/// A country.
/// </summary>
public class Land
{
    public int Landnr { get; set; }
    public string Bezeichnung { get; set; } = "";
}
