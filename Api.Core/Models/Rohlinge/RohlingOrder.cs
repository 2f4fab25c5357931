namespace Api.Core.Models.Rohlinge;

/// <summary>
/// A blank order: its number and the ordering customer.
/// </summary>
public class RohlingOrder
{
    public int Id { get; set; }
    public int Kdnr { get; set; }
}
