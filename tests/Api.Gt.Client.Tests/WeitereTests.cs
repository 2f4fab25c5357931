/*
 * Tests call each client service over HTTP against the stub server that the shared fixture starts,
 * and assert on what comes back. All tests in the "stub" collection share one server, so data they
 * write stays for the rest of the run. Tests therefore take fresh numbers from NewKey and filter
 * results down to those keys instead of comparing whole lists. Calls the stub rejects are expected
 * to surface as HttpRequestException through Fails, while other calls are expected to report a
 * miss with false, null, zero or an empty list.
 */
using System.Globalization;
using System.Text;
using Api.Core.Models.Portal;
using Api.Core.Models.Preisliste;
using Api.Core.Models.RestRequests;
using Api.Core.Models.RestRequests.Etiketten;
using Api.Core.Models.RestRequests.Portal;
using Api.Core.Models.RestRequests.Preisliste;
using Api.Core.Models.RestRequests.Ringprofil;
using Api.Core.Models.RestRequests.Rohlinge;
using Api.Core.Models.RestResponse.Preisliste;
using Api.Core.Models.Rohlinge;
using Api.Core.Models.Usysteme;
using Api.Gt.Client.Services;
using Api.Gt.Client.Services.Etiketten;
using Api.Gt.Client.Services.Portal;
using Api.Gt.Client.Services.Preisliste;
using Api.Gt.Client.Services.Rohlinge;
using Api.Gt.Client.Services.Usysteme;

namespace Api.Gt.Client.Tests;

/// <summary>
/// Price lists, blanks, price-list systems, portal, labels and profile images (P, R, U, PO, E, I). Sales,
/// systems and lists of customer 1 come from the stub's seed file.
/// </summary>
[Collection("stub")]
public class WeitereTests(StubFixture stub)
{
    /// <summary>
    /// These properties resolve the service from the fixture's provider on every access, so every
    /// test uses the provider built by InitializeAsync, with the stub's own credentials.
    /// </summary>
    private IFilterService Filter => stub.Get<IFilterService>();
    private IPreislistenSteinService Steine => stub.Get<IPreislistenSteinService>();
    private IRohlingService Rohling => stub.Get<IRohlingService>();
    private IUsystemService Usysteme => stub.Get<IUsystemService>();
    private IUsystemUmsatzService Umsatz => stub.Get<IUsystemUmsatzService>();

    /// <summary>
    /// Assert.ThrowsAsync matches the exact exception type, so a derived exception or any other
    /// failure type makes the test fail.
    /// </summary>
    private static Task Fails(Func<Task> call) => Assert.ThrowsAsync<HttpRequestException>(call);

    private Task<ArtikelFilter> SaveFilter(string artikelnummer, string name) =>
        Filter.SaveArtikelFilterAsync(new ArtikelFilter { Artikelnummer = artikelnummer, Name = name });

    /// <summary>
    /// Stones are saved one at a time and in the given order, so a later tuple with the same Typ
    /// and Karat is saved after the earlier one.
    /// </summary>
    private async Task SaveSteine(params (int Typ, double Karat, decimal Preis)[] steine)
    {
        foreach (var (typ, karat, preis) in steine)
            await Steine.SaveStoneAsync(new Stein { Typ = typ, Karat = karat, Preis = preis });
    }

    /// <summary>
    /// A new order is taken from CreateOrderAsync and given the customer number before it is saved.
    /// The caller gets both the order object and the OrderId that SetOrderAsync returned, so it can
    /// compare them.
    /// </summary>
    private async Task<(RohlingOrder Order, int OrderId)> Bestellen(int kdnr)
    {
        var order = await Rohling.CreateOrderAsync();
        order.Kdnr = kdnr;
        return (order, (await Rohling.SetOrderAsync(order)).OrderId);
    }

    /// <summary>
    /// The result is null-forgiven, so a null response fails the test with a NullReferenceException
    /// rather than an assertion. Each entry becomes "system sales", for example "Classic 200".
    /// </summary>
    private static string[] Zeilen(IEnumerable<UsystemUmsatzResponse>? umsaetze) => umsaetze!.Select(u => $"{u.Usystem} {u.Umsatz}").ToArray();

