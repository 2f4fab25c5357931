namespace Api.Core.Models.RestResponse;

/// <summary>
/// Answer to a submitted order: the id under which the back end stored it.
/// </summary>
public class OrderResponse
{
    public int OrderId { get; set; }
}
