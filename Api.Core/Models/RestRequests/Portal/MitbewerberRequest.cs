namespace Api.Core.Models.RestRequests.Portal;

public class MitbewerberRequest
{
}
