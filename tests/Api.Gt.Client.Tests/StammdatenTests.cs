/*
 * Checks the Stammdaten client services against the fixed data the server starts with. Read-only
 * tests compare exact values, counts and orders from that data. Tests that write either use NewKey
 * values, as S2, S6 and S7 do, or remove what they add, as S13 does, so that the fixed lists the
 * other tests expect stay unchanged. Loads that return a file are checked by deserializing their
 * Content with System.Text.Json and counting the items.
 */
using System.Globalization;
using System.Text.Json;
using Api.Core.Models.RestRequests;
using Api.Core.Models.RestRequests.Stammaten;
using Api.Core.Models.Stammdaten;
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
using Api.Gt.Client.Services.Stammdaten.Metall;
using Api.Gt.Client.Services.Stammdaten.Preise;
using Api.Gt.Client.Services.Stammdaten.Stuecklisten;
using Api.Gt.Client.Services.Stammdaten.Vertreter;
using Api.Gt.Client.Services.Stammdaten.Waehrungen;

namespace Api.Gt.Client.Tests;

/// <summary>
/// Master data S1-S17 against the seed file of the stub (stubs/ApiGtServer/seed.json).
/// </summary>
[Collection("stub")]
public class StammdatenTests(StubFixture stub)
{
    [Fact]
    public async Task S1_LoadsSearchesAndListsArticles()
    {
        // Nummern turns each result into its article numbers, so these asserts compare ordered
        // string lists.
        var artikel = stub.Get<IArtikelService>();
        Assert.Equal(["TR-100", "TR-200", "VR-10"], Nummern(await artikel.LoadAllArtikelAsync()));
        Assert.Equal(["TR-100", "TR-200"], Nummern(await artikel.LoadArtikelByArtikelgruppeAsync(1)));
        // LoadAllByJsonFileAsync returns a result whose Content is JSON for the same three
        // articles.
        Assert.Equal(3, JsonSerializer.Deserialize<List<ArtikelBase>>((await artikel.LoadAllByJsonFileAsync()).Content)!.Count);
        // The lookup goes by Artikelnummer. VR-10 is in group 2, which is why the load for group 1
        // above leaves it out.
        Assert.Equal(2, (await artikel.LoadArtikelByIdAsync(new ArtikelRestRequest { Artikelnummer = "VR-10" })).Artikelgruppe);
        // The search term matches TR-100 and TR-200 but not VR-10.
        Assert.Equal(["TR-100", "TR-200"], Nummern(await artikel.SearchArtikelAsync(new ArtikelSucheRestRequest { Suchbegriff = "trauring" })));
        // Only TR-100 and TR-200 are CNC articles, and LoadCncArtikelAsync fetches one of them by
        // its number.
        Assert.Equal(["TR-100", "TR-200"], (await artikel.LoadAllCncArtikelAsync()).Select(a => a.Artikelnummer));
        Assert.Equal("TR-200", (await artikel.LoadCncArtikelAsync("TR-200")).Artikelnummer);
        Assert.Equal(["TR-100", "TR-200", "VR-10"], (await artikel.LoadAllArtikelnummernAsync()).Select(a => a.Artikelnummer));
    }

    [Fact]
    public async Task S2_SavesArticleExtraTexts()
    {
        var zusatz = stub.Get<IArtikelZusatzService>();
        // Two fresh Z- numbers are saved together as a list, and then a alone is saved with a new
        // text.
        string a = $"Z-{stub.NewKey()}", b = $"Z-{stub.NewKey()}";
        await zusatz.SaveArtikelZusatzListAsync([new() { Artikelnummer = a, Text = "matt" }, new() { Artikelnummer = b, Text = "poliert" }]);
        await zusatz.SaveArtikelZusatzAsync(new() { Artikelnummer = a, Text = "eismatt" });
        // ToDictionary throws on a duplicate Artikelnummer, so this line also shows that the
        // second save of a replaced its text instead of adding a second entry.
        var texte = (await zusatz.LoadAllArtikelZusatzAsync()).ToDictionary(t => t.Artikelnummer, t => t.Text);
        // a reads eismatt after its second save, and b still reads poliert from the list save.
        Assert.Equal(("eismatt", "poliert"), (texte[a], texte[b]));
    }

    [Fact]
    public async Task S3_LoadsDescriptionCatalog() =>
        Assert.Equal("Steinbesatz", (await stub.Get<IArtikelBeschreibungService>().LoadBeschreibungByIdAsync(2)).Text);

