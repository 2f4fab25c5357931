namespace Api.Core.Models.Portal;

/// <summary>
/// A competitor of a customer.
/// </summary>
public class KundenMitbewerber
{
    public int Kdnr { get; set; }
    public string Name { get; set; } = "";
}
