namespace Api.Core.Models.Stammdaten;

/// <summary>
/// A metal colour.
/// </summary>
public class MetallFarbe
{
    public int Farbnr { get; set; }
    public string Bezeichnung { get; set; } = "";
}
