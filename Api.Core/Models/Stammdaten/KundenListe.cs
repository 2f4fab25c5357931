namespace Api.Core.Models.Stammdaten;

/// <summary>
/// A named list of debtors of a customer.
/// </summary>
public class KundenListe
{
    public int Id { get; set; }
    public int Kdnr { get; set; }
    public string Name { get; set; } = "";
}
