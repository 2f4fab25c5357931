using Api.Core.Models.Konfigurator.v4.Dto;
using Api.Core.Models.RestRequests.BestellungShop;
using Api.Gt.Client.Services.Konfigurator.Cache;
using Api.Gt.Client.Services.Konfigurator.Calculation;
using Api.Gt.Client.Services.Konfigurator.CustomerDoc;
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

namespace Api.Gt.Client.Tests;

/// <summary>
/// xUnit runs the tests of one collection one after another, not in parallel with each other.
/// StubFixture reaches the class through the primary constructor.
/// </summary>
[Collection("stub")]
public class KonfiguratorKatalogTests(StubFixture stub)
{
    /// <summary>
    /// The null-forgiving ! assumes the create succeeds. K10 shows that a repeated name for the
    /// same customer gives null instead.
    /// </summary>
    private async Task<KonfiguratorProfilFormDto> Profilform(int kunde, string name) =>
        (await stub.Get<IProfilformService>().CreateProfilformAsync(new() { KundeId = kunde, Name = name }))!;

    private async Task<KonfiguratorSternenhimmelDto> Himmel(int kunde, string name) =>
        (await stub.Get<ISternenhimmelService>().CreateSternenhimmelAsync(new() { KundeId = kunde, Name = name }))!;

    /// <summary>
    /// Used where a test only needs an order to exist for a customer: K20 needs its id, and K21
    /// counts and sums the orders.
    /// </summary>
    private async Task<int> Bestellen(int kunde, decimal summe) =>
        (await stub.Get<IOrderService>().SetOrderAsync(new() { KundeId = kunde, Summe = summe })).OrderId;

    [Fact]
    public async Task K10_ProfileShapes()
    {
        var formen = stub.Get<IProfilformService>();
        int kunde = stub.NewKey();
        var ring = await Profilform(kunde, "Ring");
        var band = await Profilform(kunde, "Band");
        // A second shape named Band for the same customer is refused: the create gives null rather
        // than a duplicate.
        Assert.Null(await formen.CreateProfilformAsync(new() { KundeId = kunde, Name = "Band" }));

        // After the rename the shapes are expected back in creation order, so Ring comes before
        // Bandring.
        band.Name = "Bandring";
        Assert.True(await formen.SaveProfilformAsync(band));
        Assert.Equal(["Ring", "Bandring"], (await formen.LoadProfilformenForKundeAsync(kunde))!.Select(f => f.Name));
        Assert.True(await formen.DeleteProfilformAsync(ring.Id));
        // The repeated delete answering false shows that delete reports whether anything was
        // removed.
        Assert.False(await formen.DeleteProfilformAsync(ring.Id));
        // Only band remains, and the simple load is checked by its id alone.
        Assert.Equal(band.Id, Assert.Single((await formen.LoadProfilformenSimpleForKundeAsync(kunde))!).Id);
    }

    [Fact]
    public async Task K11_Profiles()
    {
        var profile = stub.Get<IProfilService>();
        // The key stands in for a profile-shape id without a shape being created; the test expects
        // profiles to be accepted and grouped under it anyway.
        int form = stub.NewKey();
        var flach = await profile.CreateProfileAsync(new() { ProfilformId = form, Name = "Flach" });
        var rund = await profile.CreateProfileAsync(new() { ProfilformId = form, Name = "Rund" });

        // Making Rund the default is expected to leave Flach non-default, as the (name,
        // IstStandard) tuples below show.
        Assert.True(await profile.SetDefautProfileAsync(rund.Id));
        flach.Name = "Flach 2";
        Assert.True(await profile.SaveProfileAsync(flach));
        Assert.Equal([("Flach 2", false), ("Rund", true)], (await profile.LoadProfileForProfilformAsync(form)).Select(p => (p.Name, p.IstStandard)));
        Assert.True(await profile.DeleteProfileAsync(flach.Id));
        Assert.False(await profile.DeleteProfileAsync(flach.Id));
        Assert.Single(await profile.LoadProfileForProfilformAsync(form));
    }

