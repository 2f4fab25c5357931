/*
 * Tests the configurator client services for customers, settings, blacklists, notches, notes,
 * metals and surfaces against the server behind StubFixture. Each test gets its service through
 * stub.Get and checks a chain of add, load, save and delete calls in order. Most tests take an
 * owner key from stub.NewKey() and add one record under a second fresh key, so the exact-list
 * asserts also show that loads filter by owner. The failure tests show that services report a miss
 * in different ways: some return false, null or 0, and others throw an Exception whose message is
 * asserted, or an HttpRequestException.
 */
using Api.Gt.Client.Services.Konfigurator.FassungenMetallBlacklist;
using Api.Gt.Client.Services.Konfigurator.FassungOberflaechenBlacklist;
using Api.Gt.Client.Services.Konfigurator.Fassungen;
using Api.Gt.Client.Services.Konfigurator.Kerben;
using Api.Gt.Client.Services.Konfigurator.Kunden;
using Api.Gt.Client.Services.Konfigurator.Memoires;
using Api.Gt.Client.Services.Konfigurator.Metalle;
using Api.Gt.Client.Services.Konfigurator.OberflaecheProfilformBlacklist;
using Api.Gt.Client.Services.Konfigurator.Oberflaechen;

namespace Api.Gt.Client.Tests;

/// <summary>
/// Classes in the same xUnit collection share one StubFixture, and xUnit runs the tests of a
/// collection one at a time.
/// </summary>
[Collection("stub")]
public class KonfiguratorKundenTests(StubFixture stub)
{
    // The store never gives an id below 1.
    private const int Unbekannt = -1;

    /// <summary>
    /// Customers a and b come from two NewKey calls, and the list assert keeps only Kdnr values
    /// from a through b. It expects a to be below b and no other customer in that range, so that
    /// exactly A then B remain.
    /// </summary>
    [Fact]
    public async Task K1_CreatesLoadsSavesAndDeletesCustomers()
    {
        var kunden = stub.Get<IKundenService>();
        int a = stub.NewKey(), b = stub.NewKey();
        Assert.Equal(a, (await kunden.CreateKundeAsync(new() { Kdnr = a, Name = "A" })).Kdnr);
        await kunden.CreateKundeAsync(new() { Kdnr = b, Name = "B" });
        // Creating a second customer with a Kdnr that already exists returns null instead of
        // throwing.
        Assert.Null(await kunden.CreateKundeAsync(new() { Kdnr = a }));
        Assert.Equal(["A", "B"], (await kunden.LoadAllKundenAsync()).Where(k => k.Kdnr >= a && k.Kdnr <= b).Select(k => k.Name));

        // SaveKundeCompleteAsync returns the saved customer, and both the plain and the complete
        // load must then show the new name.
        Assert.Equal("A2", (await kunden.SaveKundeCompleteAsync(new() { Kdnr = a, Name = "A2" })).Name);
        Assert.Equal("A2", (await kunden.GetKundeAsync(a))!.Name);
        Assert.Equal("A2", (await kunden.GetKundeCompleteAsync(a))!.Name);
        // A delete reports true only once. After it, the load gives null and a second delete of
        // the same Kdnr gives false.
        Assert.True(await kunden.DeleteKundeAsync(a));
        Assert.Null(await kunden.GetKundeAsync(a));
        Assert.False(await kunden.DeleteKundeAsync(a));
    }

    [Fact]
    public async Task K2_AddsSavesLoadsAndDeletesSettingsOfACustomer()
    {
        var fassungen = stub.Get<IFassungsService>();
        int kunde = stub.NewKey();
        // The object returned by AddFassungAsync carries its server id, so renaming it and passing
        // it to SaveFassungenAsync updates that record instead of adding one.
        var krappen = await fassungen.AddFassungAsync(new() { KundeId = kunde, Name = "Krappen" });
        await fassungen.AddFassungAsync(new() { KundeId = kunde, Name = "Zarge" });
        // This Fassung belongs to another fresh customer, so the load for kunde must leave it out.
        await fassungen.AddFassungAsync(new() { KundeId = stub.NewKey(), Name = "fremd" });
        krappen.Name = "Krappen 6";
        Assert.True(await fassungen.SaveFassungenAsync(krappen));
        Assert.Equal(["Krappen 6", "Zarge"], (await fassungen.LoadFassungenForKundeAsync(kunde)).Select(f => f.Name));

        // Deleting needs both the customer and the Fassung id. The repeated delete gives false and
        // one Fassung remains.
        Assert.True(await fassungen.DeleteFassungAsync(kunde, krappen.Id));
        Assert.False(await fassungen.DeleteFassungAsync(kunde, krappen.Id));
        Assert.Single(await fassungen.LoadFassungenForKundeAsync(kunde));
    }

