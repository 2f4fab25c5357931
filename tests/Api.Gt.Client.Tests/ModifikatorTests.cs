/*
 * Tests IModifikatorService against the server behind StubFixture for articles, variants, their
 * parts and files, Oberflaechen configs, profile groups and Facon prices. Article numbers are "M"
 * plus a NewKey value, so tests that expect null for a duplicate number depend on NewKey keeping
 * the numbers of different tests apart. The Cycle helper runs one add, change, save and delete
 * sequence for any part type and returns the part it kept. Tests nest later cycles under that
 * part, for example by using a kept Fassung as the parent of a Stein cycle. Each test then loads
 * the owner and checks that exactly the kept part, with its change, is left.
 */
using Api.Core.Models.Modifikator.Dto.Artikel;
using Api.Core.Models.Modifikator.Dto.Varianten;
using Api.Core.Models.Modifikator.RestRequests;
using Api.Gt.Client.Services.Modifikator;

namespace Api.Gt.Client.Tests;

[Collection("stub")]
public class ModifikatorTests(StubFixture stub)
{
    /// <summary>
    /// Every test and helper reaches the service through this property, which calls stub.Get on
    /// each access.
    /// </summary>
    private IModifikatorService M => stub.Get<IModifikatorService>();

    /// <summary>
    /// Returns the create request as the server sends it back, with Id filled in. M1 uses it for
    /// its id and also passes it back to try creating the same article twice.
    /// </summary>
    private Task<CreateConfiArtikelRequest> NeuerArtikel() => M.CreateConfiArtikelAsync(new() { Artikelnummer = "M" + stub.NewKey() });

    /// <summary>
    /// Creates an article, then a variant whose ArtikelId points to it, and returns both ids.
    /// </summary>
    private async Task<(int Artikel, int Variante)> ArtikelMitVariante()
    {
        int artikel = (await NeuerArtikel()).Id;
        return (artikel, (await M.CreateVarianteAsync(new() { ArtikelId = artikel })).Id);
    }

    // Adds two parts, saves the first changed and deletes the second (again: nothing left to delete).
    private static async Task<T> Cycle<T>(T first, T second, Func<T, Task<T>> add, Func<T, Task<T>> save, Func<int, Task<bool>> delete, Func<T, int> id, Action<T> change)
    {
        // add must return the stored part with its id. The first part is kept for the save check,
        // and only the id of the second is needed to delete it.
        var kept = await add(first);
        int gone = id(await add(second));
        // change mutates the kept object in place, so save receives the changed part. This helper
        // only checks that save keeps the id, and the caller checks the change by loading the
        // owner.
        change(kept);
        Assert.Equal(id(kept), id(await save(kept)));
        Assert.True(await delete(gone));
        Assert.False(await delete(gone));
        return kept;
    }

    [Fact]
    public async Task M1_CreatesLoadsListsSavesAndDeletesArtikel()
    {
        // Article a gets a file and is set active while b stays as created, so the active list
        // must contain a and not b.
        var (a, b) = (await NeuerArtikel(), await NeuerArtikel());
        // Creating an article with an Artikelnummer that already exists returns null.
        Assert.Null(await M.CreateConfiArtikelAsync(a));
        int file = (await M.AddFileToArtikelAsync(new() { Dateiname = "a.json" }, a.Id)).Id;
        Assert.Equal(a.Artikelnummer, (await M.LoadArtikelFromFileIdAsync(file)).Artikelnummer);
        var full = await M.LoadArtikelAsync(a.Id);
        full.Aktiv = true;
        Assert.True(await M.SaveArtikelAsync(full));
        ArtikelDto[] loaded = [await M.LoadArtikelAsync(a.Id), await M.LoadArtikelSimpleAsync(a.Id), await M.LoadArtikelForPreislisteAsync(a.Id),
            await M.LoadArtikelFromArtnrAsync(a.Artikelnummer!), await M.LoadArtikelFromArtnrSimpleAsync(a.Artikelnummer!)];
        Assert.All(loaded, x => Assert.True(x.Id == a.Id && x.Aktiv));
        // All five loads return the same active article, but only LoadArtikelAsync and
        // LoadArtikelFromArtnrAsync include files, which gives the counts 1, 0, 0, 1, 0 for the
        // single file added above.
        Assert.Equal([1, 0, 0, 1, 0], loaded.Select(x => x.Files.Count));
        // Superset is used instead of Equal because the list also holds articles created by other
        // tests.
        Assert.Superset(new HashSet<int> { a.Id, b.Id }, (await M.ListArtikelAsync()).Select(x => x.Id).ToHashSet());
        var active = (await M.ListArtikelActiveAsync()).Select(x => x.Id).ToList();
        Assert.True(active.Contains(a.Id) && !active.Contains(b.Id));
        Assert.True(await M.DeleteArtikelAsync(a.Id));
        Assert.False(await M.DeleteArtikelAsync(a.Id));
    }

