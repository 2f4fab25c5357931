namespace Api.Core.Models.RestResponse.Preisliste;

/// <summary>
/// A customer's sales of one requested system.
/// </summary>
public class UsystemUmsatzResponseDetail
{
    public string Usystem { get; set; } = "";
    public decimal Umsatz { get; set; }
}