    /// <summary>
    /// Documents are checked as UTF-8 text, so each name must appear literally in the returned
    /// bytes. The bytes are decoded again for every name.
    /// </summary>
    private static void Enthaelt(byte[] dokument, params string[] namen) =>
        Assert.All(namen, name => Assert.Contains(name, Encoding.UTF8.GetString(dokument)));

    [Fact]
    public async Task P1_SavesListsAndDeletesArticleFilters()
    {
        int k = stub.NewKey();
        // Both article numbers end in k, so filtering on that suffix separates these two filters
        // from any others saved earlier on the shared server.
        var a = await SaveFilter($"A{k}", "Breite");
        var b = await SaveFilter($"B{k}", "Profil");
        b.Name = "Legierung";
        // Saving b again after renaming it must keep its Id, which shows that a save with an
        // existing Id updates the filter rather than adding one.
        Assert.Equal(b.Id, (await Filter.SaveArtikelFilterAsync(b)).Id);
        Assert.Equal(["Breite", "Legierung"], (await Filter.GetArtikelFilterAsync()).Where(f => f.Artikelnummer.EndsWith($"{k}")).Select(f => f.Name));
        Assert.True(await Filter.DeleteFilterAsync(a.Id));
        // A second delete of the same Id is expected to return false, not to throw.
        Assert.False(await Filter.DeleteFilterAsync(a.Id));
        Assert.Contains("Platin 950", (await Filter.GetLegierungFilterAsync()).Select(f => f.Name));
        Assert.Contains("Hand", (await Filter.GetGravurFilterAsync()).Select(f => f.Name));
        Assert.Contains("Mond", (await Filter.GetSonneMondMorgenAsync()).Select(f => f.Name));
    }

    [Fact]
    public async Task P2_SavesTheConfigAndListsPhotocards()
    {
        var preislisten = stub.Get<IPreislistenService>();
        string titel = $"Preisliste {stub.NewKey()}";
        Assert.True(await preislisten.SavePreislisteConfigAsync(new ConfigPreisliste { Titel = titel }));
        Assert.Equal(titel, (await preislisten.GetPreislisteConfigAsync()).Titel);
        // A null config is expected to be refused with false rather than an HTTP failure.
        Assert.False(await preislisten.SavePreislisteConfigAsync(null!));
        Assert.Equal(["Classic", "Trend"], (await preislisten.GetAvailablePhotokartenAsync()).Select(p => p.Name));
    }

    [Fact]
    public async Task P3_SavesAndLoadsStonesByType()
    {
        int typ = stub.NewKey();
        await SaveSteine((typ, 0.5, 100), (typ, 1, 300));
        // Saving Typ typ with Karat 0.5 again replaces the 100 price with 120. The count of 2
        // below shows that no third stone was added.
        Assert.Equal(120, (await Steine.SaveStoneAsync(new Stein { Typ = typ, Karat = 0.5, Preis = 120 })).Preis);
        Assert.Equal([120m, 300m], (await Steine.LoadStonesByTypeAsync(typ)).Select(s => s.Preis).Order());
        Assert.Equal(2, (await Steine.LoadAllStonesAsync()).Count(s => s.Typ == typ));
        Assert.Contains("Saphir", (await Steine.LoadAllStoneTypesAsync()).Select(t => t.Name));
        // No stone of this type has Karat 2, so the delete reports false.
        Assert.False(await Steine.DeleteStoneAsync(typ, 2));
        // Karat is left at 0 here, and the stub is expected to reject that.
        await Fails(() => Steine.SaveStoneAsync(new Stein { Typ = typ, Preis = 50 }));
    }

