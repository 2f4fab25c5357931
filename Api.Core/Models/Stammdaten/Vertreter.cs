namespace Api.Core.Models.Stammdaten;

/// <summary>
/// A sales representative.
/// </summary>
public class Vertreter
{
    public int Vernr { get; set; }
    public string Name { get; set; } = "";
}
