namespace Api.Core.Models.RestRequests.Portal;

/// <summary>
/// Asks for a customer's system sales of a year.
/// </summary>
public class UsystemUmsatzRestRequest
{
    public int Kdnr { get; set; }
    public int Jahr { get; set; }
}
