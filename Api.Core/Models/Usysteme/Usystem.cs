namespace Api.Core.Models.Usysteme;

/// <summary>
/// A price-list system, addressed by its name, of a customer and mandant.
/// </summary>
public class Usystem
{
    public int Id { get; set; }
    public string Name { get; set; } = "";
    public string Bezeichnung { get; set; } = "";
    public int Kdnr { get; set; }
    public int Mand { get; set; }
}
