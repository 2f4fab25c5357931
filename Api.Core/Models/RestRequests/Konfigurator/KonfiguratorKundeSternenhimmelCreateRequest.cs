namespace Api.Core.Models.RestRequests.Konfigurator;

public class KonfiguratorKundeSternenhimmelCreateRequest
{
}
