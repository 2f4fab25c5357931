namespace Api.Core.Models.Modifikator.RestResponse;

public class ModifizierbareArtikelResponse
{
}