    [Fact]
    public async Task M1_ChecksArtikelnummerAndThrowsOnUnknownArtikel()
    {
        Assert.True(await M.CheckIfArtikelExistsAsync((await NeuerArtikel()).Artikelnummer!));
        Assert.False(await M.CheckIfArtikelExistsAsync("M" + stub.NewKey()));
        // An unknown article id surfaces as HttpRequestException, not as null.
        await Assert.ThrowsAsync<HttpRequestException>(() => M.LoadArtikelAsync(stub.NewKey()));
    }

    [Fact]
    public async Task M2_ImportsArtikel()
    {
        var request = new ImportArtikelDataRequest { Artikelnummer = "M" + stub.NewKey() };
        int id = (await M.ImportArtikelAsync(request)).Id;
        Assert.Equal(request.Artikelnummer, (await M.LoadArtikelAsync(id)).Artikelnummer);
        // Importing the same request again returns null, so import also refuses an Artikelnummer
        // that already exists.
        Assert.Null(await M.ImportArtikelAsync(request));
    }

    [Fact]
    public async Task M3_CreatesLoadsUpdatesAndDeletesVarianten()
    {
        var (a, v) = await ArtikelMitVariante();
        // w is created with Bezeichnung B while v is renamed to A, so the two loads show that the
        // update touched only v.
        int w = (await M.CreateVarianteAsync(new() { ArtikelId = a, Bezeichnung = "B" })).Id;
        var variante = await M.LoadVarianteAsync(v);
        variante.Bezeichnung = "A";
        Assert.True(await M.UpdateVarianteAsync(variante));
        Assert.Equal("A", (await M.LoadVarianteAsync(v)).Bezeichnung);
        Assert.Equal("B", (await M.LoadVarianteAsync(w)).Bezeichnung);
        Assert.True(await M.DeleteVarianteAsync(w));
        // A deleted variant fails to load with HttpRequestException. Creating a variant under an
        // article key that was never created returns null.
        await Assert.ThrowsAsync<HttpRequestException>(() => M.LoadVarianteAsync(w));
        Assert.Null(await M.CreateVarianteAsync(new() { ArtikelId = stub.NewKey() }));
    }

    [Fact]
    public async Task M3_TellsWhetherAVarianteUsesAFile()
    {
        var (a, v) = await ArtikelMitVariante();
        var file = await M.AddFileToArtikelAsync(new() { Dateiname = "r.png" }, a);
        // The file returned for the article is attached to the variant, which puts it in use. A
        // second article file attached to nothing must report false.
        await M.AddFileToVarianteAsync(file, v);
        Assert.True(await M.IsFileInUseAsync(file.Id));
        Assert.False(await M.IsFileInUseAsync((await M.AddFileToArtikelAsync(new(), a)).Id));
    }

    [Fact]
    public async Task M4_LoadsAndSavesOberflaechenConfigs()
    {
        Assert.Contains(await M.LoadOberflaechenConfigsAsync(), c => c.Bezeichnung == "Poliert");
        var config = await M.LoadOberflaechenConfigByIdAsync(2);
        // Config 2 is fixed data that other runs also write, so the test saves a Bezeichnung
        // containing a fresh key and compares against that string instead of a constant.
        config.Bezeichnung = "Matt " + stub.NewKey();
        Assert.Equal(config.Bezeichnung, (await M.SaveOberflaechenConfig(config)).Bezeichnung);
        Assert.Equal(config.Bezeichnung, (await M.LoadOberflaechenConfigByIdAsync(2)).Bezeichnung);
        await Assert.ThrowsAsync<HttpRequestException>(() => M.LoadOberflaechenConfigByIdAsync(stub.NewKey()));
    }

