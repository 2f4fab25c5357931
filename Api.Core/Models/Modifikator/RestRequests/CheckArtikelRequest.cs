namespace Api.Core.Models.Modifikator.RestRequests;

public class CheckArtikelRequest
{
    public string Artikelnummer { get; set; }
}
