namespace Api.Core.Models.RestRequests;

public class ArtikelRestRequest
{
    public string Artikelnummer { get; set; }
}
