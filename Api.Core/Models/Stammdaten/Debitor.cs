namespace Api.Core.Models.Stammdaten;

/// <summary>
/// A debtor (customer) with its country and sales representative.
/// </summary>
public class Debitor
{
    public int Kdnr { get; set; }
    public string Name { get; set; } = "";
    public int Landnr { get; set; }
    public int Vernr { get; set; }
}
