namespace Api.Core.Models.Modifikator.RestRequests;

public class CreateConfiArtikelRequest
{
}