    [Fact]
    public async Task K3_BlacklistsSurfaceTypesOfASetting()
    {
        var blacklist = stub.Get<IFassungOberflaechenBlacklistService>();
        int fassung = stub.NewKey();
        Assert.True(await blacklist.AddOberflaechenToBlacklistAsync(fassung, 1));
        Assert.True(await blacklist.AddOberflaechenToBlacklistAsync(fassung, 2));
        Assert.True(await blacklist.AddOberflaechenToBlacklistAsync(stub.NewKey(), 3));
        // Entries are keyed by the pair of Fassung and Oberflaeche type. Adding (fassung, 2) again
        // gives false, and so does removing (fassung, 1) a second time, so only type 2 remains.
        Assert.False(await blacklist.AddOberflaechenToBlacklistAsync(fassung, 2));
        Assert.True(await blacklist.RemoveOberflaecheFromBlacklistAsync(fassung, 1));
        Assert.False(await blacklist.RemoveOberflaecheFromBlacklistAsync(fassung, 1));
        Assert.Equal([2], (await blacklist.LoadBlacklistOberflaechenItemsAsync(fassung)).Select(i => i.Typ));
    }

    [Fact]
    public async Task K4_BlacklistsMetalsOfASetting()
    {
        var blacklist = stub.Get<IFassungenMetallBlacklistService>();
        int fassung = stub.NewKey();
        // Adding returns the id of the new entry, and removal goes by that entry id rather than by
        // the pair, so gold holds an entry id.
        int gold = await blacklist.AddFassungMetallBlacklistItemsAsync(fassung, 1);
        await blacklist.AddFassungMetallBlacklistItemsAsync(fassung, 2);
        await blacklist.AddFassungMetallBlacklistItemsAsync(stub.NewKey(), 3);
        Assert.True(await blacklist.RemoveFassungMetallBlacklistItemsAsync(gold));
        Assert.Equal([2], (await blacklist.LoadFassungMetallBlacklistItemsAsync(fassung)).Select(i => i.MetallId));
    }

    [Fact]
    public async Task K5_AddsLoadsSavesAndDeletesNotches()
    {
        var kerben = stub.Get<IKerbenService>();
        int kunde = stub.NewKey();
        // AddKerbeToKundeAsync returns the stored notch with its id, which the later save, load
        // and delete calls use. After the delete, LoadKerbeAsync gives null.
        var v = await kerben.AddKerbeToKundeAsync(new() { Name = "V" }, kunde);
        await kerben.AddKerbeToKundeAsync(new() { Name = "U" }, kunde);
        await kerben.AddKerbeToKundeAsync(new() { Name = "fremd" }, stub.NewKey());
        v.Name = "V 90";
        Assert.True(await kerben.SaveKerbeAsync(v));
        Assert.Equal("V 90", (await kerben.LoadKerbeAsync(v.Id))!.Name);
        Assert.Equal(["V 90", "U"], (await kerben.LoadKerbenForKundeAsync(kunde)).Select(k => k.Name));

        Assert.True(await kerben.DeleteKerbeAsync(kunde, v.Id));
        Assert.Null(await kerben.LoadKerbeAsync(v.Id));
    }

    [Fact]
    public async Task K6_AddsLoadsAndDeletesNotes()
    {
        var memoires = stub.Get<IMemoireService>();
        int kunde = stub.NewKey();
        // The note is passed without a KundeId, and the returned note must carry the customer
        // given as the second argument.
        var anruf = await memoires.AddMemoireAsync(new() { Text = "Anruf" }, kunde);
        await memoires.AddMemoireAsync(new() { Text = "Muster" }, kunde);
        await memoires.AddMemoireAsync(new() { Text = "fremd" }, stub.NewKey());
        Assert.Equal(kunde, anruf.KundeId);
        Assert.True(await memoires.DeleteMemoireAsync(anruf.Id));
        Assert.Equal(["Muster"], (await memoires.LoadMemoiresForKundeAsync(kunde)).Select(m => m.Text));
    }

    [Fact]
    public async Task K7_LoadsAndSavesMetalsOfACustomer()
    {
        var metalle = stub.Get<IMetallService>();
        // This test takes no fresh key, because it uses customer 1 and its metals 1 and 2 from the
        // server's fixed data.
        Assert.Equal([1, 2], (await metalle.LoadMetalleFromKundeAsync(1)).Select(m => m.Id));
        var metall = await metalle.LoadMetallAsync(1, 2);
        Assert.Equal(2, metall.Id);
        metall.Name += " poliert";
        Assert.True(await metalle.SaveMetallAsync(metall));
        // The test compares against metall.Name after the change instead of a fixed string, so the
        // assert does not depend on the name the metal had before.
        Assert.Equal(metall.Name, (await metalle.LoadMetallAsync(1, 2)).Name);
        // Saving a metal whose id no stored metal has returns false instead of throwing.
        Assert.False(await metalle.SaveMetallAsync(new() { Id = Unbekannt }));
    }

