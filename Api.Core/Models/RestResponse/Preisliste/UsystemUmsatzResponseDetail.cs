namespace Api.Core.Models.RestResponse.Preisliste;

public class UsystemUmsatzResponseDetail
{
}
