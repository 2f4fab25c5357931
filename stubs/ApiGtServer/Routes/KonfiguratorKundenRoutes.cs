// Part of stubs/ApiGtServer, the in-memory stand-in of the back end: configurator customers, settings and their blacklists, notches, notes, metals and surfaces (K1-K9).
// No stand-ins here: every route works on the store. Customers are found by their Kdnr; their items carry the KundeId
// of their route, blacklist entries the FassungId or OberflaecheId. A customer's metals come from the seed file.
using System.Text.Json.Nodes;

namespace ApiGtServer.Routes;

public static class KonfiguratorKundenRoutes
{
    private const string Kunden = "konfi/kunden", Fassungen = "konfi/fassungen", Memoires = "konfi/memoires", Metalle = "konfiKundenMetalle";

    public static void MapKonfiguratorKunden(this WebApplication app, Store db)
    {
        var k = app.MapGroup("/api/v4/konfigurator/kunde");

        // K1 customers: Result wrappers; an unknown or duplicate Kdnr gives a failed Result, delete only a status.
        k.MapPost("/create", (JsonObject body) => (int?)body["Kdnr"] is not > 0 ? Reply.Fail("Kdnr fehlt.")
            : AddOnce(db, Kunden, body, kunde => kunde, ("Kdnr", (int)body["Kdnr"]!)));
        k.MapGet("/config", () => Reply.Ok(db.All(Kunden)));
        k.MapGet("/config/{kdnr:int}", (int kdnr) => Kunde(db, kdnr));
        k.MapGet("/config/komplete/{kdnr:int}", (int kdnr) => Kunde(db, kdnr));
        k.MapPut("/save", (JsonObject body) => db.Save(Kunden, body, "Kdnr") ? Kunde(db, (int)body["Kdnr"]!) : Reply.Fail($"Kunde {body["Kdnr"]} nicht gefunden."));
        k.MapDelete("/delete/{kdnr:int}", (int kdnr) => Reply.Done(db.Remove(Kunden, ("Kdnr", kdnr)) > 0));

        // K2 settings: a bare list; add, save and delete answer with Result wrappers.
        k.MapGet("/fassungen/{kdnr:int}", (int kdnr) => db.Where(Fassungen, ("KundeId", kdnr)));
        k.MapPost("/fassungen/create", (JsonObject body) => (int?)body["KundeId"] is > 0 ? Reply.Ok(db.Add(Fassungen, body)) : Reply.Fail("KundeId fehlt."));
        k.MapPut("/fassungen/save", (JsonObject body) => db.Save(Fassungen, body) ? Reply.Ok(true) : Reply.Fail($"Fassung {body["Id"]} nicht gefunden."));
        k.MapDelete("/fassungen/remove/{kdnr:int}/{id:int}", (int kdnr, int id) => Removed(db, Fassungen, ("KundeId", kdnr), ("Id", id)));

        // K3 surface types blocked for a setting: add answers true, both add and remove by setting and type.
        MapBlacklist(k, db, "/fassungen/blacklist", "FassungId", "Typ", _ => true);
        k.MapDelete("/fassungen/blacklist/{owner:int}/{entry:int}", (int owner, int entry) => Removed(db, "konfi/fassungen/blacklist", ("FassungId", owner), ("Typ", entry)));

        // K4 metals blocked for a setting: add answers the entry's id, which remove takes; failures are failed Results.
        MapBlacklist(k, db, "/fassungen/metall/blacklist", "FassungId", "MetallId", item => item["Id"]);
        k.MapDelete("/fassungen/metall/blacklist/{id:int}", (int id) => Removed(db, "konfi/fassungen/metall/blacklist", ("Id", id)));

        // K5 notches; one notch is a bare object, JSON null when unknown.
        MapKundenItems(k, db, "kerben");
        k.MapGet("/kerbe/{id:int}", (int id) => db.Get("konfi/kerben", id));

        // K6 notes: the customer comes in the query; deleting an unknown note is 404.
        k.MapGet("/memoires/{kdnr:int}", (int kdnr) => db.Where(Memoires, ("KundeId", kdnr)));
        k.MapPost("/memoires/add", (int kundeid, JsonObject body) => Reply.Ok(db.Add(Memoires, body, ("KundeId", kundeid))));
        k.MapDelete("/memoires/delete/{id:int}", (int id) => Reply.Found(db.Remove(Memoires, ("Id", id)) > 0 ? Reply.Ok() : null));

        // K7 metals of a customer (seeded): one metal is answered as a list of at most one.
        k.MapGet("/metalle/{kdnr:int}", (int kdnr) => db.Where(Metalle, ("KundeId", kdnr)));
        k.MapGet("/metalle/{kdnr:int}/{id:int}", (int kdnr, int id) => db.Where(Metalle, ("KundeId", kdnr), ("Id", id)));
        k.MapPut("/metalle/save", (JsonObject body) => Reply.Done(db.Save(Metalle, body)));

        // K8 surfaces, K9 profile shapes blocked for a surface (remove by entry id, status only).
        MapKundenItems(k, db, "oberflaechen");
        MapBlacklist(k, db, "/oberflaechen/profilform/blacklist", "OberflaecheId", "ProfilformId", item => item["Id"]);
        k.MapDelete("/oberflaechen/profilform/blacklist/{id:int}", (int id) => Reply.Done(db.Remove("konfi/oberflaechen/profilform/blacklist", ("Id", id)) > 0));
    }

