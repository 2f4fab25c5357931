namespace Api.Core.Models.RestResponse;

/// <summary>
/// A data set delivered as the text of a JSON file.
/// </summary>
public class JsonFileRestResponse
{
    public string Content { get; set; } = "";
}
