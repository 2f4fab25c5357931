namespace Api.Core.Models.Modifikator.Dto;

/// <summary>
/// A file of a modifier article or variant.
/// </summary>
public class FileDto
{
    public int Id { get; set; }
    public string? Dateiname { get; set; }
}