    [Fact]
    public async Task S4_LoadsArticleGroups() =>
        Assert.Equal([1, 2], (await stub.Get<IArtikelgruppenService>().LoadArtikelgruppenAsync()).Select(g => g.Agr));

    [Fact]
    public async Task S5_ChecksCalculationData()
    {
        var kalkulation = stub.Get<ICalculationDataService>();
        // One method name takes two request types, one for the article alone and one with a
        // Legierung. TR-200 has 750 but not 585.
        Assert.True(await kalkulation.KalkulationExistAsync(new KalkulationExistsRestRequest { Artikelnummer = "TR-100" }));
        Assert.False(await kalkulation.KalkulationExistAsync(new KalkulationExistsRestRequest { Artikelnummer = "VR-10" }));
        Assert.True(await kalkulation.KalkulationExistAsync(new KalkulationLegierungExistsRestRequest { Artikelnummer = "TR-200", Legierung = 750 }));
        Assert.False(await kalkulation.KalkulationExistAsync(new KalkulationLegierungExistsRestRequest { Artikelnummer = "TR-200", Legierung = 585 }));
        // Only TR-100 and TR-200 have calculation data, which matches VR-10 being reported false
        // above.
        Assert.Equal(["TR-100", "TR-200"], await kalkulation.GetAllKalkulationArtikel());
    }

    [Fact]
    public async Task S6_LoadsDebtorsAndSavesTheirConfig()
    {
        var debitoren = stub.Get<IDebitorenService>();
        Assert.Equal("Goldschmiede Wien", (await debitoren.LoadDebitorAsync(2)).Name);
        Assert.Equal([1, 2, 3], (await debitoren.LoadDebitorenAsync()).Select(d => d.Kdnr));
        // Country 1 gives debtors 1 and 3, and Vertreter 2 gives debtors 2 and 3, so debtor 3
        // appears in both.
        Assert.Equal([1, 3], (await debitoren.LoadDebitorenByCountryAsync(1)).Select(d => d.Kdnr));
        Assert.Equal([2, 3], (await debitoren.LoadDebitorenByVertreterAsync(2)).Select(d => d.Kdnr));
        // Only debtors with geo data are returned, and their Longitude values are compared as
        // doubles.
        Assert.Equal([9.18, 16.37], (await debitoren.LoadDebitorenWithGeoAsync()).Select(d => d.Longitude));

        int kdnr = stub.NewKey();
        // The config for the fresh Kdnr is written through IDebitorenService and then through
        // IDebitorenConfigService. Each save returns what it stored, and the second save replaces
        // Waenr 2 with 1.
        Assert.Equal(2, (await debitoren.SaveDebitorConfigAsync(new DebitorConfig { Kdnr = kdnr, Waenr = 2 })).Waenr);
        Assert.Equal(2, (await debitoren.LoadDebitorConfigAsync(kdnr)).Waenr);
        var config = stub.Get<IDebitorenConfigService>();
        Assert.Equal(1, (await config.SaveDebitorConfigAsync(new DebitorConfig { Kdnr = kdnr, Waenr = 1 })).Waenr);
        Assert.Equal(1, (await config.LoadDebitorConfigAsync(kdnr)).Waenr);
    }

    [Fact]
    public async Task S7_KeepsCustomerListsAndTheirEntries()
    {
        var listen = stub.Get<IDebitorenListenService>();
        int kdnr = stub.NewKey();
        // Creating a list also adds one entry for each Kdnr in Debitoren, so Messe starts with
        // debtors 1 and 2 and Herbst with debtor 3.
        var messe = await listen.CreateKundenListeAsync(new CreateListItemRestRequest { Kdnr = kdnr, Name = "Messe", Debitoren = [1, 2] });
        await listen.CreateKundenListeAsync(new CreateListItemRestRequest { Kdnr = kdnr, Name = "Herbst", Debitoren = [3] });
        Assert.Equal(["Messe", "Herbst"], (await listen.GetKundenListsAsync(kdnr)).Select(l => l.Name));

        // The added entry has its own Id, which RemoveItemFromListAsync uses. Entries come back in
        // the order they were added, as (ListId, Kdnr) pairs.
        var eintrag = await listen.AddListItemToListAsync(new KundenListeItem { ListId = messe.Id, Kdnr = 3 });
        Assert.Equal([(messe.Id, 1), (messe.Id, 2), (messe.Id, 3)], (await listen.GetKundenListItemsAsync(messe.Id)).Select(e => (e.ListId, e.Kdnr)));
        Assert.True(await listen.RemoveItemFromListAsync(eintrag.Id));
        Assert.Equal([1, 2], (await listen.GetKundenListItemsAsync(messe.Id)).Select(e => e.Kdnr));

        // Deleting a list removes its entries too, and the other list of the same Kdnr remains.
        Assert.True(await listen.DeleteListAsync(messe.Id));
        Assert.Equal(["Herbst"], (await listen.GetKundenListsAsync(kdnr)).Select(l => l.Name));
        Assert.Empty(await listen.GetKundenListItemsAsync(messe.Id));
    }

