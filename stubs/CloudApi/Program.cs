// Stand-in for the POS host's cloud service, company-info route only: it answers a lookup by VAT id
// from the JSON array of companies it is started with, and with no company when none matches.
// usage: dotnet CloudApi.dll --port 9035 --companies companies.json   (listens on 127.0.0.1 only)
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;

var app = WebApplication.Create(args);
app.Urls.Add("http://127.0.0.1:" + (app.Configuration["port"] ?? "9035"));
var companies = JsonNode.Parse(File.ReadAllText(app.Configuration["companies"] ?? "companies.json")).AsArray();

app.MapPost("/api/PluginsExternalOrganizationsV2/GetCompanyExternalInfo", (JsonObject request) =>
{
    string vatId = (string)request["CustomerVatId"];
    var company = companies.FirstOrDefault(c => (string)c["TaxId"] == vatId);
    return new JsonObject { ["CompanyExternalInfo"] = company?.DeepClone() };
});

app.Run();