    [Fact]
    public async Task K8_AddsSavesLoadsAndDeletesSurfaces()
    {
        var oberflaechen = stub.Get<IOberflaechenService>();
        int kunde = stub.NewKey();
        var matt = await oberflaechen.AddOberflaecheToKundeAsync(new() { Name = "matt" }, kunde);
        var glanz = await oberflaechen.AddOberflaecheToKundeAsync(new() { Name = "glanz" }, kunde);
        await oberflaechen.AddOberflaecheToKundeAsync(new() { Name = "fremd" }, stub.NewKey());
        matt.Name = "eismatt";
        Assert.True(await oberflaechen.SaveOberflaecheAsync(matt));
        // DeleteOberflaecheAsync takes the surface id first and the customer second, the reverse
        // of DeleteFassungAsync and DeleteKerbeAsync.
        Assert.True(await oberflaechen.DeleteOberflaecheAsync(glanz.Id, kunde));
        Assert.False(await oberflaechen.DeleteOberflaecheAsync(glanz.Id, kunde));
        Assert.Equal(["eismatt"], (await oberflaechen.LoadOberflaechenForKundeAsync(kunde)).Select(o => o.Name));
    }

    [Fact]
    public async Task K9_BlacklistsProfileShapesOfASurface()
    {
        var blacklist = stub.Get<IOberflaecheProfilformBlacklistService>();
        int oberflaeche = stub.NewKey();
        int rund = await blacklist.AddOberflaecheProfilformBlacklistItemsAsync(oberflaeche, 1);
        await blacklist.AddOberflaecheProfilformBlacklistItemsAsync(oberflaeche, 2);
        await blacklist.AddOberflaecheProfilformBlacklistItemsAsync(stub.NewKey(), 3);
        // A duplicate pair returns 0 instead of a new entry id. The metal blacklist throws on a
        // duplicate instead.
        Assert.Equal(0, await blacklist.AddOberflaecheProfilformBlacklistItemsAsync(oberflaeche, 2));
        Assert.True(await blacklist.RemoveOberflaecheProfilformBlacklistItemAsync(rund));
        Assert.False(await blacklist.RemoveOberflaecheProfilformBlacklistItemAsync(rund));
        // The load is given the surface key and must return only profile shape 2, since entry rund
        // was removed and shape 3 belongs to another key.
        Assert.Equal([2], (await blacklist.LoadOberflaecheProfilformBlacklistForKundeAsync(oberflaeche)).Select(i => i.ProfilformId));
    }

    /// <summary>
    /// A duplicate add and the removal of an unknown id both throw exactly Exception, because
    /// xUnit's ThrowsAsync rejects derived types. The message is the server's text with the ids
    /// filled in.
    /// </summary>
    [Fact]
    public async Task K4_FailedResultThrowsWithTheServersMessage()
    {
        var blacklist = stub.Get<IFassungenMetallBlacklistService>();
        int fassung = stub.NewKey();
        await blacklist.AddFassungMetallBlacklistItemsAsync(fassung, 1);
        var twice = await Assert.ThrowsAsync<Exception>(() => blacklist.AddFassungMetallBlacklistItemsAsync(fassung, 1));
        Assert.Equal($"Schon vorhanden: FassungId {fassung}, MetallId 1.", twice.Message);
        var unknown = await Assert.ThrowsAsync<Exception>(() => blacklist.RemoveFassungMetallBlacklistItemsAsync(Unbekannt));
        Assert.Equal($"Nicht gefunden: Id {Unbekannt}.", unknown.Message);
    }

    /// <summary>
    /// The notch service reports an unknown id as false for both save and delete.
    /// </summary>
    [Fact]
    public async Task K5_UnknownNotchGivesFalse()
    {
        var kerben = stub.Get<IKerbenService>();
        Assert.False(await kerben.SaveKerbeAsync(new() { Id = Unbekannt }));
        Assert.False(await kerben.DeleteKerbeAsync(stub.NewKey(), Unbekannt));
    }

    /// <summary>
    /// Deleting an unknown note surfaces the HTTP failure as HttpRequestException instead of
    /// returning false.
    /// </summary>
    [Fact]
    public async Task K6_DeletingAnUnknownNoteThrows() =>
        await Assert.ThrowsAsync<HttpRequestException>(() => stub.Get<IMemoireService>().DeleteMemoireAsync(Unbekannt));
}
