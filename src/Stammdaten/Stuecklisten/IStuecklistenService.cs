/*
 * Declares async loads of bill-of-materials parts, either for one request or for all; both results
 * are nullable.
 */
using Api.Core.Models.RestRequests;
using Api.Core.Models.Stammdaten;

namespace Api.Gt.Client.Services.Stammdaten.Stuecklisten;

/// <summary>
/// Bills of materials.
/// </summary>
public interface IStuecklistenService
{
    Task<List<StuecklistenTeil>?> LoadStuecklisteAsync(StuecklistenRequest request);
    Task<List<StuecklistenTeil>?> LoadStuecklistenAsync();
}
