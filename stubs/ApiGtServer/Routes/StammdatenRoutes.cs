// Part of stubs/ApiGtServer, the in-memory stand-in of the back end: master data (S1-S17). What the
// client only reads (articles, debtors, countries, colours, prices ...) comes from seed.json; article
// extra texts, debtor configs, customer lists and metals change in the store.
using System.Text.Json;
using System.Text.Json.Nodes;

namespace ApiGtServer.Routes;

public static class StammdatenRoutes
{
    private const string Artikel = "stammdatenArtikel", Metalle = "stammdatenMetalle", Preise = "artikelpreise",
        Listen = "kundenlisten", Eintraege = "kundenlistenEintraege";

    public static void MapStammdaten(this WebApplication app, Store db)
    {
        // S1 articles
        app.MapGet("/api/v1/artikel", () => db.All(Artikel));
        app.MapGet("/api/v1/artikel/artikelgruppe/{agr}", (int agr) => db.Where(Artikel, ("Artikelgruppe", agr)));
        app.MapGet("/api/v1/artikel/file", () => new { content = JsonSerializer.Serialize(db.All(Artikel)) });
        app.MapPost("/api/v1/artikel", (JsonObject r) => Reply.Found(db.Find(Artikel, ("Artikelnummer", r["Artikelnummer"]))));
        app.MapPost("/api/v1/artikel/search", (JsonObject r) => (string?)r["Suchbegriff"] is { Length: > 0 } s
            ? Results.Ok(db.All(Artikel).Where(a => $"{a["Artikelnummer"]} {a["Bezeichnung"]}".Contains(s, StringComparison.OrdinalIgnoreCase)))
            : Results.BadRequest());
        app.MapGet("/api/v1/artikel/cnc", () => db.All("cncArtikel"));
        app.MapPost("/api/v1/artikel/cnc", (JsonObject r) => Reply.Found(db.Find("cncArtikel", ("Artikelnummer", r["Artikelnummer"]))));
        app.MapGet("/api/v1/artikel/artikelnummern", () => db.All(Artikel).Select(a => new { artikelnummer = (string?)a["Artikelnummer"] }));

        // S2-S5 extra texts (saved by article number), description catalogs, groups, calculation data
        app.MapGet("/api/v1/artikelzusatz", () => db.All("artikelZusatztexte"));
        app.MapPost("/api/v1/artikelzusatz/save", (JsonObject text) => Upsert(db, "artikelZusatztexte", "Artikelnummer", [text]));
        app.MapPost("/api/v1/artikelzusatz", (JsonArray texts) => Upsert(db, "artikelZusatztexte", "Artikelnummer", texts.Select(t => t!.AsObject())));
        app.MapGet("/api/v1/ArtikelBeschreibung/beschreibung/{bknr}", (int bknr) => Reply.Found(db.Find("beschreibungskataloge", ("Bknr", bknr))));
        app.MapGet("/api/v1/artikelgruppen", () => db.All("artikelgruppen"));
        app.MapPost("/api/v1/calculation/exists", (JsonObject r) => db.Find("kalkulationen", ("Artikelnummer", r["Artikelnummer"])) is not null);
        app.MapPost("/api/v1/calculation/legierung/exists", (JsonObject r) =>
            db.Find("kalkulationen", ("Artikelnummer", r["Artikelnummer"]), ("Legierung", r["Legierung"])) is not null);
        app.MapGet("/api/v1/calculation", () => db.All("kalkulationen").Select(k => (string?)k["Artikelnummer"]).Distinct());

        // S6 debtors and their config (saved by customer number)
        app.MapGet("/api/v1/debitoren", () => db.All("debitoren"));
        app.MapGet("/api/v1/debitoren/debitor/{kdnr}", (int kdnr) => Reply.Found(db.Find("debitoren", ("Kdnr", kdnr))));
        app.MapGet("/api/v1/debitoren/country/{landnr}", (int landnr) => db.Where("debitoren", ("Landnr", landnr)));
        app.MapGet("/api/v1/debitoren/vertreter/{vernr}", (int vernr) => db.Where("debitoren", ("Vernr", vernr)));
        app.MapGet("/api/v1/debitoren/geodaten", () => db.All("debitoren").Where(d => d["Latitude"] is not null));
        app.MapGet("/api/v1/debitorenconfig/{kdnr}", (int kdnr) => Reply.Found(db.Find("debitorConfigs", ("Kdnr", kdnr))));
        app.MapPut("/api/v1/debitorenconfig", (JsonObject config) => Upsert(db, "debitorConfigs", "Kdnr", [config]));

        // S7 customer lists: a list without debtors adds nothing (204); entries are KundenListeItem rows
        app.MapPost("/api/v1/debitorenlisten", (JsonObject r) => r["Debitoren"] is JsonArray { Count: > 0 } debitoren
            ? Results.Ok(NeueListe(db, (int?)r["Kdnr"], (string?)r["Name"], debitoren.Select(d => (int)d!).Distinct()))
            : Results.NoContent());
        app.MapPost("/api/v1/debitorenlisten/additem", (JsonObject e) => db.Get(Listen, (int?)e["ListId"] ?? 0) is null ? Results.NotFound()
            : db.Find(Eintraege, ("ListId", e["ListId"]), ("Kdnr", e["Kdnr"])) is not null ? Results.Conflict() : Results.Ok(db.Add(Eintraege, e)));
        app.MapDelete("/api/v1/debitorenlisten/{listid}", (int listid) =>
        {
            db.Remove(Eintraege, ("ListId", listid));
            return Reply.Done(db.Remove(Listen, ("Id", listid)) > 0);
        });
        app.MapGet("/api/v1/debitorenlisten/{kdnr}", (int kdnr) => db.Where(Listen, ("Kdnr", kdnr)));
        app.MapGet("/api/v1/debitorenlisten/items/{listId}", (int listId) => db.Where(Eintraege, ("ListId", listId)));
        app.MapDelete("/api/v1/debitorenlisten/items/{id}", (int id) => Reply.Done(db.Remove(Eintraege, ("Id", id)) > 0));

        // S8-S12 colours, colour surcharges (by colour and ring width), fineness grades, customer sales, countries
        app.MapGet("/api/v1/farben", () => db.All("farben"));
        app.MapGet("/api/v1/farbzuschlag/{farbnr}/{breite}", (int farbnr, decimal breite) => Reply.Found(db.Where("farbzuschlaege", ("Farbnr", farbnr))
            .FirstOrDefault(z => (decimal)z["Breite"]! == breite)));
        app.MapGet("/api/v1/farbzuschlaege/{farbnr}", (int farbnr) => db.Where("farbzuschlaege", ("Farbnr", farbnr)));
        app.MapGet("/api/v1/farbzuschlaege", () => db.All("farbzuschlaege"));
        app.MapGet("/api/v1/feingehalt", () => db.All("feingehalte"));
        app.MapGet("/api/v1/kundenumsatz/{kdnr}", (int kdnr) =>
            db.Find("kundenumsaetze", ("Kdnr", kdnr)) is { } umsatz ? Reply.Ok(umsatz) : Reply.Fail($"Kein Umsatz zu Kunde {kdnr}"));
        app.MapGet("/api/v1/kundenumsatz", () => Reply.Ok(db.All("kundenumsaetze")));
        app.MapGet("/api/v1/laender", () => db.All("laender"));
        app.MapGet("/api/v1/laender/land/{landnr}", (int landnr) => Reply.Found(db.Find("laender", ("Landnr", landnr))));

        // S13 metals: a save without id adds, one with an unknown id gets 404
        app.MapGet("/api/v1/metalle", () => db.All(Metalle));
        app.MapGet("/api/v1/metall/{id}", (int id) => Reply.Found(db.Get(Metalle, id)));
        app.MapPost("/api/v1/metall", (JsonObject m) => (int?)m["Id"] is int id and > 0
            ? Reply.Found(db.Save(Metalle, m) ? db.Get(Metalle, id) : null) : Results.Ok(db.Add(Metalle, m)));
        app.MapDelete("/api/v1/metall/{id}", (int id) => Reply.Done(db.Remove(Metalle, ("Id", id)) > 0));

        // S14 prices by basis and article; the current basis is the latest created
        app.MapGet("/api/v1/preise/{basisid}", (int basisid) => db.Where(Preise, ("BasisId", basisid)));
        app.MapGet("/api/v1/preise/file/{basisid}", (int basisid) => new { content = JsonSerializer.Serialize(db.Where(Preise, ("BasisId", basisid))) });
        app.MapPost("/api/v1/preise", (JsonObject r) => PreiseVon(db, r["BasisId"], r["Artikelnummern"]?.AsArray() ?? []));
        app.MapPost("/api/v1/preise/preisinfo", (JsonObject r) => db.Where(Preise, ("Artikelnummer", r["Artikelnummer"])));
        app.MapPost("/api/v1/preise/paare", (JsonObject r) => PreiseVon(db, r["BasisId"], [r["ArtikelnummerDame"], r["ArtikelnummerHerr"]]));
        app.MapGet("/api/v1/preise/basis/current", () => db.All("preisbasen").MaxBy(b => (string?)b["Created"]));
        app.MapGet("/api/v1/preise/basis/available", () => db.All("preisbasen"));

        // S15-S17 bills of materials, representatives, currencies
        app.MapGet("/api/v1/stuecklisten", () => db.All("stuecklisten"));
        app.MapPost("/api/v1/stuecklisten", (JsonObject r) => db.Where("stuecklisten", ("Artikelnummer", r["Artikelnummer"])));
        app.MapGet("/api/v1/vertreter", () => db.All("vertreter"));
        app.MapGet("/api/v1/vertreter/{vernr}", (int vernr) => Reply.Found(db.Find("vertreter", ("Vernr", vernr))));
        app.MapGet("/api/v1/waehrungen", () => db.All("waehrungen"));
        app.MapGet("/api/v1/waehrungen/waehrung/{waenr}", (int waenr) => Reply.Found(db.Find("waehrungen", ("Waenr", waenr))));
    }

