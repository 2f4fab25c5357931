namespace Api.Core.Models.RestRequests.Preisliste;

/// <summary>
/// Search term for the price-list article filters.
/// </summary>
public class FilterSearchRequest
{
    public string SearchValue { get; set; }
}
