namespace Api.Core.Models.Modifikator.RestRequests;

public class LoadArtikelFromArtnrRequest
{
    public string Artikelnummer { get; set; }
}