    [Fact]
    public async Task K12_Stones()
    {
        var steine = stub.Get<ISteinService>();
        int kunde = stub.NewKey();
        // These two forms are expected before the test adds anything, and in this order.
        Assert.Equal(["Brillant", "Prinzess"], (await steine.LoadSteinformenAsync(1))!.Select(f => f.Name));

        var klein = (await steine.AddSteinToKundeAsync(new() { Typ = "Brillant", Preis = 10 }, kunde))!;
        await steine.AddSteinToKundeAsync(new() { Typ = "Brillant", Preis = 20 }, kunde);
        // Three stones go to one customer, two of type Brillant; the Saphir stone takes no part in
        // the filtered load below.
        await steine.AddSteinToKundeAsync(new() { Typ = "Saphir", Preis = 30 }, kunde);
        klein.Preis = 15;
        Assert.True(await steine.SaveSteinForKundeAsync(klein));
        // The load filters by customer and type together. It is expected to give the two Brillant
        // prices in adding order, the changed one now 15 instead of 10.
        Assert.Equal([15m, 20m], (await steine.LoadSteineFromKundeTypAsync(new() { KundeId = kunde, Typ = "Brillant" }))!.Select(s => s.Preis));
        Assert.True(await steine.DeleteSTeinAsync(klein.Id));
        Assert.False(await steine.DeleteSTeinAsync(klein.Id));
    }

    [Fact]
    public async Task K13_StarrySkyWithStonesAndPearlSettings()
    {
        var himmel = stub.Get<ISternenhimmelService>();
        int kunde = stub.NewKey();
        var nacht = await Himmel(kunde, "Nacht");
        var tag = await Himmel(kunde, "Tag");
        var stein = (await himmel.AddSternenhimmelSteinAsync(new() { Anzahl = 3 }, nacht.Id))!;
        var perle = (await himmel.AddSternenhimmelPerliererAsync(new() { Anzahl = 5 }, nacht.Id))!;
        // Parent id 0 is refused with null; the ! on the two adds above assumes a real sky id.
        Assert.Null(await himmel.AddSternenhimmelPerliererAsync(new(), 0));

        (nacht.Name, stein.Anzahl, perle.Anzahl) = ("Sternennacht", 4, 6);
        // Sky, stone and pearl setting are each saved on their own, and the reload has to show all
        // three changes.
        Assert.True(await himmel.SaveSternenhimmelAsync(nacht));
        Assert.True(await himmel.SaveSternenhimmelSteinAsync(stein));
        Assert.True(await himmel.SaveSternenhimmelPerliererAsync(perle));
        var geladen = await himmel.LoadSternenhimmelForKundeAsync(kunde);
        Assert.Equal(["Sternennacht", "Tag"], geladen.Select(h => h.Name));
        // The load nests each sky's Steine and Perlierer, so one call shows the stone count 4 and
        // pearl count 6 that were saved separately.
        Assert.Equal((4, 6), (Assert.Single(geladen[0].Steine).Anzahl, Assert.Single(geladen[0].Perlierer).Anzahl));

        Assert.True(await himmel.DeleteSternenhimmelPerliererAsync(perle.Id));
        Assert.True(await himmel.DeleteSternenhimmelAsync(tag.Id));
        Assert.False(await himmel.DeleteSternenhimmelAsync(tag.Id));
        // With Tag deleted one sky remains, and its pearl setting, deleted just before, no longer
        // appears.
        Assert.Empty(Assert.Single(await himmel.LoadSternenhimmelForKundeAsync(kunde)).Perlierer);
    }

