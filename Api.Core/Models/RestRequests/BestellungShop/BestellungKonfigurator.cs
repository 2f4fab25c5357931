namespace Api.Core.Models.RestRequests.BestellungShop;

public class BestellungKonfigurator
{
}
