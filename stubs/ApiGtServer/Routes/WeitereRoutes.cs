// Part of stubs/ApiGtServer, the in-memory stand-in of the back end: price lists, blanks, price-list systems, portal, labels and profile images (P, R, U, PO, E, I).
// Plain stand-ins here, not the back end's real work: the blank calculation (R1) computes a ring weight from the
// request's sizes and density; the photo cards and price-list documents (U4), the labels (E1) and the profile
// image (I1) are small text or SVG documents built from the request, not real renders.
using System.Globalization;
using System.Security;
using System.Text;
using System.Text.Json.Nodes;
using static ApiGtServer.Store;

namespace ApiGtServer.Routes;

public static class WeitereRoutes
{
    private record UsystemUmsatz(string Usystem, decimal Umsatz);

    public static void MapWeitere(this WebApplication app, Store db)
    {
        // P1: article filters; the alloy, engraving and sun-moon filters are seeded.
        const string filter = "/api/v1/filter/preisliste/";
        app.MapGet(filter + "artikelfilter", () => db.All("pl.artikelfilter"));
        app.MapGet(filter + "legierungfilter", () => db.All("pl.legierungfilter"));
        app.MapGet(filter + "gravurfilter", () => db.All("pl.gravurfilter"));
        app.MapGet(filter + "sonnemond", () => db.All("pl.sonnemond"));
        app.MapPost(filter + "artikelfilter/search", (JsonObject body) => Text(body["SearchValue"]) is { Length: > 0 } wert
            ? Results.Ok(db.All("pl.artikelfilter").Where(f => $"{f["Artikelnummer"]} {f["Name"]}".Contains(wert, StringComparison.OrdinalIgnoreCase)))
            : Results.BadRequest());
        app.MapPost(filter + "artikelfilter", (JsonObject body) => Upsert("pl.artikelfilter", body));
        app.MapDelete(filter + "artikelfilter/{id:int}", (int id) => Reply.Done(db.Remove("pl.artikelfilter", ("Id", id)) > 0));

        // P2: the one price-list config (seeded) and the photo cards.
        app.MapGet("/api/v1/photokarten/all", () => db.All("pl.photokarten"));
        app.MapGet("/api/v1/preisliste/config", () => Reply.Found(db.Get("pl.config", 1)));
        app.MapPost("/api/v1/preisliste/config", (JsonObject body) => Reply.Done(db.Save("pl.config", Einzig(body))));

        // P3: a price-list stone is addressed by its type and carat together; a stone without carat is refused.
        app.MapGet("/api/v1/preisliste/steine", () => db.All("pl.steine"));
        app.MapGet("/api/v1/preisliste/steine/{typ:int}", (int typ) => db.Where("pl.steine", ("Typ", typ)));
        app.MapPost("/api/v1/preisliste/steine", (JsonObject body) =>
        {
            if (Num(body, "Karat") <= 0) return Results.BadRequest(new { error = "Karat fehlt." });
            db.Remove("pl.steine", ("Typ", body["Typ"]), ("Karat", body["Karat"]));
            return Results.Ok(db.Add("pl.steine", body));
        });
        app.MapDelete("/api/v1/preisliste/steine/{typ:int}/{karat}", (int typ, double karat) => Reply.Done(db.Remove("pl.steine", ("Typ", typ),
            ("Karat", karat)) > 0));
        app.MapGet("/api/v1/preisliste/steintypen", () => db.All("steintypen"));

        // R1 (stand-in): weight in g = mean circumference x width x thickness (mm) x density (g/cm3) / 1000.
        app.MapPost("/api/v1/rohling/calculation", (JsonObject r) => new[] { "Ringweite", "Breite", "Staerke", "Dichte" }.Any(k => Num(r, k) <= 0)
            ? Results.BadRequest()
            : Results.Ok(new { gewicht = Math.Round((Num(r, "Ringweite") + Math.PI * Num(r, "Staerke")) * Num(r, "Breite") * Num(r, "Staerke") * Num(r, "Dichte") / 1000, 2) }));

        // R2: the general config (Kdnr 0, seeded) and one config a customer.
        const string cfg = "/api/v1/rohlingeconfig/rohlinge/";
        app.MapGet(cfg + "config", () => Reply.Found(db.Find("rohling.config", ("Kdnr", 0))));
        app.MapGet(cfg + "config/{kdnr:int}", (int kdnr) => Reply.Found(db.Find("rohling.config", ("Kdnr", kdnr))));
        app.MapGet(cfg + "config/ids", () => db.All("rohling.config"));
        app.MapPut(cfg + "config", (JsonObject body) => db.Save("rohling.config", body) ? Results.Ok(db.Get("rohling.config", Int(body["Id"]))) : Results.NotFound());
        app.MapPost(cfg + "config/create", (JsonObject body) => Int(body["Kdnr"]) is > 0 and var kdnr && db.Find("rohling.config", ("Kdnr", kdnr)) is null
            ? Results.Ok(db.Add("rohling.config", new JsonObject(), ("Kdnr", kdnr)))
            : Results.Conflict());
        app.MapDelete(cfg + "kunde/{kdnr:int}", (int kdnr) => Reply.Done(db.Remove("rohling.config", ("Kdnr", kdnr)) > 0));

        // R3: seeded metals and the one metal basis; saves replace.
        const string metall = "/api/v1/RohlingeMetall/rohlinge/";
        app.MapGet(metall + "metalle", () => db.All("rohling.metalle"));
        app.MapGet(metall + "metall/{id:int}", (int id) => Reply.Found(db.Get("rohling.metalle", id)));
        app.MapPost(metall + "metall", (JsonObject body) => Reply.Done(db.Save("rohling.metalle", body)));
        app.MapGet(metall + "basis", () => Reply.Found(db.Get("rohling.basis", 1)));
        app.MapPost(metall + "basis", (JsonObject body) => Reply.Done(db.Save("rohling.basis", Einzig(body))));

        // R4: blank stones; the stone types are those of the price lists.
        app.MapGet("/api/v1/rohlinge/steine", () => db.All("rohling.steine"));
        app.MapGet("/api/v1/rohlinge/steine/{id:int}", (int id) => Reply.Found(db.Get("rohling.steine", id)));
        app.MapGet("/api/v1/rohlinge/steine/typ/{typ:int}", (int typ) => db.Where("rohling.steine", ("Typ", typ)));
        app.MapGet("/api/v1/rohlinge/steine/types", () => db.All("steintypen"));
        app.MapPost("/api/v1/rohlinge/steine", (JsonObject body) => Upsert("rohling.steine", body));

        // R5: the one notice (seeded); a notice without text is refused in the StatusResponse.
        app.MapGet("/api/v1/RohlingMeldung/meldung", () => Reply.Found(db.Get("rohling.meldung", 1)));
        app.MapPost("/api/v1/RohlingMeldung/meldung", (JsonObject body) => Text(body["Text"]) is { Length: > 0 } && db.Save("rohling.meldung", Einzig(body))
            ? new { success = true, message = "" }
            : new { success = false, message = "Die Meldung hat keinen Text." });

        // R6: GET hands out a new order number, POST submits that order for a customer. R7: the customer's orders counted.
        app.MapGet("/api/v1/rohling/order", () => db.Add("rohling.orders", new JsonObject()));
        app.MapPost("/api/v1/rohling/order", (JsonObject body) => Int(body["Kdnr"]) <= 0 ? Results.BadRequest()
            : db.Save("rohling.orders", body) ? Results.Ok(new { orderId = Int(body["Id"]) }) : Results.NotFound());
        app.MapGet("/api/v1/rohling/statistik/uebersicht/{kdnr:int}", (int kdnr) => new { kdnr, bestellungen = db.Where("rohling.orders", ("Kdnr", kdnr)).Count });

        // U1: systems by name (some seeded).
        app.MapGet("/api/v1/usystem", () => db.All("usysteme"));
        app.MapGet("/api/v1/usystem/usystemnames", () => db.All("usysteme").Select(u => new { name = Text(u["Name"]) }));
        app.MapGet("/api/v1/usystem/{name}", (string name) => Reply.Found(db.Find("usysteme", ("Name", name))));
        app.MapPost("/api/v1/usystem", (JsonObject body) => Text(body["Name"]) is { Length: > 0 } ? Upsert("usysteme", body, "Name") : Results.BadRequest());
        app.MapDelete("/api/v1/usystem", (string name) => Reply.Done(db.Remove("usysteme", ("Name", name)) > 0));

        // U2: seeded data lists by system name. U3 and PO1: systems of a customer, and seeded sales summed by system.
        app.MapGet("/api/v1/usysteme/data/{name}", (string name) => db.Where("usysteme.data", ("UsystemName", name)));
        const string us = "/api/v1/usysteme/usysteme";
        foreach (string route in new[] { us + "/kunde/{kdnr:int}", "/api/v1/usysteme/{kdnr:int}" })
            app.MapGet(route, (int kdnr) => db.Where("usysteme", ("Kdnr", kdnr)));
        app.MapGet("/api/v1/usysteme/{kdnr:int}/{mand:int}", (int kdnr, int mand) => db.Where("usysteme", ("Kdnr", kdnr), ("Mand", mand)));
        app.MapGet(us, () => db.All("usysteme").Select(u => Text(u["Name"])));
        app.MapGet(us + "/umsatz/{kdnr:int}/{jahr:int}", (int kdnr, int jahr) => Umsatz(kdnr, d => d.Year == jahr));
        app.MapGet(us + "/umsatz/{y1:int}/{m1:int}/{d1:int}/{y2:int}/{m2:int}/{d2:int}", (int kdnr, int y1, int m1, int d1, int y2, int m2, int d2) =>
            Umsatz(kdnr, d => d >= new DateTime(y1, m1, d1) && d <= new DateTime(y2, m2, d2)));
        app.MapGet(us + "/umsatz/{kdnr:int}", (int kdnr) => Umsatz(kdnr, _ => true));
        app.MapGet(us + "/umsatz/kumuliert/{kdnr:int}/{jahre:int}", (int kdnr, int jahre) => Umsatz(kdnr, d => d.Year > DateTime.Today.Year - jahre));
        app.MapPost(us + "/umsatz", (JsonObject r) => Reply.Found(JahresUmsatz(r).FirstOrDefault(u => u.Usystem == Text(r["Usystem"]))));
        app.MapPost("/api/v1/usysteme/umsatz", (JsonObject r) => JahresUmsatz(r));

        // U4 (stand-in): text documents naming the requested systems; an unknown or missing system gives 404.
        app.MapPost("/api/v1/usysteme/photokarte", (JsonObject r) => Dokument("Photokarte", "pdf", Text(r["Usystem"])));
        app.MapPost("/api/v1/usysteme/photokarte/image", (JsonObject r) => Dokument("Photokarte (Bild)", "image", Text(r["Usystem"])));
        app.MapPost("/api/v1/usysteme/photokarten/multi", (JsonObject r) => Dokument("Photokarten", "pdf", Namen(r)));
        app.MapPost("/api/v1/usysteme/usystempdf", (JsonObject r) => Dokument("Preisliste", "pdf", Text(r["Usystem"])));
        app.MapPost("/api/v1/usysteme/usystempdf/multi", (JsonObject r) => Dokument("Preislisten", "pdf", Namen(r)));

        // PO1: seeded competitors, competitors of customers and web contacts; an unknown web contact is JSON null.
        app.MapGet("/api/v1/mitbewerber/{mand:int}", (int mand) => db.Where("portal.mitbewerber", ("Mand", mand)));
        app.MapPost("/api/v1/mitbewerber/kunden", (JsonObject r) => db.Where("portal.kundenmitbewerber", ("Kdnr", Int(r["Kdnr"]))));
        app.MapGet("/api/v1/webcontact/{kdnr:int}", (int kdnr) =>
            Results.Text(db.Find("portal.webcontacts", ("Kdnr", kdnr))?.ToJsonString() ?? "null", "application/json"));

        // E1 (stand-in): one text line a label.
        app.MapPost("/api/v1/etiketten/print/wae", (JsonObject r) => Text(r["Artikelnummer"]) is { Length: > 0 } nr && Int(r["Anzahl"]) is > 0 and var anzahl
            ? Results.Ok(Datei("pdf", string.Join('\n', Enumerable.Repeat($"Etikett {nr}", anzahl))))
            : Results.BadRequest());

        // I1 (stand-in): an SVG of the requested size that names the profile.
        app.MapGet("/api/v1/profilimage/settings/default", () => Reply.Found(db.All("ringprofil.settings").FirstOrDefault()));
        app.MapPost("/api/v1/profilimage", (JsonObject r) => r["Settings"] is JsonObject s && Int(s["Breite"]) is > 0 and var b && Int(s["Hoehe"]) is > 0 and var h
            ? Results.Ok(Datei("image", $"<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"{b}\" height=\"{h}\"><text x=\"10\" y=\"20\">{SecurityElement.Escape(Text(r["Profil"]))}</text></svg>"))
            : Results.BadRequest());

        // Replaces the item with the same key, or adds it when it has no id; an unknown id gives 404.
        IResult Upsert(string set, JsonObject body, string key = "Id")
        {
            if (Int(body["Id"]) <= 0) body.Remove("Id");
            if (db.Save(set, body, key)) return Results.Ok(db.Find(set, (key, body[key])));
            return body.ContainsKey("Id") ? Results.NotFound() : Results.Ok(db.Add(set, body));
        }

        List<UsystemUmsatz> Umsatz(int kdnr, Func<DateTime, bool> wann) => db.Where("usysteme.umsatz", ("Kdnr", kdnr))
            .Where(u => wann(u["Datum"]!.GetValue<DateTime>()))
            .GroupBy(u => Text(u["Usystem"]), (name, items) => new UsystemUmsatz(name, items.Sum(u => u["Umsatz"]!.GetValue<decimal>())))
            .ToList();

        List<UsystemUmsatz> JahresUmsatz(JsonObject r) => Umsatz(Int(r["Kdnr"]), d => d.Year == Int(r["Jahr"]));

        IResult Dokument(string titel, string feld, params string[] namen)
        {
            var systeme = namen.Select(name => db.Find("usysteme", ("Name", name))).ToList();
            if (systeme.Count == 0 || systeme.Contains(null)) return Results.NotFound();
            return Results.Ok(Datei(feld, titel + "\n" + string.Join('\n', systeme.Select(u => $"{u!["Name"]}: {u["Bezeichnung"]}"))));
        }
    }

    /// <summary>
    /// The Usysteme names of a multi-document request.
    /// </summary>
    private static string[] Namen(JsonObject r) => r["Usysteme"]?.AsArray().Select(n => n?.ToString() ?? "").ToArray() ?? [];

    /// <summary>
    /// The one item of a single-item collection (config, basis, notice) always has Id 1.
    /// </summary>
    private static JsonObject Einzig(JsonObject body)
    {
        body["Id"] = 1;
        return body;
    }

    /// <summary>
    /// A reply whose one field holds the document's bytes (base64 in JSON).
    /// </summary>
    private static Dictionary<string, byte[]> Datei(string feld, string text) => new() { [feld] = Encoding.UTF8.GetBytes(text) };

    private static double Num(JsonObject o, string key) =>
        double.TryParse(Text(o[key]), NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : 0;
}