    [Fact]
    public async Task K14_SubCustomers()
    {
        var sub = stub.Get<ISubKundenService>();
        int main = stub.NewKey();
        // Without an Id the save creates a sub-customer and returns the new id. With an Id, as
        // below, it updates that one and returns the same id.
        int nord = await sub.SaveSubKundeAsync(new() { Name = "Filiale" }, main);
        int sued = await sub.SaveSubKundeAsync(new() { Name = "Filiale Süd" }, main);

        Assert.Equal(nord, await sub.SaveSubKundeAsync(new() { Id = nord, Name = "Filiale Nord" }, main));
        Assert.Equal(["Filiale Nord", "Filiale Süd"], (await sub.LoadSubKundenAsync(main))!.Select(s => s.Name));
        // The check gives the main customer of a sub-customer, and 0 once that sub-customer is
        // deleted.
        Assert.Equal(main, await sub.CheckSubKundeAsync(sued));
        Assert.True(await sub.DeleteSubKundeAsync(sued));
        Assert.False(await sub.DeleteSubKundeAsync(sued));
        Assert.Equal(0, await sub.CheckSubKundeAsync(sued));
    }

    [Fact]
    public async Task K15_PriceInfo()
    {
        var info = stub.Get<IPreisInfoService>();
        int kunde = stub.NewKey();
        // A fresh customer has no price info, and the load gives null rather than throwing; K16
        // expects the opposite for technical info.
        Assert.Null(await info.LoadPreisInforForKundeAsync(kunde));
        Assert.True(await info.SavePreisInfoAsync(new() { KundeId = kunde, Aufschlag = 1.2m }));
        // A second save for the same customer replaces the first, so the load gives 1.5, not 1.2.
        Assert.True(await info.SavePreisInfoAsync(new() { KundeId = kunde, Aufschlag = 1.5m }));
        Assert.Equal(1.5m, (await info.LoadPreisInforForKundeAsync(kunde))!.Aufschlag);
        // An empty model, with KundeId 0, is refused with false.
        Assert.False(await info.SavePreisInfoAsync(new()));
    }

    [Fact]
    public async Task K16_TechnicalInfo()
    {
        var info = stub.Get<ITechInfoService>();
        int kunde = stub.NewKey();
        // Unlike price info, missing technical info surfaces as HttpRequestException from the
        // client.
        await Assert.ThrowsAsync<HttpRequestException>(() => info.LoadTechInforForKundeAsync(kunde));
        Assert.True(await info.SaveTechInfoAsync(new() { KundeId = kunde, Hinweis = "Polieren" }));
        Assert.True(await info.SaveTechInfoAsync(new() { KundeId = kunde, Hinweis = "Mattieren" }));
        Assert.Equal("Mattieren", (await info.LoadTechInforForKundeAsync(kunde)).Hinweis);
    }

    [Fact]
    public async Task K17_RingPriceIsComputedFromTheRequest()
    {
        var rechner = stub.Get<ICalculationService>();
        // Only the width differs, 4 against 8, and the price is expected to double exactly. The
        // test thus assumes a price proportional to width.
        var schmal = await rechner.CalculateKonfiRingAsync(new() { Ringweite = 54, Breite = 4, Hoehe = 1.5m });
        var breit = await rechner.CalculateKonfiRingAsync(new() { Ringweite = 54, Breite = 8, Hoehe = 1.5m });
        Assert.True(schmal.Preis > 0);
        Assert.Equal(2 * schmal.Preis, breit.Preis);
        // Without Breite the request is rejected and the client throws.
        await Assert.ThrowsAsync<HttpRequestException>(() => rechner.CalculateKonfiRingAsync(new() { Ringweite = 54, Hoehe = 1.5m }));
    }

