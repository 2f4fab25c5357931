namespace Api.Core.Models.RestRequests.Rohlinge;

/// <summary>
/// Creates the blank config of a customer.
/// </summary>
public class CreateRohlingKundeRequest
{
    public int Kdnr { get; set; }
}