    [Fact]
    public async Task M5_AddsSavesAndDeletesScheiben()
    {
        var (a, v) = await ArtikelMitVariante();
        // After each Cycle, exactly one Scheibe is left per owner, so Single() checks the delete
        // and reads back the Breite set by change: 4 on the article and 5 on the variant.
        await Cycle(new ArtikelScheibeDto { ArtikelId = a }, new() { ArtikelId = a }, M.AddScheibeToArtikelAsync, M.SaveArtikelScheibeAsync, M.DeleteArtikelScheibeAsync, x => x.Id, x => x.Breite = 4);
        await Cycle(new VariantScheibeDto { VarianteId = v }, new() { VarianteId = v }, M.AddScheibeToVarianteAsync, M.SaveVariantScheibeAsync, M.DeleteVariantScheibeAsync, x => x.Id, x => x.Breite = 5);
        Assert.Equal(4, (await M.LoadArtikelAsync(a)).Scheiben.Single().Breite);
        Assert.Equal(5, (await M.LoadVarianteAsync(v)).Scheiben.Single().Breite);
    }

    [Fact]
    public async Task M6_AddsSavesAndDeletesFassungenAndSteine()
    {
        var (a, v) = await ArtikelMitVariante();
        // The Id of the kept Fassung becomes the FassungId of the Stein cycle, so the surviving
        // Stein is nested under the surviving Fassung. The final loads reach it through
        // Fassungen.Single().Steine.
        int f = (await Cycle(new ArtikelFassungDto { ArtikelId = a }, new() { ArtikelId = a }, M.AddFassungToArtikelAsync, M.SaveArtikelFassungAsync, M.DeleteArtikelFassungAsync, x => x.Id, x => x.Bezeichnung = "Krappe")).Id;
        await Cycle(new ArtikelSteinDto { FassungId = f }, new() { FassungId = f }, M.AddSteinToFassungAsync, M.SaveArtikelSteinAsync, M.DeleteArtikelSteinAsync, x => x.Id, x => x.Farbe = "Rubin");
        int g = (await Cycle(new VariantFassungDto { VarianteId = v }, new() { VarianteId = v }, M.AddFassungToVarianteAsync, M.SaveVariantFassungAsync, M.DeleteVariantFassungAsync, x => x.Id, x => x.Bezeichnung = "Zarge")).Id;
        await Cycle(new VariantSteinDto { FassungId = g }, new() { FassungId = g }, M.AddSteinToVariantFassungAsync, M.SaveVariantSteinAsync, M.DeleteVariantSteinAsync, x => x.Id, x => x.Farbe = "Saphir");
        var artikel = (await M.LoadArtikelAsync(a)).Fassungen.Single();
        var variante = (await M.LoadVarianteAsync(v)).Fassungen.Single();
        // The Bezeichnung and Farbe are compared as one tuple, so a mismatch in either fails the
        // same assert.
        Assert.Equal(("Krappe", "Rubin"), (artikel.Bezeichnung, artikel.Steine.Single().Farbe));
        Assert.Equal(("Zarge", "Saphir"), (variante.Bezeichnung, variante.Steine.Single().Farbe));
    }

    [Fact]
    public async Task M7_AddsSavesAndDeletesKerben()
    {
        var (a, v) = await ArtikelMitVariante();
        // This follows the same pattern as the Scheiben: Tiefe 1 is read back from the article and
        // 2 from the variant.
        await Cycle(new ArtikelKerbeDto { ArtikelId = a }, new() { ArtikelId = a }, M.AddKerbeToArtikelAsync, M.SaveArtikelKerbeAsync, M.DeleteArtikelKerbeAsync, x => x.Id, x => x.Tiefe = 1);
        await Cycle(new VariantKerbeDto { VarianteId = v }, new() { VarianteId = v }, M.AddKerbeToVarianteAsync, M.SaveVariantKerbeAsync, M.DeleteVariantKerbeAsync, x => x.Id, x => x.Tiefe = 2);
        Assert.Equal(1, (await M.LoadArtikelAsync(a)).Kerben.Single().Tiefe);
        Assert.Equal(2, (await M.LoadVarianteAsync(v)).Kerben.Single().Tiefe);
    }

    [Fact]
    public async Task M8_AddsAndDeletesFilesOfArtikelAndVariante()
    {
        var (a, v) = await ArtikelMitVariante();
        // Article files are deleted with DeleteFileAsync and variant files with
        // DeleteVariantFileAsync. After first is deleted, only second remains on the article, and
        // the variant has no file left.
        int first = (await M.AddFileToArtikelAsync(new() { Dateiname = "a.stl" }, a)).Id;
        int second = (await M.AddFileToArtikelAsync(new() { Dateiname = "b.stl" }, a)).Id;
        int variant = (await M.AddFileToVarianteAsync(new() { Dateiname = "c.stl" }, v)).Id;
        Assert.Equal("c.stl", (await M.LoadVarianteAsync(v)).Files.Single().Dateiname);
        Assert.True(await M.DeleteFileAsync(first));
        Assert.True(await M.DeleteVariantFileAsync(variant));
        Assert.False(await M.DeleteVariantFileAsync(variant));
        Assert.Equal(second, (await M.LoadArtikelAsync(a)).Files.Single().Id);
        Assert.Empty((await M.LoadVarianteAsync(v)).Files);
    }

