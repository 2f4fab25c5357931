namespace Api.Core.Models.RestResponse;

public class PhotokartenPdfResponse
{
}
