namespace Api.Core.Models.Preisliste;

/// <summary>
/// An article filter as a filter search finds it.
/// </summary>
public class ArtikelFilterExtended : ArtikelFilter
{
}