    [Fact]
    public async Task S8_LoadsMetalColours() =>
        Assert.Equal([1, 2, 3], (await stub.Get<IFarbenService>().LoadAllFarbenAsync()).Select(f => f.Farbnr));

    [Fact]
    public async Task S9_LoadsColourSurcharges()
    {
        // The culture is set before the one call in this test that passes a double, 3.5.
        CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo("de-DE");
        var zuschlaege = stub.Get<IFarbzuschlagService>();
        // Colour 3 at 3.5 gives 15. Colour 2 has two surcharges, and the unfiltered load lists
        // those of colour 2 before the one of colour 3.
        Assert.Equal(15m, (await zuschlaege.LoadFarbZuschlagAsync(3, 3.5)).Zuschlag);
        Assert.Equal([20m, 30m], (await zuschlaege.LoadFarbZuschlaegeAsync(2)).Select(z => z.Zuschlag));
        Assert.Equal([20m, 30m, 15m], (await zuschlaege.LoadFarbZuschlaegeAsync()).Select(z => z.Zuschlag));
    }

    [Fact]
    public async Task S10_LoadsFinenessGrades() =>
        Assert.Equal(["585", "750"], (await stub.Get<IFeingehaltService>().LoadAllFeingehalteAsync()).Select(f => f.Bezeichnung));

    [Fact]
    public async Task S11_LoadsCustomerSales()
    {
        var umsatz = stub.Get<IKundenUmsatzService>();
        // The result is nullable, because an unknown Kdnr gives null, as S11_FailedResultGivesNull
        // checks.
        Assert.Equal(12500.50m, (await umsatz.LoadUmsatzAsync(1))!.Umsatz);
        Assert.Equal([1, 2], (await umsatz.LoadAllAsync())!.Select(u => u.Kdnr));
    }

    [Fact]
    public async Task S12_LoadsCountries()
    {
        var laender = stub.Get<ILaenderService>();
        Assert.Equal([1, 2, 3], (await laender.LoadLaenderAsync()).Select(l => l.Landnr));
        Assert.Equal("Schweiz", (await laender.LoadLandAsync(3)).Bezeichnung);
    }

    [Fact]
    public async Task S13_SavesAndDeletesMetals()
    {
        var metalle = stub.Get<IMetallService>();
        // SaveMetallAsync creates a metal that has no Id and updates the returned object that has
        // one. The list assert expects exactly the fixed metals 1 and 2 followed by the new one.
        var palladium = await metalle.SaveMetallAsync(new Metall { Bezeichnung = "Palladium" });
        palladium.Bezeichnung = "Palladium 950";
        await metalle.SaveMetallAsync(palladium);
        Assert.Equal("Palladium 950", (await metalle.LoadMetallAsync(palladium.Id)).Bezeichnung);
        Assert.Equal([1, 2, palladium.Id], (await metalle.LoadMetalleAsync()).Select(m => m.Id));
        // After the delete, the list is back to the two fixed metals.
        Assert.True(await metalle.DeleteMetallAsync(palladium.Id));
        Assert.Equal([1, 2], (await metalle.LoadMetalleAsync()).Select(m => m.Id));
    }