    [Fact]
    public async Task R1_CalculatesTheBlankWeightFromTheRequest()
    {
        var gewicht = await Rohling.CalculateRohlingAsync(new RohlingCalculationRequest { Ringweite = 54, Breite = 4, Staerke = 2, Dichte = 13 });
        // Worked example: (54 + 2π) × 4 × 2 × 13 / 1000 = 60.283 × 104 / 1000 ≈ 6.27. The value is
        // compared to 2 decimal places.
        Assert.Equal((54 + Math.PI * 2) * 4 * 2 * 13 / 1000, gewicht.Gewicht, 2);
        await Fails(() => Rohling.CalculateRohlingAsync(new RohlingCalculationRequest()));
    }

    [Fact]
    public async Task R2_CreatesSavesAndDeletesCustomerConfigs()
    {
        int k1 = stub.NewKey(), k2 = stub.NewKey();
        await Rohling.CreateConfigAsync(new CreateRohlingKundeRequest { Kdnr = k1 });
        await Rohling.CreateConfigAsync(new CreateRohlingKundeRequest { Kdnr = k2 });
        // A second CreateConfigAsync for the same customer number must fail.
        await Fails(() => Rohling.CreateConfigAsync(new CreateRohlingKundeRequest { Kdnr = k1 }));
        var cfg = await Rohling.LoadRohlingConfigForKundeAsync(k1);
        cfg.Rabatt = 5;
        Assert.Equal(5, (await Rohling.SaveRohlingConfigAsync(cfg)).Rabatt);
        Assert.Equal(5, (await Rohling.LoadRohlingConfigForKundeAsync(k1)).Rabatt);
        // LoadRohlingConfigAsync without a customer still returns Rabatt 3, so changing k1's
        // config must leave this general config unchanged.
        Assert.Equal(3, (await Rohling.LoadRohlingConfigAsync()).Rabatt);
        Assert.Equal(2, (await Rohling.LoadIdsAsync()).Count(c => c.Kdnr == k1 || c.Kdnr == k2));
        await Rohling.DeleteConfigAsync(k1);
        // After DeleteConfigAsync, loading that customer's config fails instead of returning an
        // empty config.
        await Fails(() => Rohling.LoadRohlingConfigForKundeAsync(k1));
    }

    [Fact]
    public async Task R3_SavesMetalsAndTheMetalBasis()
    {
        var metall = await Rohling.LoadMetallAsync(2);
        // A price taken from NewKey differs from the seed value, so the reload below proves that
        // the save reached the stub.
        metall.Preis = stub.NewKey();
        Assert.True(await Rohling.SaveMetallAsync(metall));
        // The assertion relies on metal 2 being the seed entry named "Silber 925".
        Assert.Equal(metall.Preis, (await Rohling.LoadMetalleAsync()).Single(m => m.Name == "Silber 925").Preis);
        // An Id nobody has used gives false from SaveMetallAsync rather than a failure.
        Assert.False(await Rohling.SaveMetallAsync(new MetallRohlinge { Id = stub.NewKey() }));
        var basis = new MetallBasis { Goldpreis = stub.NewKey() };
        Assert.True(await Rohling.SaveMetallBasisAsync(basis));
        Assert.Equal(basis.Goldpreis, (await Rohling.LoadMetallBasisAsync()).Goldpreis);
    }

    [Fact]
    public async Task R4_SavesAndLoadsBlankStones()
    {
        int typ = stub.NewKey();
        var stein = await Rohling.SaveSteinAsync(new SteinPreis { Typ = typ, Preis = 10 });
        await Rohling.SaveSteinAsync(new SteinPreis { Typ = typ, Preis = 20 });
        stein.Preis = 15;
        // Saving the returned stone, which already carries its Id, updates it. This leaves two
        // stones of this type, as the count below checks.
        await Rohling.SaveSteinAsync(stein);
        Assert.Equal(15, (await Rohling.LoadSteinAsync(stein.Id)).Preis);
        Assert.Equal([15m, 20m], (await Rohling.LoadSteineByTypeAsync(typ)).Select(s => s.Preis).Order());
        Assert.Equal(2, (await Rohling.LoadSteineAsync()).Count(s => s.Typ == typ));
        Assert.Contains("Brillant", (await Rohling.LoadSteinTypenAsync()).Select(t => t.Name));
        await Fails(() => Rohling.LoadSteinAsync(stub.NewKey()));
    }

