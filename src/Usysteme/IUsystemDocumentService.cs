/*
 * Declares async creation of photo-card PDFs and images and of price-list PDFs from request
 * objects.
 */
using Api.Core.Models.RestRequests;
using Api.Core.Models.RestResponse;

namespace Api.Gt.Client.Services.Usysteme;

/// <summary>
/// Photo cards and price-list documents of the systems.
/// </summary>
public interface IUsystemDocumentService
{
    Task<PhotokartenPdfResponse?> CreatePhotokartenPdfAsync(UsystemPreislistenDocumentRequest data);
    /// <summary>
    /// Multi variant: takes a MultiPhotokartenRequest instead of a single-document request and
    /// returns the same nullable PDF response type.
    /// </summary>
    Task<PhotokartenPdfResponse?> CreatePhotokartenPdfMultiAsync(MultiPhotokartenRequest data);
    Task<PhotokarteImageResponse?> CreatePhotokartenImageAsync(UsystemPreislistenDocumentRequest request);
    Task<UsystemPdfResponse?> CreateUsystemPdfAsync(UsystemPdfPreislisteRestRequest request);
    Task<UsystemPdfResponse?> CreateUsystemPdfMuliAsync(MultiUsystemPdfRequest request);
}
