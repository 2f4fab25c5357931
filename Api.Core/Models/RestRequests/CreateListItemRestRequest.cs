namespace Api.Core.Models.RestRequests;

/// <summary>
/// Creates a customer list holding the given debtors.
/// </summary>
public class CreateListItemRestRequest
{
    public int Kdnr { get; set; }
    public string Name { get; set; } = "";
    public List<int> Debitoren { get; set; } = [];
}