    [Fact]
    public async Task R5_SavesTheBlankNotice()
    {
        string text = $"Betriebsferien {stub.NewKey()}";
        Assert.True((await Rohling.SaveMeldungAsync(new Meldung { Text = text })).Success);
        Assert.Equal(text, (await Rohling.LoadMeldungAsync()).Text);
        // An empty Meldung is answered with Success false and a message, not with an HTTP failure.
        var leer = await Rohling.SaveMeldungAsync(new Meldung());
        Assert.False(leer.Success);
        Assert.NotEmpty(leer.Message);
    }

    [Fact]
    public async Task R6_PlacesBlankOrders()
    {
        int k = stub.NewKey();
        var (erste, erstesId) = await Bestellen(k);
        var (zweite, zweitesId) = await Bestellen(k);
        // Each order's Id must match the OrderId its save returned, and the two OrderIds must
        // differ.
        Assert.Equal([erste.Id, zweite.Id], [erstesId, zweitesId]);
        Assert.NotEqual(erstesId, zweitesId);
        // An order saved without a customer number must fail.
        await Fails(async () => await Rohling.SetOrderAsync(await Rohling.CreateOrderAsync()));
    }

    [Fact]
    public async Task R7_CountsTheBlankOrdersOfACustomer()
    {
        int k = stub.NewKey();
        await Bestellen(k);
        await Bestellen(k);
        Assert.Equal(2, (await Rohling.LoadRohlingUmsatzUebersichtAsync(k)).Bestellungen);
        // A customer that has no orders gets a count of 0 rather than a failure.
        Assert.Equal(0, (await Rohling.LoadRohlingUmsatzUebersichtAsync(stub.NewKey())).Bestellungen);
    }

    [Fact]
    public async Task U1_SavesLoadsAndDeletesSystemsByName()
    {
        int k = stub.NewKey();
        string a = $"A{k}", b = $"B{k}";
        await Usysteme.SaveUsystemAsync(new Usystem { Name = a, Bezeichnung = "alt", Kdnr = k });
        await Usysteme.SaveUsystemAsync(new Usystem { Name = b, Kdnr = k });
        // Saving under an existing Name replaces that system, so the returned Bezeichnung is "neu"
        // and the count per customer stays at 2.
        Assert.Equal("neu", (await Usysteme.SaveUsystemAsync(new Usystem { Name = a, Bezeichnung = "neu", Kdnr = k }))!.Bezeichnung);
        Assert.Equal("neu", (await Usysteme.LoadUsystemAsync(a))!.Bezeichnung);
        Assert.Equal(2, (await Usysteme.LoadUsystemeAsync())!.Count(u => u.Kdnr == k));
        Assert.Contains(b, (await Usysteme.LoadUsystemNames())!.Select(n => n.Name));
        Assert.True(await Usysteme.DeleteUsystemAsync(b));
        await Fails(() => Usysteme.LoadUsystemAsync(b));

        // The name contains '&', which has a meaning in URLs. The test checks that such a system
        // is still deleted and leaves LoadUsystemNames.
        string c = $"C&{k}";
        await Usysteme.SaveUsystemAsync(new Usystem { Name = c, Kdnr = k });
        Assert.True(await Usysteme.DeleteUsystemAsync(c));
        Assert.DoesNotContain(c, (await Usysteme.LoadUsystemNames())!.Select(n => n.Name));
    }

    [Fact]
    public async Task U2_LoadsTheDataListOfASystem()
    {
        var data = stub.Get<IUsystemDataService>();
        Assert.Equal(["Breite 4 mm", "Breite 5 mm"], (await data.LoadAllAsync("Classic"))!.Select(d => d.Wert));
        // An unknown system gives an empty list, not null and not a failure.
        Assert.Empty((await data.LoadAllAsync("Unbekannt"))!);
    }

