// Stand-in for the analytics server the device agent talks to, and for the file store it uploads
// logs to. It registers devices and keeps what they send: their sync data, events, job results and
// uploaded files. The build ratings and jobs it hands out come from the data folder it is started
// with (ratings.json, jobs.json, files/ for downloads; "{store}" in a job stands for the store's
// address). The API is plain HTTP on --port; the file store is HTTPS on --tls-port with a certificate
// made at start, whose PEM is written to --cert-file for the agent's process to trust (SSL_CERT_FILE).
// Upload and download grants are signed with a key made at start. GET /standin/state shows what it
// keeps; POST /standin/jobs adds jobs to hand out. Both listen on 127.0.0.1 only.
// usage: dotnet AnalyticsServer.dll --port 8090 --tls-port 8443 --cert-file analytics.pem --data sample
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

var builder = WebApplication.CreateBuilder(args);
builder.Logging.SetMinimumLevel(LogLevel.Warning);
int port = int.Parse(builder.Configuration["port"] ?? "8090");
int tlsPort = int.Parse(builder.Configuration["tls-port"] ?? "8443");
string dataFolder = builder.Configuration["data"] ?? Path.Combine(AppContext.BaseDirectory, "sample");
var certificate = Certificate();
File.WriteAllText(builder.Configuration["cert-file"] ?? "analytics.pem", certificate.ExportCertificatePem());
builder.WebHost.ConfigureKestrel(k =>
{
    k.Listen(IPAddress.Loopback, port);
    k.Listen(IPAddress.Loopback, tlsPort, listen => listen.UseHttps(certificate));
});
var app = builder.Build();

string store = $"127.0.0.1:{tlsPort}";
byte[] signingKey = RandomNumberGenerator.GetBytes(32);
var devices = new ConcurrentDictionary<string, JsonObject>();          // by auth key: serial, registration, sync
var events = new ConcurrentQueue<JsonObject>();
var uploads = new ConcurrentDictionary<string, byte[]>();              // by path in the store
var grants = new ConcurrentDictionary<string, string>();               // signature by security token
var jobResults = new ConcurrentQueue<JsonObject>();
var ratings = JsonNode.Parse(Read("ratings.json") ?? "[]").AsArray();
var jobs = JsonNode.Parse((Read("jobs.json") ?? "[]").Replace("{store}", store)).AsArray();

string Read(string name) => File.Exists(Path.Combine(dataFolder, name)) ? File.ReadAllText(Path.Combine(dataFolder, name)) : null;
IResult Json(JsonNode node, int status = 200) => Results.Text(node.ToJsonString(), "application/json", Encoding.UTF8, status);
JsonObject Message(string text) => new JsonObject { ["message"] = text };
JsonObject Device(string authKey) => authKey != null && devices.TryGetValue(authKey, out var device) ? device : null;
async Task<JsonObject> Body(HttpRequest request) => JsonNode.Parse(await new StreamReader(request.Body).ReadToEndAsync()) as JsonObject;

app.Use(async (context, next) =>
{
    await next();
    Console.WriteLine($"{context.Request.Method} {context.Request.Host}{context.Request.Path}{context.Request.QueryString} -> {context.Response.StatusCode}");
});

app.MapPost("/api/device/v1/register", async (HttpRequest request) =>
{
    var data = (await Body(request))?["data"] as JsonObject;
    string serial = (string)data?["deviceSerialNo"];
    if (string.IsNullOrEmpty(serial))
        return Json(Message("no device serial number"), 400);
    foreach (var old in devices.Where(d => (string)d.Value["serial"] == serial).ToList())
        devices.TryRemove(old.Key, out _);
    string authKey = Guid.NewGuid().ToString("N");
    devices[authKey] = new JsonObject { ["serial"] = serial, ["registration"] = data.DeepClone(), ["storageAuthKey"] = Guid.NewGuid().ToString("N") };
    return Json(new JsonObject { ["deviceAuthKey"] = authKey, ["logURL"] = $"{store}/logs/{serial}" });
});

app.MapPost("/api/device/v1/syncdevice", async (HttpRequest request) =>
{
    var data = (await Body(request))?["data"] as JsonObject;
    var device = devices.Values.FirstOrDefault(d => (string)d["serial"] == (string)data?["deviceSerialNo"]);
    if (device == null)
        return Json(Message("device not registered"), 404);
    device["sync"] = data.DeepClone();
    device["syncs"] = ((int?)device["syncs"] ?? 0) + 1;
    return Json(Message("synced"));
});

app.MapPost("/api/device/v1/events", async (HttpRequest request) =>
{
    var body = await Body(request);
    var device = Device((string)body?["deviceAuthKey"]);
    if (device == null)
        return Json(Message("unknown device auth key"), 401);
    var received = body["data"]?.AsArray().OfType<JsonObject>().ToList() ?? new List<JsonObject>();
    foreach (var e in received)
    {
        var kept = (JsonObject)e.DeepClone();
        kept["deviceSerialNo"] = (string)device["serial"];
        events.Enqueue(kept);
    }
    return Json(Message($"{received.Count} events"));
});

app.MapGet("/api/device/v1/buildRating", (string deviceSerialNo, string buildName) => Json(new JsonObject { ["ratings"] = ratings.DeepClone() }));

