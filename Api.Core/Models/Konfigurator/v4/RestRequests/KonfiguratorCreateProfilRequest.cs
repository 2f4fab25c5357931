namespace Api.Core.Models.Konfigurator.v4.RestRequests;

public class KonfiguratorCreateProfilRequest
{
}
