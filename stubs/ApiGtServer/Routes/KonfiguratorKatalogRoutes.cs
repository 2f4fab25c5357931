// Part of stubs/ApiGtServer, the in-memory stand-in of the back end: configurator profile shapes, profiles, stones, starry sky, sub-customers, infos, calculation, orders, offers, documents, statistics and caches (K10-K22).
// Stand-in: the ring price calculation (K17) is no real calculation. It prices the ring's volume
// (ring size x width x height, in mm) as gold at 15.5 g/cm3 and 60 a gram, a plain figure from the request;
// a ring without one of the three gets 400.
// The stone shapes (K12) are read-only seed data ("steinformen", keyed by customer).
using System.Text.Json.Nodes;
using static ApiGtServer.Store;

namespace ApiGtServer.Routes;

public static class KonfiguratorKatalogRoutes
{
    public static void MapKonfiguratorKatalog(this WebApplication app, Store db)
    {
        const string Api = "/api/v4/konfigurator", Kunde = Api + "/kunde";
        static decimal D(JsonObject o, string key) => (decimal?)o[key] ?? 0;
        static object Saved(bool done) => done ? Reply.Ok() : Reply.Fail("Nicht gefunden.");
        // Info records have one per customer: a save replaces the customer's record or adds it.
        IResult Upsert(string set, JsonObject info) =>
            Int(info["KundeId"]) <= 0 ? Results.BadRequest() : Reply.Done(db.Save(set, info, "KundeId") || db.Add(set, info) is not null);
        // Removes an item with the items that belong to it; whether the item was there.
        bool RemoveTree(string set, int id, string parentKey, params string[] children)
        {
            foreach (var child in children) db.Remove(child, (parentKey, id));
            return db.Remove(set, ("Id", id)) > 0;
        }
        static object NewOrder() => new { id = 0, kundeId = 0, summe = 0m };

        // K10 profile shapes
        app.MapGet(Kunde + "/profilformen/{kundeid}", (int kundeid) => db.Where("profilformen", ("KundeId", kundeid)));
        app.MapGet(Kunde + "/profilformen/simple/{kundeid}", (int kundeid) => db.Where("profilformen", ("KundeId", kundeid)).Select(p => new { id = Int(p["Id"]), name = Text(p["Name"]) }));
        app.MapGet(Kunde + "/profilformen/exists/{kundeid}/{name}", (int kundeid, string name) => Reply.Ok(db.Find("profilformen", ("KundeId", kundeid), ("Name", name)) is not null));
        app.MapPut(Kunde + "/profilformen/save", (JsonObject form) => Saved(db.Save("profilformen", form)));
        app.MapPost(Kunde + "/profilformen/create", (JsonObject form) =>
            Text(form["Name"]) == "" || db.Find("profilformen", ("KundeId", Int(form["KundeId"])), ("Name", Text(form["Name"]))) is not null
                ? Reply.Fail("Name fehlt oder ist vergeben.") : Reply.Ok(db.Add("profilformen", form)));
        app.MapDelete(Kunde + "/profilformen/delete/{id}", (int id) => Saved(RemoveTree("profilformen", id, "ProfilformId", "profile")));

        // K11 profiles of a profile shape
        app.MapGet(Kunde + "/profile/{profilformid}", (int profilformid) => db.Where("profile", ("ProfilformId", profilformid)));
        app.MapPut(Kunde + "/profile/save", (JsonObject profil) => Saved(db.Save("profile", profil)));
        app.MapPost(Kunde + "/profile/create", (JsonObject profil) => Reply.Ok(db.Add("profile", profil, ("IstStandard", false))));
        app.MapDelete(Kunde + "/profile/delete/{id}", (int id) => Reply.Ok(db.Remove("profile", ("Id", id)) > 0));
        app.MapPut(Kunde + "/profile/default/{id}", (int id) =>
        {
            if (db.Get("profile", id) is not { } profil) return Reply.Fail("Profil nicht gefunden.");
            foreach (var other in db.Where("profile", ("ProfilformId", Int(profil["ProfilformId"]))))
                db.Save("profile", new JsonObject { ["Id"] = Int(other["Id"]), ["IstStandard"] = Int(other["Id"]) == id });
            return Reply.Ok();
        });

        // K12 stones and stone shapes
        app.MapGet(Kunde + "/config/steinformen/{id}", (int id) => Reply.Ok(db.Where("steinformen", ("KundeId", id))));
        app.MapPost(Kunde + "/steine", (JsonObject request) => Int(request["KundeId"]) <= 0 || Text(request["Typ"]) == ""
            ? Results.BadRequest(Reply.Fail("Kunde und Typ fehlen.")) : Results.Ok(Reply.Ok(db.Where("steine", ("KundeId", Int(request["KundeId"])), ("Typ", Text(request["Typ"]))))));
        app.MapPut(Kunde + "/stein/save", (JsonObject stein) => Reply.Done(db.Save("steine", stein)));
        app.MapDelete(Kunde + "/steine/{id}", (int id) => Saved(db.Remove("steine", ("Id", id)) > 0));
        app.MapPost(Kunde + "/steine/add", (int kundeid, JsonObject stein) => Reply.Ok(db.Add("steine", stein, ("KundeId", kundeid))));

        // K13 starry skies, loaded with their stones and pearl settings
        const string Himmel = Kunde + "/sternenhimmel";
        JsonArray Children(string set, JsonObject sky) => new([.. db.Where(set, ("SternenhimmelId", Int(sky["Id"]))).Select(c => c.DeepClone())]);
        JsonObject? AddTo(string set, int id, JsonObject item) => db.Get("sternenhimmel", id) is null ? null : db.Add(set, item, ("SternenhimmelId", id));
        app.MapGet(Himmel + "/{kundeid}", (int kundeid) => db.Where("sternenhimmel", ("KundeId", kundeid)).Select(sky =>
        {
            var copy = sky.DeepClone().AsObject();
            (copy["Steine"], copy["Perlierer"]) = (Children("sternenhimmelSteine", sky), Children("sternenhimmelPerlierer", sky));
            return copy;
        }));
        app.MapPut(Himmel, (JsonObject sky) => Saved(db.Save("sternenhimmel", sky)));
        app.MapPost(Himmel, (JsonObject request) => Int(request["KundeId"]) <= 0 ? Results.BadRequest() : Results.Ok(db.Add("sternenhimmel", request)));
        app.MapDelete(Himmel + "/{id}", (int id) => Reply.Done(RemoveTree("sternenhimmel", id, "SternenhimmelId", "sternenhimmelSteine", "sternenhimmelPerlierer")));
        app.MapPost(Himmel + "/stein/{id}", (int id, JsonObject stein) => Reply.Found(AddTo("sternenhimmelSteine", id, stein)));
        app.MapPut(Himmel + "/stein", (JsonObject stein) => Saved(db.Save("sternenhimmelSteine", stein)));
        app.MapDelete(Himmel + "/stein/{id}", (int id) => Reply.Ok(db.Remove("sternenhimmelSteine", ("Id", id)) > 0));
        app.MapPost(Himmel + "/perlierer/{id}", (int id, JsonObject perlierer) =>
            AddTo("sternenhimmelPerlierer", id, perlierer) is { } added ? Reply.Ok(added) : Reply.Fail("Sternenhimmel nicht gefunden."));
        app.MapPut(Himmel + "/perlierer", (JsonObject perlierer) => Saved(db.Save("sternenhimmelPerlierer", perlierer)));
        app.MapDelete(Himmel + "/perlierer/{id}", (int id) => Reply.Ok(db.Remove("sternenhimmelPerlierer", ("Id", id)) > 0));

        // K14 sub-customers; check answers the main customer of a sub-customer, 0 for none
        app.MapGet(Api + "/subkunden/{main}", (int main) => db.Where("subkunden", ("MainKundenId", main)));
        app.MapPost(Api + "/subkunde/save/{main}", (int main, JsonObject sub) =>
        {
            sub["MainKundenId"] = main;
            return Reply.Ok(db.Save("subkunden", sub) ? Int(sub["Id"]) : Int(db.Add("subkunden", sub)["Id"]));
        });
        app.MapDelete(Api + "/subkunde/{id}", (int id) => Reply.Done(db.Remove("subkunden", ("Id", id)) > 0));
        app.MapGet(Api + "/subkunden/check/{id}", (int id) => db.Get("subkunden", id) is { } sub ? Int(sub["MainKundenId"]) : 0);

        // K15, K16 price and technical info: a JSON null / 404 while a customer has none
        app.MapGet(Kunde + "/preisinfo/{kundeid}", (int kundeid) =>
            db.Find("preisinfo", ("KundeId", kundeid)) is { } info ? Results.Ok(info) : Results.Content("null", "application/json"));
        app.MapPut(Kunde + "/preisinfo/save", (JsonObject info) => Upsert("preisinfo", info));
        app.MapGet(Kunde + "/techinfo/{kundeid}", (int kundeid) => Reply.Found(db.Find("techinfo", ("KundeId", kundeid))));
        app.MapPut(Kunde + "/techinfo/save", (JsonObject info) => Upsert("techinfo", info));

        // K17 ring price (stand-in, see top)
        app.MapPost(Api + "/calculation", (JsonObject ring) => new[] { "Ringweite", "Breite", "Hoehe" }.Any(k => D(ring, k) <= 0)
            ? Results.BadRequest(new { error = "Ringweite, Breite und Hoehe muessen groesser als 0 sein." })
            : Results.Ok(new { preis = Math.Round(D(ring, "Ringweite") * D(ring, "Breite") * D(ring, "Hoehe") * 0.0155m * 60m, 2) }));

        // K18-K20 orders and offers: the GET hands out a new one to fill in, the POST stores it
        IResult Stored(string set, JsonObject order, params (string, object?)[] keys)
        {
            if (Int(order["KundeId"]) <= 0) return Results.BadRequest();
            order["Id"] = 0;
            return Results.Ok(new { orderId = Int(db.Add(set, order, keys)["Id"]) });
        }
        app.MapGet(Api + "/bestellung", NewOrder);
        app.MapPost(Api + "/bestellung", (JsonObject order) => Stored("bestellungen", order));
        app.MapPost(Api + "/bestellung/vk", (JsonObject order) => Stored("bestellungen", order, ("Vk", true)));
        app.MapPost(Api + "/bestellung/recreate", (JsonObject request) => Reply.Done(db.Get("bestellungen", Int(request["OrderId"])) is not null));
        app.MapGet(Api + "/angebot", NewOrder);
        app.MapPost(Api + "/angebot", (JsonObject offer) => Stored("angebote", offer));
        app.MapPost(Api + "/customer/{docId}", (string docId, JsonObject order) =>
            db.Save("bestellungen", new JsonObject { ["Id"] = Int(order["Id"]), ["DokumentId"] = docId })
                ? Results.Ok(new { orderId = Int(order["Id"]) }) : Results.NotFound());

        // K21 sales overview: the customer's stored orders, counted and summed
        app.MapGet(Api + "/statistik/uebersicht/{kdnr}", (int kdnr) =>
        {
            var orders = db.Where("bestellungen", ("KundeId", kdnr));
            return new { kundeId = kdnr, anzahl = orders.Count, umsatz = orders.Sum(o => D(o, "Summe")) };
        });

        // K22 the stub keeps no caches, so there is nothing to clear
        app.MapGet(Api + "/caches/clear", () => Results.Ok());
    }
}
