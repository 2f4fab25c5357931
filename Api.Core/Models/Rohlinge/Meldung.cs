namespace Api.Core.Models.Rohlinge;

/// <summary>
/// The notice shown with the blanks.
/// </summary>
public class Meldung
{
    public string Text { get; set; } = "";
}
