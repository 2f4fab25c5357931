/*
 * Declares portal reads per customer number or mand: Usystem lists, competitors, Usystem sales,
 * competitor data and the web contact.
 */
using Api.Core.Models.Portal;
using Api.Core.Models.RestRequests.Portal;
using Api.Core.Models.RestResponse.Portal;
using Api.Core.Models.Usysteme;

namespace Api.Gt.Client.Services.Portal;

/// <summary>
/// Customer portal data: price-list systems, competitors, sales and web contacts.
/// </summary>
public interface IPortalService
{
    Task<List<Usystem>> LoadUsystemeFromKundeAsync(int kdnr);
    /// <summary>
    /// This overload also takes mand.
    /// </summary>
    Task<List<Usystem>> LoadUsystemeFromKundeAsync(int kdnr, int mand);
    Task<List<Mitbewerber>> LoadMitbewerberAsync(int mand);
    Task<List<UsystemUmsatzRestResponse>> LoadUsystemUmsatzFromKundeAsync(UsystemUmsatzRestRequest request);
    Task<List<KundenMitbewerber>> LoadMitbewerberDataAsync(MitbewerberRequest request);
    /// <summary>
    /// Returns a nullable result, so null must be handled.
    /// </summary>
    Task<WebContactItem?> LoadWebContactAsync(int kdnr);
}