    /// <summary>
    /// Saves items kept once per key (article, customer): replaces the stored one or adds it; 400 when
    /// there is none or one lacks the key. Replies with the first item as stored.
    /// </summary>
    private static IResult Upsert(Store db, string set, string key, IEnumerable<JsonObject> items)
    {
        var list = items.ToList();
        if (list.Count == 0 || list.Any(i => i[key]?.ToString() is null or "" or "0")) return Results.BadRequest();
        foreach (var item in list)
            if (!db.Save(set, item, key)) db.Add(set, item);
        return Results.Ok(db.Find(set, (key, list[0][key])));
    }

    private static JsonObject NeueListe(Store db, int? kdnr, string? name, IEnumerable<int> debitoren)
    {
        var liste = db.Add(Listen, new JsonObject(), ("Kdnr", kdnr), ("Name", name));
        foreach (int debitor in debitoren)
            db.Add(Eintraege, new JsonObject(), ("ListId", (int)liste["Id"]!), ("Kdnr", debitor));
        return liste;
    }

    private static IEnumerable<JsonObject> PreiseVon(Store db, JsonNode? basisId, IEnumerable<JsonNode?> artikelnummern) =>
        db.Where(Preise, ("BasisId", basisId)).Where(p => artikelnummern.Any(n => n?.ToString() == p["Artikelnummer"]?.ToString()));
}
