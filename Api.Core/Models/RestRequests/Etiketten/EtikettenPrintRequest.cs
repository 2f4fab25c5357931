namespace Api.Core.Models.RestRequests.Etiketten;

public class EtikettenPrintRequest
{
}