    [Fact]
    public async Task U3_LoadsTheSystemSalesOfACustomer()
    {
        Assert.Equal(["Classic", "Trend"], (await Umsatz.LoadUsystemeFromKundeAsync(1))!.Select(u => u.Name));
        Assert.Contains("Trend", (await Umsatz.LoadUsystemeAsync())!);
        // These values come from customer 1's seed data: one year's sales per system, then the
        // cumulative total. The cumulative total drops to Classic 300 when the extra argument 30
        // is passed.
        Assert.Equal(["Classic 200", "Trend 50"], Zeilen(await Umsatz.LoadUmsatzKundeAsync(1, 2024)));
        Assert.Equal(["Classic 1300", "Trend 50"], Zeilen(await Umsatz.LoadUmsatzKundeKumuliertAsync(1)));
        Assert.Equal(["Classic 300", "Trend 50"], Zeilen(await Umsatz.LoadUmsatzKundeKumuliertAsync(1, 30)));
        var request = new UsystemUmsatzRequest { Kdnr = 1, Usystem = "Classic", Jahr = 2023 };
        Assert.Equal(100, (await Umsatz.LoadUmsatzKundeSystemAsync(request))!.Umsatz);
        request.Usystem = "Unbekannt";
        // The same request with a system the customer does not have must fail.
        await Fails(() => Umsatz.LoadUmsatzKundeSystemAsync(request));
    }

    [Fact]
    public async Task U4_BuildsPhotocardAndPriceListDocuments()
    {
        var dokumente = stub.Get<IUsystemDocumentService>();
        var classic = new UsystemPreislistenDocumentRequest { Usystem = "Classic" };
        List<string> beide = ["Classic", "Trend"];
        Enthaelt((await dokumente.CreatePhotokartenPdfAsync(classic))!.Pdf, "Photokarte", "Classic");
        Enthaelt((await dokumente.CreatePhotokartenImageAsync(classic))!.Image, "Classic");
        // The multi-document calls must contain every requested system name, checked by text
        // search.
        Enthaelt((await dokumente.CreatePhotokartenPdfMultiAsync(new MultiPhotokartenRequest { Usysteme = beide }))!.Pdf, [.. beide]);
        Enthaelt((await dokumente.CreateUsystemPdfAsync(new UsystemPdfPreislisteRestRequest { Usystem = "Trend" }))!.Pdf, "Preisliste", "Trend");
        Enthaelt((await dokumente.CreateUsystemPdfMuliAsync(new MultiUsystemPdfRequest { Usysteme = beide }))!.Pdf, [.. beide]);
        await Fails(() => dokumente.CreatePhotokartenPdfAsync(new UsystemPreislistenDocumentRequest { Usystem = "Unbekannt" }));
    }

    [Fact]
    public async Task PO1_LoadsThePortalDataOfACustomer()
    {
        var portal = stub.Get<IPortalService>();
        Assert.Equal(["Classic", "Trend"], (await portal.LoadUsystemeFromKundeAsync(1)).Select(u => u.Name));
        // With the second argument 2, only Trend is returned.
        Assert.Equal(["Trend"], (await portal.LoadUsystemeFromKundeAsync(1, 2)).Select(u => u.Name));
        Assert.Equal(["Ringwerk", "Goldschmiede Nord"], (await portal.LoadMitbewerberAsync(1)).Select(m => m.Name));
        var umsatz = await portal.LoadUsystemUmsatzFromKundeAsync(new UsystemUmsatzRestRequest { Kdnr = 1, Jahr = 2024 });
        Assert.Equal(["Classic 200", "Trend 50"], umsatz.Select(u => $"{u.Usystem} {u.Umsatz}"));
        Assert.Equal(["Ringwerk", "Trauring-Studio"], (await portal.LoadMitbewerberDataAsync(new MitbewerberRequest { Kdnr = 1 })).Select(m => m.Name));
        Assert.Equal("info@juwelier.example", (await portal.LoadWebContactAsync(1))!.Email);
        // An unknown customer gives null from LoadWebContactAsync instead of a failure.
        Assert.Null(await portal.LoadWebContactAsync(stub.NewKey()));
    }