    [Fact]
    public async Task M9_AddsAndDeletesRenderFiles()
    {
        // The render file FileId values are fresh keys, not ids of files added through
        // AddFileToArtikelAsync.
        int a = (await NeuerArtikel()).Id, first = stub.NewKey(), second = stub.NewKey();
        Assert.Equal(a, (await M.AddRenderFileToArtikelAsync(new() { FileId = first }, a)).ArtikelId);
        await M.AddRenderFileToArtikelAsync(new() { FileId = second }, a);
        // A render file is found by its FileId together with the article id, not by an entry id.
        Assert.True(await M.DeleteRenderFileAsync(first, a));
        Assert.False(await M.DeleteRenderFileAsync(first, a));
        Assert.Equal(second, (await M.LoadArtikelAsync(a)).RenderFiles.Single().FileId);
    }

    [Fact]
    public async Task M10_ManagesProfileGroupsAndTheirItems()
    {
        string name = "G" + stub.NewKey();
        // Profile group names must be unique. Reusing name returns null, while name plus "b" is a
        // distinct name.
        var (g, h) = (await M.CreateProfileGroupAsync(new() { Name = name }), await M.CreateProfileGroupAsync(new() { Name = name + "b" }));
        Assert.Null(await M.CreateProfileGroupAsync(new() { Name = name }));
        Assert.Superset(new HashSet<int> { g.Id, h.Id }, (await M.LoadProfileGroupsAsync()).Select(x => x.Id).ToHashSet());
        // SaveProfileGroupItemAsync adds an item that has no id and updates the returned item that
        // has one. Changing ProfilId from 1 to 3 on that item keeps it first, so the list reads 3,
        // 2.
        var item = await M.SaveProfileGroupItemAsync(new() { ProfileGroupId = g.Id, ProfilId = 1 });
        await M.SaveProfileGroupItemAsync(new() { ProfileGroupId = g.Id, ProfilId = 2 });
        item.ProfilId = 3;
        await M.SaveProfileGroupItemAsync(item);
        Assert.Equal([3, 2], (await M.LoadProfileGroupItemsAsync(g.Id)).Select(x => x.ProfilId));
        Assert.True(await M.DeleteProfileGroupItemAsync(item.Id));
        Assert.Single(await M.LoadProfileGroupItemsAsync(g.Id));
        Assert.True(await M.DeleteProfileGroupAsync(g.Id));
        // Once the group is deleted, loading its items throws HttpRequestException instead of
        // returning an empty list.
        await Assert.ThrowsAsync<HttpRequestException>(() => M.LoadProfileGroupItemsAsync(g.Id));
    }

    [Fact]
    public async Task M10_TellsWhetherAProfileGroupExists()
    {
        string name = "G" + stub.NewKey();
        await M.CreateProfileGroupAsync(new() { Name = name });
        // Existence is checked by the exact name, wrapped in the Value property of the request.
        Assert.True(await M.ExistProfileGroupAsync(new() { Value = name }));
        Assert.False(await M.ExistProfileGroupAsync(new() { Value = name + "x" }));
    }

    [Fact]
    public async Task M11_LoadsSavesAndDeletesFaconPreise()
    {
        // The first two saves return new prices with ids, and saving p again after setting 15
        // updates it. The load is filtered to these two ids because it also returns prices from
        // other tests.
        var (p, q) = (await M.SaveFaconPreisAsync(new() { Preis = 10 }), await M.SaveFaconPreisAsync(new() { Preis = 20 }));
        p.Preis = 15;
        await M.SaveFaconPreisAsync(p);
        Assert.Equal([15m, 20m], (await M.LoadFaconPreiseAsync()).Where(x => x.Id == p.Id || x.Id == q.Id).Select(x => x.Preis));
        Assert.True(await M.DeleteFaconPreisAsync(q.Id));
        Assert.False(await M.DeleteFaconPreisAsync(q.Id));
    }
}
