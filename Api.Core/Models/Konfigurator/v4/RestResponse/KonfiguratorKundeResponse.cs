namespace Api.Core.Models.Konfigurator.v4.RestResponse;

public class KonfiguratorKundeResponse
{
}
