/*
 * Wires the whole client into dependency injection in one call. It reads the ApiGtSettings
 * section, configures a client-credentials token client from its AuthSettings, and registers each
 * service interface as a typed HttpClient. Those clients send their requests through
 * ApiGtAuthorizationMessageHandler and resolve them against one base address. The settings are
 * bound once at registration, so the token client and the base address keep the values present
 * when AddApiGtClient ran, while IOptions<ApiGtSettings> follows the configuration section itself.
 * Callers invoke it once on a ServiceCollection before BuildServiceProvider and then resolve the
 * interfaces, as the example program does with IDsgvoService.
 */
using Api.Gt.Client.Handler;
using Api.Gt.Client.Settings;
using Api.Gt.Client.Services;
using Api.Gt.Client.Services.Etiketten;
using Api.Gt.Client.Services.Konfigurator.Cache;
using Api.Gt.Client.Services.Konfigurator.Calculation;
using Api.Gt.Client.Services.Konfigurator.CustomerDoc;
using Api.Gt.Client.Services.Konfigurator.FassungOberflaechenBlacklist;
using Api.Gt.Client.Services.Konfigurator.Fassungen;
using Api.Gt.Client.Services.Konfigurator.FassungenMetallBlacklist;
using Api.Gt.Client.Services.Konfigurator.Kerben;
using Api.Gt.Client.Services.Konfigurator.Kunden;
using Api.Gt.Client.Services.Konfigurator.Memoires;
using Api.Gt.Client.Services.Konfigurator.OberflaecheProfilformBlacklist;
using Api.Gt.Client.Services.Konfigurator.Oberflaechen;
using Api.Gt.Client.Services.Konfigurator.Offer;
using Api.Gt.Client.Services.Konfigurator.Order;
using Api.Gt.Client.Services.Konfigurator.PreisInfo;
using Api.Gt.Client.Services.Konfigurator.Profile;
using Api.Gt.Client.Services.Konfigurator.Profilformen;
using Api.Gt.Client.Services.Konfigurator.Statistik;
using Api.Gt.Client.Services.Konfigurator.Steine;
using Api.Gt.Client.Services.Konfigurator.Sternenhimmel;
using Api.Gt.Client.Services.Konfigurator.SubKunden;
using Api.Gt.Client.Services.Konfigurator.TechInfo;
using Api.Gt.Client.Services.Modifikator;
using Api.Gt.Client.Services.Portal;
using Api.Gt.Client.Services.Preisliste;
using Api.Gt.Client.Services.Rohlinge;
using Api.Gt.Client.Services.Stammdaten.Artikel;
using Api.Gt.Client.Services.Stammdaten.ArtikelZusatz;
using Api.Gt.Client.Services.Stammdaten.Artikelbeschreibung;
using Api.Gt.Client.Services.Stammdaten.Artikelgruppen;
using Api.Gt.Client.Services.Stammdaten.CalculationData;
using Api.Gt.Client.Services.Stammdaten.DebitorConfig;
using Api.Gt.Client.Services.Stammdaten.Debitoren;
using Api.Gt.Client.Services.Stammdaten.DebitorenListen;
using Api.Gt.Client.Services.Stammdaten.Farben;
using Api.Gt.Client.Services.Stammdaten.Farbzuschlaege;
using Api.Gt.Client.Services.Stammdaten.Feingehalt;
using Api.Gt.Client.Services.Stammdaten.Kundenumsatz;
using Api.Gt.Client.Services.Stammdaten.Laender;
using Api.Gt.Client.Services.Stammdaten.Preise;
using Api.Gt.Client.Services.Stammdaten.Stuecklisten;
using Api.Gt.Client.Services.Stammdaten.Vertreter;
using Api.Gt.Client.Services.Stammdaten.Waehrungen;
using Api.Gt.Client.Services.Usysteme;
using Duende.AccessTokenManagement;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using KonfiguratorMetalle = Api.Gt.Client.Services.Konfigurator.Metalle;
using StammdatenMetall = Api.Gt.Client.Services.Stammdaten.Metall;

namespace Api.Gt.Client;

