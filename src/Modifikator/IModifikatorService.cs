/*
 * Declares the article modifier's calls: article loads and lists, variants, surface configs, and
 * Scheiben, Fassungen, Steine and Kerben at both article and variant level. It also covers files,
 * render files, profile groups and Facon prices. The part calls follow one pattern: Add and Save
 * return the DTO, while Delete takes an int id and returns a bool.
 */
using Api.Core.Models.Modifikator.Dto;
using Api.Core.Models.Modifikator.Dto.Artikel;
using Api.Core.Models.Modifikator.Dto.Varianten;
using Api.Core.Models.Modifikator.RestRequests;
using Api.Core.Models.Modifikator.RestResponse;

namespace Api.Gt.Client.Services.Modifikator;

/// <summary>
/// Articles, variants and their parts for the article modifier.
/// </summary>
public interface IModifikatorService
{
    /// <summary>
    /// Six loads return ArtikelDto, keyed by id, article number or file id, some in a Simple or
    /// price-list form.
    /// </summary>
    Task<ArtikelDto> LoadArtikelAsync(int id);
    Task<ArtikelDto> LoadArtikelSimpleAsync(int id);
    Task<ArtikelDto> LoadArtikelForPreislisteAsync(int id);
    Task<ArtikelDto> LoadArtikelFromArtnrAsync(string artikelnummer);
    Task<ArtikelDto> LoadArtikelFromArtnrSimpleAsync(string artikelnummer);
    Task<ArtikelDto> LoadArtikelFromFileIdAsync(int fileId);
    /// <summary>
    /// ListArtikelActiveAsync returns the same response type as this list.
    /// </summary>
    Task<List<ModifizierbareArtikelResponse>> ListArtikelAsync();
    Task<List<ModifizierbareArtikelResponse>> ListArtikelActiveAsync();
    Task<bool> CheckIfArtikelExistsAsync(string artikelnummer);
    /// <summary>
    /// Returns the request type, not an article DTO.
    /// </summary>
    Task<CreateConfiArtikelRequest> CreateConfiArtikelAsync(CreateConfiArtikelRequest request);
    /// <summary>
    /// The article save returns a bool, unlike the part saves.
    /// </summary>
    Task<bool> SaveArtikelAsync(ArtikelDto artikel);
    Task<bool> DeleteArtikelAsync(int id);
    Task<VarianteDto> LoadVarianteAsync(int id);
    Task<bool> IsFileInUseAsync(int fileid);
    /// <summary>
    /// Variant create returns the DTO; update and delete return bools.
    /// </summary>
    Task<VarianteDto> CreateVarianteAsync(VarianteDto variante);
    Task<bool> UpdateVarianteAsync(VarianteDto variante);
    Task<bool> DeleteVarianteAsync(int variantid);
    Task<ArtikelDto> ImportArtikelAsync(ImportArtikelDataRequest request);
    Task<List<OberflaechenConfigDto>> LoadOberflaechenConfigsAsync();
    Task<OberflaechenConfigDto> LoadOberflaechenConfigByIdAsync(int id);
    /// <summary>
    /// Returns the config DTO, not a flag.
    /// </summary>
    Task<OberflaechenConfigDto> SaveOberflaechenConfig(OberflaechenConfigDto cfg);
    Task<ArtikelScheibeDto> AddScheibeToArtikelAsync(ArtikelScheibeDto request);
    Task<bool> DeleteArtikelScheibeAsync(int id);
    Task<ArtikelScheibeDto> SaveArtikelScheibeAsync(ArtikelScheibeDto request);
    Task<VariantScheibeDto> AddScheibeToVarianteAsync(VariantScheibeDto request);
    Task<VariantScheibeDto> SaveVariantScheibeAsync(VariantScheibeDto request);
    Task<bool> DeleteVariantScheibeAsync(int id);
    Task<ArtikelFassungDto> AddFassungToArtikelAsync(ArtikelFassungDto request);
    Task<bool> DeleteArtikelFassungAsync(int id);
    Task<ArtikelFassungDto> SaveArtikelFassungAsync(ArtikelFassungDto request);
    /// <summary>
    /// Steine are added under a Fassung, for articles and variants alike.
    /// </summary>
    Task<ArtikelSteinDto> AddSteinToFassungAsync(ArtikelSteinDto request);
    Task<ArtikelSteinDto> SaveArtikelSteinAsync(ArtikelSteinDto request);
    Task<bool> DeleteArtikelSteinAsync(int id);
    Task<VariantFassungDto> AddFassungToVarianteAsync(VariantFassungDto request);
    Task<bool> DeleteVariantFassungAsync(int id);
    Task<VariantFassungDto> SaveVariantFassungAsync(VariantFassungDto request);
    Task<VariantSteinDto> AddSteinToVariantFassungAsync(VariantSteinDto request);
    Task<VariantSteinDto> SaveVariantSteinAsync(VariantSteinDto request);
    Task<bool> DeleteVariantSteinAsync(int id);
    Task<ArtikelKerbeDto> AddKerbeToArtikelAsync(ArtikelKerbeDto request);
    Task<ArtikelKerbeDto> SaveArtikelKerbeAsync(ArtikelKerbeDto request);
    Task<bool> DeleteArtikelKerbeAsync(int id);
    Task<VariantKerbeDto> AddKerbeToVarianteAsync(VariantKerbeDto request);
    Task<VariantKerbeDto> SaveVariantKerbeAsync(VariantKerbeDto request);
    Task<bool> DeleteVariantKerbeAsync(int id);
    Task<bool> DeleteFileAsync(int fileId);
    /// <summary>
    /// Files are attached to an article or variant id passed apart from the DTO; deleting variant
    /// files has its own call.
    /// </summary>
    Task<FileDto> AddFileToArtikelAsync(FileDto file, int artikelId);
    Task<FileDto> AddFileToVarianteAsync(FileDto file, int variantid);
    Task<bool> DeleteVariantFileAsync(int fileid);
    Task<ArtikelRenderFileModelDto> AddRenderFileToArtikelAsync(ArtikelRenderFileModelDto file, int artikelid);
    /// <summary>
    /// Deleting a render file needs the article id as well as the file id.
    /// </summary>
    Task<bool> DeleteRenderFileAsync(int fileid, int artikelid);
    Task<List<ProfileGroupDto>> LoadProfileGroupsAsync();
    Task<ProfileGroupDto> CreateProfileGroupAsync(ProfileGroupDto dto);
    Task<bool> DeleteProfileGroupAsync(int id);
    Task<List<ProfileGroupItemDto>> LoadProfileGroupItemsAsync(int id);
    Task<ProfileGroupItemDto> SaveProfileGroupItemAsync(ProfileGroupItemDto dto);
    Task<bool> DeleteProfileGroupItemAsync(int id);
    /// <summary>
    /// The existence check takes a SimpleStringRequest.
    /// </summary>
    Task<bool> ExistProfileGroupAsync(SimpleStringRequest request);
    /// <summary>
    /// Facon prices follow the same load, save and delete pattern.
    /// </summary>
    Task<List<VariantFaconDto>> LoadFaconPreiseAsync();
    Task<VariantFaconDto> SaveFaconPreisAsync(VariantFaconDto facon);
    Task<bool> DeleteFaconPreisAsync(int id);
}
