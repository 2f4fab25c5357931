namespace Api.Core.Models.RestRequests;

public class CreateListItemRestRequest
{
}
