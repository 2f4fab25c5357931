namespace Api.Core.Models.RestRequests.BestellungShop;

/// <summary>
/// Asks to submit a stored order again.
/// </summary>
public class ReCreateOrderRequest
{
    public int OrderId { get; set; }
}
