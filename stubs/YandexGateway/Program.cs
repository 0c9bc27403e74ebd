// Stand-in for the Yandex payment gateway the POS plug-in posts to: Basic auth with the user and
// password it is started with; it keeps the orders paid in the current shift by their unique id, with
// sums (a part of an order may be paid) and items, reverses them, and closes the shift. Any failure
// answers status ERROR with a message.
// usage: dotnet YandexGateway.dll --port 8082 --user pos --password secret   (127.0.0.1 only)
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;

var app = WebApplication.Create(args);
app.Urls.Add("http://127.0.0.1:" + (app.Configuration["port"] ?? "8082"));
string credentials = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(app.Configuration["user"] + ":" + app.Configuration["password"]));
var paid = new ConcurrentDictionary<string, decimal>();

IResult Answer(bool ok, string message, int httpStatus = 200)
{
    Console.WriteLine((ok ? "OK: " : "ERROR: ") + message);
    return Results.Json(new JsonObject { ["status"] = ok ? "OK" : "ERROR", ["message"] = message }, statusCode: httpStatus);
}

IResult Handle(HttpRequest request, JsonObject body, Func<JsonObject, IResult> action)
    => request.Headers.Authorization != credentials ? Answer(false, "wrong user or password", 401) : action(body["order"] as JsonObject);

// The route's middle segment names the till product; any is taken.
app.MapPost("/pg/{product}/pay", (HttpRequest request, JsonObject body) => Handle(request, body, order =>
{
    if (order == null)
        return Answer(false, "no order");
    string id = (string)order["uniqueId"];
    decimal sum = (decimal)order["sum"];
    decimal itemsSum = order["items"]?.AsArray().Sum(i => (decimal)i["sum"]) ?? 0;
    if (sum > itemsSum)
        return Answer(false, $"order {id}: the sum {sum} is over the items' {itemsSum}");
    if (!paid.TryAdd(id, sum))
        return Answer(false, $"order {id} is paid already");
    return Answer(true, $"order {id} paid: {sum}");
}));

app.MapPost("/pg/{product}/reverse", (HttpRequest request, JsonObject body) => Handle(request, body, order =>
{
    string id = (string)order?["uniqueId"];
    return id != null && paid.TryRemove(id, out var sum) ? Answer(true, $"order {id} reversed: {sum}") : Answer(false, $"no payment for order {id}");
}));

app.MapPost("/pg/{product}/shiftClose", (HttpRequest request, JsonObject body) => Handle(request, body, _ =>
{
    string message = $"shift closed: {paid.Count} orders, {paid.Values.Sum()}";
    paid.Clear();
    return Answer(true, message);
}));

app.Run();
