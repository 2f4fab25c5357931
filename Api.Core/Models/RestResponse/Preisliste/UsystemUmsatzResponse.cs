namespace Api.Core.Models.RestResponse.Preisliste;

/// <summary>
/// A customer's sales of one system in a period.
/// </summary>
public class UsystemUmsatzResponse
{
    public string Usystem { get; set; } = "";
    public decimal Umsatz { get; set; }
}
