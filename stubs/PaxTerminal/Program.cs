// Stand-in for a PAX card terminal behind its REST link, over HTTPS with a certificate made at start:
// it pairs a till that gives its terminal id and the pair code it shows, then answers only that
// till's bearer token; it keeps each sale and refund by its uti and state, lets the pending one be
// cancelled, and reports the totals since the last Z report. The customer approves (default) or
// declines when the till first asks for the state, as --customer says.
// usage: dotnet PaxTerminal.dll --port 8443 [--tid 12345678] [--pair-code 4321] [--customer approve|decline]
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;

// Every route but pairing checks the terminal id and the bearer token against one shared token,
// and a new pairing replaces that token, so the earlier till is then refused. A POST is refused
// while any transaction is neither decided nor cancelled. The first GET for a uti fixes whether it
// is approved. A DELETE cancels every undecided transaction. A report totals approved transactions
// not yet reported and marks them, so each is counted in only one report.
var builder = WebApplication.CreateBuilder(args);
int port = int.Parse(builder.Configuration["port"] ?? "8443");
string tid = builder.Configuration["tid"] ?? "12345678";
string pairCode = builder.Configuration["pair-code"] ?? Random.Shared.Next(1000, 10000).ToString();
string customer = builder.Configuration["customer"] ?? "approve";
builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, port, listen => listen.UseHttps(Certificate())));
var app = builder.Build();
Console.WriteLine($"terminal {tid} on https://127.0.0.1:{port}, pair code {pairCode}");

string token = null;
var transactions = new ConcurrentDictionary<string, Transaction>();
const string Rest = "/POSitiveWebLink/1.0.0/rest/";

bool Allowed(HttpRequest request) => request.Query["tid"] == tid && token != null && request.Headers.Authorization == "Bearer " + token;

app.MapGet(Rest + "pair", (HttpRequest request) =>
{
    if (request.Query["tid"] != tid || request.Query["pairingCode"] != pairCode)
        return Results.BadRequest(new JsonObject { ["errorText"] = "wrong terminal id or pair code" });
    token = Guid.NewGuid().ToString("N");
    Console.WriteLine("paired");
    return Results.Json(new JsonObject { ["sserialNumber"] = "SN-" + tid, ["authToken"] = token });
});

app.MapPost(Rest + "transaction", (HttpRequest request, JsonObject body) =>
{
    if (!Allowed(request))
        return Results.Unauthorized();
    if (transactions.Values.Any(t => t.Approved == null && !t.Cancelled))
        return Results.Conflict(new JsonObject { ["errorText"] = "the terminal is busy" });
    var transaction = new Transaction { Type = (string)body["transType"], Amount = (int)body["amountTrans"] };
    transactions[transaction.Uti] = transaction;
    Console.WriteLine($"{transaction.Type} of {transaction.Amount}: uti {transaction.Uti}");
    return Results.Json(new JsonObject { ["uti"] = transaction.Uti });
});

app.MapGet(Rest + "transaction", (HttpRequest request) =>
{
    if (!Allowed(request))
        return Results.Unauthorized();
    if (!transactions.TryGetValue(request.Query["uti"].ToString(), out var transaction))
        return Results.NotFound(new JsonObject { ["errorText"] = "no such transaction" });
    lock (transaction)
    {
        if (transaction.Approved == null && !transaction.Cancelled)
        {
            transaction.Approved = customer != "decline";
            Console.WriteLine($"uti {transaction.Uti}: {(transaction.Approved.Value ? "approved" : "declined")}");
        }
        return Results.Json(new JsonObject
        {
            ["uti"] = transaction.Uti,
            ["transApproved"] = transaction.Approved,
            ["transCancelled"] = transaction.Cancelled,
            ["responseCode"] = transaction.Approved == true ? "00" : "05",
            ["errorText"] = transaction.Approved == false ? "DECLINED" : transaction.Cancelled ? "CANCELLED" : null,
        });
    }
});

app.MapDelete(Rest + "transaction", (HttpRequest request) =>
{
    if (!Allowed(request))
        return Results.Unauthorized();
    foreach (var pending in transactions.Values.Where(t => t.Approved == null))
        pending.Cancelled = true;
    Console.WriteLine("pending transaction cancelled");
    return Results.Json(new JsonObject { ["transCancelled"] = true });
});

app.MapGet(Rest + "reports", (HttpRequest request) =>
{
    if (!Allowed(request))
        return Results.Unauthorized();
    var done = transactions.Values.Where(t => t.Approved == true && !t.Reported).ToList();
    done.ForEach(t => t.Reported = true);
    var sales = done.Where(t => t.Type == "SALE").ToList();
    var refunds = done.Where(t => t.Type == "REFUND").ToList();
    Console.WriteLine($"{request.Query["reportType"]}: {sales.Count} sales, {refunds.Count} refunds");
    return Results.Json(new JsonObject
    {
        ["reportType"] = request.Query["reportType"].ToString(),
        ["reportResponse"] = true,
        ["saleCount"] = sales.Count,
        ["saleAmount"] = sales.Sum(t => t.Amount),
        ["refundCount"] = refunds.Count,
        ["refundAmount"] = refunds.Sum(t => t.Amount),
        ["completionCount"] = 0, ["completionAmount"] = 0, ["cashbackCount"] = 0, ["cashbackAmount"] = 0, ["gratuityCount"] = 0, ["gratuityAmount"] = 0,
    });
});

app.Run();

static X509Certificate2 Certificate()
{
    using var key = RSA.Create(2048);
    var request = new CertificateRequest("CN=127.0.0.1", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
    var names = new SubjectAlternativeNameBuilder();
    names.AddIpAddress(IPAddress.Loopback);
    request.CertificateExtensions.Add(names.Build());
    using var certificate = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(1));
    return X509CertificateLoader.LoadPkcs12(certificate.Export(X509ContentType.Pfx), null);
}

class Transaction
{
    public string Uti { get; } = Guid.NewGuid().ToString("N");
    public string Type;
    public int Amount;
    public bool? Approved;
    public bool Cancelled, Reported;
}