/// <summary>
/// Registers the library: its settings, the client-credentials token client "ApiGt", the handler
/// that adds the token, and every service as a typed HttpClient on ServiceSettings.ServiceUrl.
/// </summary>
public static class ServiceCollectionExtensions
{
    /// <summary>
    /// Needs an IConfiguration whose ApiGtSettings carry AuthSettings.TokenEndpoint and
    /// ServiceSettings.ServiceUrl. Without ServiceUrl the call fails inside this method; without
    /// TokenEndpoint it fails only later, when the token client's settings are built from the
    /// lambda below.
    /// </summary>
    public static IServiceCollection AddApiGtClient(this IServiceCollection services, IConfiguration configuration)
    {
        // Configure registers the section for IOptions<ApiGtSettings>, and Get binds a separate
        // copy now because the token client and base address are needed during registration. A
        // missing section makes Get return null, which is replaced by default settings.
        IConfigurationSection section = configuration.GetSection("ApiGtSettings");
        services.Configure<ApiGtSettings>(section);
        ApiGtSettings settings = section.Get<ApiGtSettings>() ?? new ApiGtSettings();
        // A null AuthSettings also falls back to defaults, so null values surface at the Uri and
        // Parse calls in the token client lambda instead of here.
        AuthSettings auth = settings.AuthSettings ?? new AuthSettings();

        // The token client is registered under the name "ApiGt". Its lambda captures the auth
        // object bound in this call, so it uses those values rather than re-reading configuration.
        services.AddClientCredentialsTokenManagement()
            .AddClient("ApiGt", client =>
            {
                // The ! only silences nullability warnings; a null TokenEndpoint makes the Uri
                // constructor throw when this lambda runs.
                client.TokenEndpoint = new Uri(auth.TokenEndpoint!);
                client.ClientId = ClientId.Parse(auth.ClientId!);
                client.ClientSecret = ClientSecret.Parse(auth.ClientSecret!);
                // Scopes may be left unset, which is why ParseOrDefault is used here while the id
                // and secret use Parse.
                client.Scope = Scope.ParseOrDefault(auth.Scopes);
            });
        // Transient because IHttpClientFactory builds a fresh handler chain for each client, and a
        // DelegatingHandler instance cannot be shared between chains. Each AddService registration
        // below appends this handler.
        services.AddTransient<ApiGtAuthorizationMessageHandler>();

        // Built once and shared by every client. A null ServiceSettings or ServiceUrl makes the
        // constructor throw here, at registration. Relative request paths are joined by standard
        // URI rules, so a base path without a trailing slash loses its last segment when a
        // relative path is appended.
        Uri baseAddress = new(settings.ServiceSettings?.ServiceUrl!);
        // Each interface gets its own named client, named by the interface's full name, so the two
        // IMetallService interfaces in different namespaces do not share one client configuration.
        // AddHttpClient<TService, TImplementation> makes the implementation resolvable through
        // TService and builds it with that client, its BaseAddress and the authorization handler.
        void AddService<TService, TImplementation>() where TService : class where TImplementation : class, TService =>
            services.AddHttpClient<TService, TImplementation>(typeof(TService).FullName!, client => client.BaseAddress = baseAddress)
                .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>();

        AddService<IDsgvoService, DsgvoService>();
        AddService<IEtikettenService, EtikettenService>();
        AddService<ICacheService, CacheService>();
        AddService<ICalculationService, CalculationService>();
        AddService<ICustomerDocumentService, CustomerDocumentService>();
        AddService<IFassungOberflaechenBlacklistService, FassungOberflaechenBlacklistService>();
        AddService<IFassungsService, FassungsService>();
        AddService<IFassungenMetallBlacklistService, FassungenMetallBlacklistService>();
        AddService<IKerbenService, KerbenService>();
        AddService<IKundenService, KundenService>();
        AddService<IMemoireService, MemoireService>();
        // The alias is needed because the Stammdaten.Metall namespace declares an interface and a
        // class with the same names, registered further down under StammdatenMetall.
        AddService<KonfiguratorMetalle.IMetallService, KonfiguratorMetalle.MetallService>();
        AddService<IOberflaecheProfilformBlacklistService, OberflaecheProfilformBlacklistService>();
        AddService<IOberflaechenService, OberflaechenService>();
        AddService<IOfferService, OfferService>();
        AddService<IOrderService, OrderService>();
        AddService<IPreisInfoService, PreisInfoService>();
        AddService<IProfilService, ProfilService>();
        AddService<IProfilformService, ProfilformService>();
        AddService<IStatistikService, StatistikService>();
        AddService<ISteinService, SteinService>();
        AddService<ISternenhimmelService, SternenhimmelService>();
        AddService<ISubKundenService, SubKundenService>();
        AddService<ITechInfoService, TechInfoService>();
        AddService<IModifikatorService, ModifikatorService>();
        AddService<IPortalService, PortalService>();
        AddService<IFilterService, FilterService>();
        AddService<IPreislistenService, PreislistenService>();
        AddService<IPreislistenSteinService, PreislistenSteinService>();
        AddService<IProfilImageService, ProfilImageService>();
        AddService<IRohlingService, RohlingService>();
        AddService<IArtikelService, ArtikelService>();
        AddService<IArtikelZusatzService, ArtikelZusatzService>();
        AddService<IArtikelBeschreibungService, ArtikelBeschreibungService>();
        AddService<IArtikelgruppenService, ArtikelgruppenService>();
        AddService<ICalculationDataService, CalculationDataService>();
        AddService<IDebitorenConfigService, DebitorenConfigService>();
        AddService<IDebitorenService, DebitorenService>();
        AddService<IDebitorenListenService, DebitorenListenService>();
        AddService<IFarbenService, FarbenService>();
        AddService<IFarbzuschlagService, FarbzuschlagService>();
        AddService<IFeingehaltService, FeingehaltService>();
        AddService<IKundenUmsatzService, KundenUmsatzService>();
        AddService<ILaenderService, LaenderService>();
        // This is the master-data counterpart of the configurator metal service above; its
        // distinct full name gives it a separate named client.
        AddService<StammdatenMetall.IMetallService, StammdatenMetall.MetallService>();
        AddService<IPreisService, PreisService>();
        AddService<IStuecklistenService, StuecklistenService>();
        AddService<IVertreterService, VertreterService>();
        AddService<IWaehrungsService, WaehrungsService>();
        AddService<IUsystemDataService, UsystemDataService>();
        AddService<IUsystemDocumentService, UsystemDocumentService>();
        AddService<IUsystemService, UsystemService>();
        AddService<IUsystemUmsatzService, UsystemUmsatzService>();
        // Registered as a plain transient, not through AddService, so this implementation gets no
        // typed HttpClient, base address or authorization handler. Its interface declares no
        // members.
        services.AddTransient<IPreislistenDocumentService, PreislistenDocumentService>();
        return services;
    }
}