    [Fact]
    public async Task S14_LoadsPricesAndPriceBases()
    {
        var preise = stub.Get<IPreisService>();
        // Basis 1 holds the prices 300 and 350, and the file for Basis 2 holds three price items.
        Assert.Equal([300m, 350m], (await preise.LoadAllPreiseAsync(1)).Select(p => p.Preis));
        Assert.Equal(3, JsonSerializer.Deserialize<List<ArtikelPreisItem>>((await preise.LoadAllPreiseByFileAsync(2)).Content)!.Count);
        var auswahl = new ArtikelPreisRestRequest { BasisId = 2, Artikelnummern = ["TR-200", "VR-10"] };
        // For Basis 2, selecting TR-200 and VR-10 gives 370 and 900.
        Assert.Equal([370m, 900m], (await preise.LoadPreiseAsync(auswahl)).Select(p => p.Preis));
        Assert.Equal([300m, 320m], (await preise.LoadArtikelPreisinfoAsync(new ArtikelPreisInfoRestRequest { Artikelnummer = "TR-100" })).Select(p => p.Preis));
        var paar = new PaarpreisRestRequest { BasisId = 2, ArtikelnummerDame = "TR-100", ArtikelnummerHerr = "VR-10" };
        // The pair price for TR-100 in Basis 2 is 320, the second of its two price infos above.
        // VR-10 gives 900 again.
        Assert.Equal([320m, 900m], (await preise.LoadPaarpreiseAsync(paar)).Select(p => p.Preis));
        // Basis 2 is the current one, out of bases 1 and 2.
        Assert.Equal(2, await preise.LoadCurrentBasisAsync());
        Assert.Equal([1, 2], await preise.LoadAllBasisAsync());
    }

    [Fact]
    public async Task S15_LoadsBillsOfMaterials()
    {
        var stuecklisten = stub.Get<IStuecklistenService>();
        // VR-10 has two parts, and the full list has one row per part, so VR-10 appears twice
        // before TR-100.
        Assert.Equal(["FS-4", "BR-3"], (await stuecklisten.LoadStuecklisteAsync(new StuecklistenRequest { Artikelnummer = "VR-10" }))!.Select(t => t.Teilenummer));
        Assert.Equal(["VR-10", "VR-10", "TR-100"], (await stuecklisten.LoadStuecklistenAsync())!.Select(t => t.Artikelnummer));
    }

    [Fact]
    public async Task S16_LoadsRepresentatives()
    {
        var vertreter = stub.Get<IVertreterService>();
        // Both loads return nullable results, so the asserts dereference them with the
        // null-forgiving operator.
        Assert.Equal([1, 2], (await vertreter.LoadVertreterAsync())!.Select(v => v.Vernr));
        Assert.Equal("Lukas Huber", (await vertreter.LoadVertreterAsync(2))!.Name);
    }

    [Fact]
    public async Task S17_LoadsCurrencies()
    {
        var waehrungen = stub.Get<IWaehrungsService>();
        Assert.Equal([1, 2], (await waehrungen.LoadWaehrungenAsync())!.Select(w => w.Waenr));
        Assert.Equal("CHF", (await waehrungen.LoadWaehrungAsync(2))!.Bezeichnung);
    }

    // Branch tests named by issue 7.
    [Fact]
    public async Task S6_UnknownDebtorGivesNullButItsConfigServiceThrows()
    {
        Assert.Null(await stub.Get<IDebitorenService>().LoadDebitorAsync(stub.NewKey()));
        // The config service fails on an unknown key with HttpRequestException, while the debtor
        // load above returns null for the same kind of key.
        await Assert.ThrowsAsync<HttpRequestException>(() => stub.Get<IDebitorenConfigService>().LoadDebitorConfigAsync(stub.NewKey()));
    }

    [Fact]
    public async Task S7_ListThatAddsNothingGivesNull()
    {
        var listen = stub.Get<IDebitorenListenService>();
        int kdnr = stub.NewKey();
        // A list with no Debitoren adds no entries, returns null and is not stored, so the fresh
        // Kdnr has no lists.
        Assert.Null(await listen.CreateKundenListeAsync(new CreateListItemRestRequest { Kdnr = kdnr, Name = "leer" }));
        Assert.Empty(await listen.GetKundenListsAsync(kdnr));
    }

    [Fact]
    public async Task S9_WhiteGoldSurchargesAreColourTwos() =>
        Assert.Equal([(3.5m, 20m), (5m, 30m)], (await stub.Get<IFarbzuschlagService>().LoadAllWeissgoldZuschlaegeAsync()).Select(z => (z.Breite, z.Zuschlag)));

    [Fact]
    public async Task S11_FailedResultGivesNull() =>
        Assert.Null(await stub.Get<IKundenUmsatzService>().LoadUmsatzAsync(stub.NewKey()));

    [Fact]
    public async Task S13_DeletingUnknownMetalGivesFalse() =>
        Assert.False(await stub.Get<IMetallService>().DeleteMetallAsync(stub.NewKey()));

    /// <summary>
    /// Keeps only the Artikelnummer of each article, in the order the service returned them.
    /// </summary>
    private static IEnumerable<string> Nummern(IEnumerable<ArtikelBase> artikel) => artikel.Select(a => a.Artikelnummer);
}