// A grant to put or get one file in the store: signed with the server's key over the file's address, its hash and the date.
app.MapPost("/api/device/v1/awsStorageAuthKey", async (HttpRequest request) =>
{
    var body = await Body(request);
    if (Device((string)body?["deviceAuthKey"]) == null)
        return Json(Message("unknown device auth key"), 401);
    string endPoint = (string)body["data"]?["endPointURL"], hash = (string)body["data"]?["contentHash"];
    string date = DateTime.UtcNow.ToString("yyyyMMdd'T'HHmmss'Z'");
    string signature = Convert.ToHexString(HMACSHA256.HashData(signingKey, Encoding.UTF8.GetBytes(endPoint + "\n" + hash + "\n" + date))).ToLowerInvariant();
    string token = Guid.NewGuid().ToString("N");
    grants[token] = signature;
    return Json(new JsonObject
    {
        ["message"] = "granted",
        ["date"] = date,
        ["authorizationHeader"] = $"AWS4-HMAC-SHA256 Credential=standin/{date.Substring(0, 8)}/s3/aws4_request, SignedHeaders=content-length;host;x-amz-content-sha256;x-amz-date, Signature={signature}",
        ["securityToken"] = token,
    });
});

app.MapGet("/api/device/v1/storageAuthKey/{authId}", (string authId) =>
    Device(authId) is JsonObject device ? Json(new JsonObject { ["storageAuthKey"] = (string)device["storageAuthKey"] }) : Json(Message("unknown device"), 404));

bool Granted(HttpRequest request)
{
    string token = request.Headers["x-amz-security-token"];
    string authorization = request.Headers.Authorization;
    return token != null && grants.TryGetValue(token, out var signature) && authorization != null && authorization.EndsWith("Signature=" + signature);
}

app.MapPut("/logs/{**name}", async (HttpRequest request, string name) =>
{
    if (request.HttpContext.Connection.LocalPort != tlsPort)
        return Results.NotFound();
    if (!Granted(request))
        return Results.StatusCode(403);
    var content = new MemoryStream();
    await request.Body.CopyToAsync(content);
    if (Convert.ToHexString(SHA256.HashData(content.ToArray())).ToLowerInvariant() != ((string)request.Headers["x-amz-content-sha256"])?.ToLowerInvariant())
        return Results.BadRequest("content hash mismatch");
    uploads["logs/" + name] = content.ToArray();
    return Results.Ok();
});

app.MapGet("/files/{name}", (HttpRequest request, string name) =>
{
    string file = Path.Combine(dataFolder, "files", Path.GetFileName(name));
    if (request.HttpContext.Connection.LocalPort != tlsPort || !File.Exists(file))
        return Results.NotFound();
    return Granted(request) ? Results.File(File.ReadAllBytes(file), "application/octet-stream") : Results.StatusCode(403);
});

// The jobs given that this device has not yet reported on.
app.MapGet("/api/jobs/v1/{deviceId}", (string deviceId) =>
{
    var done = jobResults.Where(r => (string)r["deviceSerialNo"] == deviceId).Select(r => (int)r["jobId"]).ToHashSet();
    return Json(new JsonObject { ["data"] = new JsonArray(jobs.Where(j => !done.Contains((int)j["jobId"])).Select(j => j.DeepClone()).ToArray()) });
});

app.MapPut("/api/jobs/v1/", async (HttpRequest request) =>
{
    var body = await Body(request);
    var device = Device((string)body?["deviceAuthKey"]);
    if (device == null)
        return Json(Message("unknown device auth key"), 401);
    foreach (var result in body["data"]?.AsArray().OfType<JsonObject>() ?? Enumerable.Empty<JsonObject>())
    {
        var kept = (JsonObject)result.DeepClone();
        kept["deviceSerialNo"] = (string)device["serial"];
        jobResults.Enqueue(kept);
    }
    return Json(Message("job results kept"));
});

// More jobs to hand out, as an operator would set them: a JSON array like jobs.json.
app.MapPost("/standin/jobs", async (HttpRequest request) =>
{
    var added = JsonNode.Parse((await new StreamReader(request.Body).ReadToEndAsync()).Replace("{store}", store)).AsArray();
    foreach (var job in added.ToList())
        jobs.Add(job.DeepClone());
    return Json(Message($"{added.Count} jobs added"));
});

app.MapGet("/standin/state", () => Json(new JsonObject
{
    ["devices"] = new JsonArray(devices.Select(d => (JsonNode)new JsonObject { ["deviceAuthKey"] = d.Key, ["device"] = d.Value.DeepClone() }).ToArray()),
    ["events"] = new JsonArray(events.Select(e => e.DeepClone()).ToArray()),
    ["uploads"] = new JsonObject(uploads.Select(u => KeyValuePair.Create(u.Key, (JsonNode)Encoding.UTF8.GetString(u.Value)))),
    ["jobResults"] = new JsonArray(jobResults.Select(r => r.DeepClone()).ToArray()),
}));

app.Run();

static X509Certificate2 Certificate()
{
    using var key = RSA.Create(2048);
    var request = new CertificateRequest("CN=127.0.0.1", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
    var names = new SubjectAlternativeNameBuilder();
    names.AddIpAddress(IPAddress.Loopback);
    names.AddDnsName("s3-us-west-2.amazonaws.com"); // the host name the agent sends its uploads to
    request.CertificateExtensions.Add(names.Build());
    request.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
    using var certificate = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(1));
    return X509CertificateLoader.LoadPkcs12(certificate.Export(X509ContentType.Pfx), null);
}
