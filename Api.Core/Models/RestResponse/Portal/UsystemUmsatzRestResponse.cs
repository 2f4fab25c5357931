namespace Api.Core.Models.RestResponse.Portal;

/// <summary>
/// A customer's sales of one system.
/// </summary>
public class UsystemUmsatzRestResponse
{
    public string Usystem { get; set; } = "";
    public decimal Umsatz { get; set; }
}
