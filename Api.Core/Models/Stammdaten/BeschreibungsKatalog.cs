namespace Api.Core.Models.Stammdaten;

/// <summary>
/// A description catalog, by its number.
/// </summary>
public class BeschreibungsKatalog
{
    public int Bknr { get; set; }
    public string Text { get; set; } = "";
}
