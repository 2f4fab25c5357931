namespace Api.Core.Models.Konfigurator.v4.RestRequests;

/// <summary>
/// Asks for the stones of a customer of one stone type.
/// </summary>
public class LoadSteinRequest
{
    public int KundeId { get; set; }
    public string Typ { get; set; } = "";
}
