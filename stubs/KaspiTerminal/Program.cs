// Stand-in for a Kaspi Smart POS terminal's local HTTP API (the routes the plug-in calls): it keeps each
// payment and refund it is asked for, by process id, with its amount and state. The customer at the
// terminal acts when the till first asks for the state: pays (default), declines, or cancels, as
// --customer says. A refund must name a paid transaction and stay within what is left of it.
// usage: dotnet KaspiTerminal.dll --port 8080 [--customer pay|decline|cancel]   (127.0.0.1 only)
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;

var app = WebApplication.Create(args);
app.Urls.Add("http://127.0.0.1:" + (app.Configuration["port"] ?? "8080"));
string customer = app.Configuration["customer"] ?? "pay";
var operations = new ConcurrentDictionary<string, Operation>();

JsonObject Error(int code, string text) => new JsonObject { ["statusCode"] = code, ["errorText"] = text };

JsonObject Start(string kind, int amount, string method, Operation refunded)
{
    var operation = new Operation { Kind = kind, Amount = amount, Method = method, Refunded = refunded };
    operations[operation.ProcessId] = operation;
    Console.WriteLine($"{kind} of {amount}: process {operation.ProcessId}");
    return new JsonObject { ["statusCode"] = 0, ["data"] = new JsonObject { ["processId"] = operation.ProcessId, ["status"] = operation.Status } };
}

JsonObject Status(string processId)
{
    if (processId == null || !operations.TryGetValue(processId, out var operation))
        return Error(3, "no such process");
    lock (operation)
    {
        if (operation.Status == "wait")
        {
            // the customer acts now
            if (customer == "decline" && operation.Kind == "payment")
                (operation.Status, operation.Message) = ("fail", "the card was declined");
            else if (customer == "cancel" && operation.Kind == "payment")
                (operation.Status, operation.SubStatus) = ("wait", "ProcessCancelled");
            else
            {
                operation.Status = "success";
                operation.TransactionId = Guid.NewGuid().ToString("N");
                if (operation.Refunded != null)
                    operation.Refunded.RefundedAmount += operation.Amount;
            }
            Console.WriteLine($"process {processId}: {operation.Status} {operation.SubStatus}");
        }
        return new JsonObject
        {
            ["statusCode"] = 0,
            ["data"] = new JsonObject
            {
                ["processId"] = processId,
                ["status"] = operation.Status,
                ["subStatus"] = operation.SubStatus,
                ["message"] = operation.Message,
                ["transactionId"] = operation.TransactionId,
                ["chequeInfo"] = new JsonObject { ["amount"] = operation.Amount.ToString(), ["method"] = operation.Method, ["status"] = operation.Status, ["type"] = operation.Kind },
            },
        };
    }
}

app.MapGet("/v2/payment", (int amount) => amount > 0 ? Start("payment", amount, "card", null) : Error(1, "the amount must be positive"));
app.MapGet("/v2/status", (string processId) => Status(processId));
app.MapGet("/v2/actualize", (string processId) => Status(processId));
app.MapGet("/v2/refund", (int amount, string method, string transactionId) =>
{
    var paid = operations.Values.FirstOrDefault(o => o.Kind == "payment" && o.Status == "success" && o.TransactionId == transactionId);
    if (paid == null)
        return Error(2, "no paid transaction " + transactionId);
    if (amount <= 0 || amount > paid.Amount - paid.RefundedAmount)
        return Error(4, $"the refund must be between 1 and {paid.Amount - paid.RefundedAmount}");
    return Start("refund", amount, method, paid);
});

app.Run();

class Operation
{
    public string ProcessId { get; } = Guid.NewGuid().ToString("N");
    public string Kind, Method, TransactionId, SubStatus, Message;
    public string Status = "wait";
    public int Amount, RefundedAmount;
    public Operation Refunded;
}
