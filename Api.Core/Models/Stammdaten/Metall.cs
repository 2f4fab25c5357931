namespace Api.Core.Models.Stammdaten;

/// <summary>
/// A metal of the master data.
/// </summary>
public class Metall
{
    public int Id { get; set; }
    public string Bezeichnung { get; set; } = "";
}
