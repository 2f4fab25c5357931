namespace Api.Core.Models.RestRequests.Rohlinge;

public class CreateRohlingKundeRequest
{
}
