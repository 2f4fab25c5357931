namespace Api.Core.Models.Stammdaten;

/// <summary>
/// A debtor entered in a customer list.
/// </summary>
public class KundenListeItem
{
    public int Id { get; set; }
    public int ListId { get; set; }
    public int Kdnr { get; set; }
}
