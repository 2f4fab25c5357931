namespace Api.Core.Models.Rohlinge;

/// <summary>
/// Id and customer of a blank config.
/// </summary>
public class ConfigId
{
    public int Id { get; set; }
    public int Kdnr { get; set; }
}