    private static object Kunde(Store db, int kdnr) =>
        db.Find(Kunden, ("Kdnr", kdnr)) is { } kunde ? Reply.Ok(kunde) : Reply.Fail($"Kunde {kdnr} nicht gefunden.");

    /// <summary>
    /// Adds the item with its keys unless one with the same keys is stored (a failed Result then); data picks the reply's Data.
    /// </summary>
    private static object AddOnce(Store db, string set, JsonObject item, Func<JsonObject, object?> data, params (string Key, object? Value)[] keys) =>
        db.Find(set, keys) is null ? Reply.Ok(data(db.Add(set, item, keys)))
            : Reply.Fail($"Schon vorhanden: {string.Join(", ", keys.Select(key => $"{key.Key} {key.Value}"))}.");

    private static object Removed(Store db, string set, params (string Key, object? Value)[] keys) =>
        db.Remove(set, keys) > 0 ? Reply.Ok(true) : Reply.Fail($"Nicht gefunden: {string.Join(", ", keys.Select(key => $"{key.Key} {key.Value}"))}.");

    /// <summary>
    /// A blacklist stored under its path: the Result list of one owner, and adding an entry once for owner and entry.
    /// </summary>
    private static void MapBlacklist(RouteGroupBuilder k, Store db, string path, string ownerKey, string entryKey, Func<JsonObject, object?> data)
    {
        k.MapGet(path + "/{owner:int}", (int owner) => Reply.Ok(db.Where("konfi" + path, (ownerKey, owner))));
        k.MapPost(path + "/{owner:int}/{entry:int}", (int owner, int entry) => AddOnce(db, "konfi" + path, new(), data, (ownerKey, owner), (entryKey, entry)));
    }

    /// <summary>
    /// Items of a customer stored under their path: a bare list, an add under the route's customer answering a
    /// Result, and save and remove answering only a status.
    /// </summary>
    private static void MapKundenItems(RouteGroupBuilder k, Store db, string path)
    {
        string set = "konfi/" + path;
        k.MapGet($"/{path}/{{kdnr:int}}", (int kdnr) => db.Where(set, ("KundeId", kdnr)));
        k.MapPost($"/{path}/{{kdnr:int}}", (int kdnr, JsonObject body) => Reply.Ok(db.Add(set, body, ("KundeId", kdnr))));
        k.MapPut($"/{path}/save", (JsonObject body) => Reply.Done(db.Save(set, body)));
        k.MapDelete($"/{path}/remove/{{kdnr:int}}/{{id:int}}", (int kdnr, int id) => Reply.Done(db.Remove(set, ("KundeId", kdnr), ("Id", id)) > 0));
    }
}
