namespace Api.Core.Models.RestRequests;

public class StuecklistenRequest
{
}
