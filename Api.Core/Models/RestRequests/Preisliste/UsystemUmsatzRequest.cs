namespace Api.Core.Models.RestRequests.Preisliste;

/// <summary>
/// Asks for a customer's sales of one system in a year.
/// </summary>
public class UsystemUmsatzRequest
{
    public int Kdnr { get; set; }
    public string Usystem { get; set; } = "";
    public int Jahr { get; set; }
}