    [Fact]
    public async Task K18_Orders()
    {
        var orders = stub.Get<IOrderService>();
        var order = await orders.CreateOrderAsync();
        (order.KundeId, order.Summe) = (stub.NewKey(), 100);
        int first = (await orders.SetOrderAsync(order)).OrderId;
        int vk = (await orders.SetOrderVkAsync(order)).OrderId;

        // Two submits of the same order give rising ids, the Vk submit yielding the larger one.
        Assert.True(first > 0 && vk > first);
        Assert.True(await orders.ReSetOrderAsync(new() { OrderId = vk }));
        // An empty order with no customer makes the client throw.
        await Assert.ThrowsAsync<HttpRequestException>(() => orders.SetOrderAsync(new()));
    }

    [Fact]
    public async Task K19_Offers()
    {
        var offers = stub.Get<IOfferService>();
        var offer = await offers.CreateOfferAsync();
        offer.KundeId = stub.NewKey();
        int first = (await offers.SetOfferAsync(offer)).OrderId;
        // Submitting the same offer again is expected to give a new, larger id each time, not the
        // first one.
        Assert.True(first > 0 && (await offers.SetOfferAsync(offer)).OrderId > first);
    }

    [Fact]
    public async Task K20_CustomerDocumentOfAnOrder()
    {
        var docs = stub.Get<ICustomerDocumentService>();
        int id = await Bestellen(stub.NewKey(), 1);
        // The document is tied to the order by its Id and answers that same id; an empty model
        // with id 0 makes the client throw.
        Assert.Equal(id, (await docs.SetCustomerDocAsync(new() { Id = id }, "AB-1")).OrderId);
        await Assert.ThrowsAsync<HttpRequestException>(() => docs.SetCustomerDocAsync(new(), "AB-2"));
    }

    [Fact]
    public async Task K21_SalesOverviewSumsTheOrders()
    {
        int kunde = stub.NewKey();
        await Bestellen(kunde, 100);
        await Bestellen(kunde, 50.5m);
        var uebersicht = await stub.Get<IStatistikService>().LoadKonfiguratorUmsatzUebersichtAsync(kunde);
        // Orders of 100 and 50.5 give count 2 and sales 150.5; decimals keep the sum exact.
        Assert.Equal((2, 150.5m), (uebersicht.Anzahl, uebersicht.Umsatz));
    }

    /// <summary>
    /// The cache clear is expected to answer true.
    /// </summary>
    [Fact]
    public async Task K22_ClearsTheCaches() => Assert.True(await stub.Get<ICacheService>().ClearCacheAsync());

    // Branch tests of issue 5

    [Fact]
    public async Task K10_NameExistsOnlyForAStoredName()
    {
        int kunde = stub.NewKey();
        await Profilform(kunde, "Memoire");
        // The name check goes by customer and name: the stored Memoire gives true, a name never
        // stored gives false.
        Assert.True(await stub.Get<IProfilformService>().CheckIfProfilformNameExistsAsync(kunde, "Memoire"));
        Assert.False(await stub.Get<IProfilformService>().CheckIfProfilformNameExistsAsync(kunde, "Solitär"));
    }

    [Fact]
    public async Task K12_FailedResultGivesNull() =>
        Assert.Null(await stub.Get<ISteinService>().LoadSteineFromKundeTypAsync(new() { KundeId = stub.NewKey() }));

    [Fact]
    public async Task K13_DeletingAStoneAnswersTheResultData()
    {
        var himmel = stub.Get<ISternenhimmelService>();
        var stein = (await himmel.AddSternenhimmelSteinAsync(new() { Anzahl = 1 }, (await Himmel(stub.NewKey(), "Nacht")).Id))!;
        // The stone delete answers true once and false the second time, as the other deletes do.
        Assert.True(await himmel.DeleteSternenhimmelSteinAsync(stein.Id));
        Assert.False(await himmel.DeleteSternenhimmelSteinAsync(stein.Id));
    }

    [Fact]
    public async Task K18_ReSetOfAnUnknownOrderGivesFalse() =>
        Assert.False(await stub.Get<IOrderService>().ReSetOrderAsync(new() { OrderId = 0 }));
}