    [Fact]
    public async Task E1_PrintsOneLabelAPiece()
    {
        var etiketten = stub.Get<IEtikettenService>();
        string nr = $"R{stub.NewKey()}";
        var druck = await etiketten.CreateEtikettenAsync(new EtikettenPrintRequest { Artikelnummer = nr, Anzahl = 2 });
        // Anzahl 2 must give exactly two identical lines joined by '\n'. A trailing newline would
        // add an empty third element after Split and fail the test.
        Assert.Equal([$"Etikett {nr}", $"Etikett {nr}"], Encoding.UTF8.GetString(druck.Pdf).Split('\n'));
        await Fails(() => etiketten.CreateEtikettenAsync(new EtikettenPrintRequest()));
    }

    [Fact]
    public async Task I1_DrawsAProfileImageWithTheDefaultSettings()
    {
        var bilder = stub.Get<IProfilImageService>();
        var settings = await bilder.GetDefaultSettingsAsync();
        Assert.Equal((400, 300), (settings.Breite, settings.Hoehe));
        // The default settings are passed back unchanged, so the image text must carry the default
        // width of 400 and the profile name.
        Enthaelt((await bilder.CreateImageAsync(new ProfilImageRequest { Profil = "Flach", Settings = settings })).Image, "width=\"400\"", "Flach");
        await Fails(() => bilder.CreateImageAsync(new ProfilImageRequest()));
    }

    [Fact]
    public async Task P1_SearchForFilterFindsOnlyTheFiltersThatMatch()
    {
        int k = stub.NewKey();
        await SaveFilter($"R{k}", "Breite");
        await SaveFilter($"R{k}-X", "Profil");
        await SaveFilter($"Q{k}", "Breite");
        // The search matches the start of the article number: both R{k} entries are found in save
        // order, while Q{k} is not.
        Assert.Equal([$"R{k}", $"R{k}-X"], (await Filter.SearchForFilterAsync($"R{k}")).Select(f => f.Artikelnummer));
    }

    [Fact]
    public async Task P3_DeleteStoneRemovesOnlyTheStoneOfThatTypeAndCarat()
    {
        // In de-DE the decimal separator is a comma. This checks that Karat 0.5 still reaches the
        // stub as the same value and removes only that stone.
        CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo("de-DE");
        int typ = stub.NewKey(), andererTyp = stub.NewKey();
        await SaveSteine((typ, 0.5, 100), (typ, 1, 300), (andererTyp, 0.5, 100));
        Assert.True(await Steine.DeleteStoneAsync(typ, 0.5));
        Assert.Equal([1.0], (await Steine.LoadStonesByTypeAsync(typ)).Select(s => s.Karat));
        // The stone of the other type with the same Karat must stay.
        Assert.Single(await Steine.LoadStonesByTypeAsync(andererTyp));
    }

    /// <summary>
    /// Unlike DeleteUsystemAsync, deleting the config of an unknown customer fails with an HTTP
    /// error.
    /// </summary>
    [Fact]
    public Task R2_DeleteConfigOfAnUnknownCustomerThrows() => Fails(() => Rohling.DeleteConfigAsync(stub.NewKey()));

    [Fact]
    public async Task U1_DeletingAnUnknownSystemGivesFalse() => Assert.False(await Usysteme.DeleteUsystemAsync($"X{stub.NewKey()}"));

    [Fact]
    public async Task U3_BothDateRangeFormsAnswerTheSame()
    {
        // The range is given once as separate year, month and day numbers and once as DateTime
        // values, and both must give the same single line.
        var teile = Zeilen(await Umsatz.LoadUmsatzKundeDateRangeAsync(1, 2023, 1, 1, 2024, 6, 30));
        Assert.Equal(["Classic 300"], teile);
        Assert.Equal(teile, Zeilen(await Umsatz.LoadUmsatzKundeDateRangeAsync(1, new DateTime(2023, 1, 1), new DateTime(2024, 6, 30))));
    }
}
