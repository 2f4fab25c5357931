namespace Api.Core.Models.RestResponse.Portal;

public class UsystemUmsatzRestResponse
{
}
