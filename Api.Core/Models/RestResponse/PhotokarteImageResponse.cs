namespace Api.Core.Models.RestResponse;

/// <summary>
/// A photo card as an image.
/// </summary>
public class PhotokarteImageResponse
{
    public byte[] Image { get; set; } = [];
}
