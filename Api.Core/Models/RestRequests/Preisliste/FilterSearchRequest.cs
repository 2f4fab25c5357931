namespace Api.Core.Models.RestRequests.Preisliste;

public class FilterSearchRequest
{
    public string SearchValue { get; set; }
}
