namespace Api.Core.Models.RestRequests.Preisliste;

public class UsystemUmsatzRequest
{
}
