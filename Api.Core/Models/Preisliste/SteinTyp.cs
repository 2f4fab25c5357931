namespace Api.Core.Models.Preisliste;

/// <summary>
/// A stone type; its id is the type number of the stones.
/// </summary>
public class SteinTyp
{
    public int Id { get; set; }
    public string Name { get; set; } = "";
}
