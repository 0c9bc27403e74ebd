using System.IO;
using System.Net;
using Brarovo.Front.Api.ExternalCompanyInfoService;
using Xunit;

namespace FrontPlugins.Tests
{
    public class CompanyInfoTests
    {
        [Fact]
        public void LookupByVatIdMapsTheCloudsAnswer()
        {
            int port = 39102; // where the tests' appSettings point the host's cloud client
            string companies = Path.GetTempFileName();
            File.WriteAllText(companies, "[{\"Company\":\"Acme\",\"TaxId\":\"IT1\",\"City\":\"Roma\",\"Building\":\"123456789\"},{\"TaxId\":\"IT2\"}]");
            using (new StandInProcess("dotnet", $"stubs/CloudApi/bin/Debug/net10.0/CloudApi.dll --port {port} --companies {companies}"))
            {
                StandInProcess.WaitForPort(IPAddress.Loopback, port);
                using (var s = new HostSession(typeof(ExternalCompanyInfoService), "company IT1\ncompany IT2\ncompany IT3\n"))
                {
                    // The nine-character Building value is expected to appear as its first eight
                    // characters, and the fields missing from the record show as empty.
                    Assert.Contains("company: Acme; VAT id IT1; fiscal code ; recipient code ; ;  12345678,  Roma, , ", s.Host.Shown);
                    Assert.Contains("company: ; VAT id IT2; fiscal code ; recipient code ; ;  ,  , , ", s.Host.Shown);
                    Assert.Contains("no company with VAT id IT3", s.Host.Shown);
                }
            }
        }
    }
}
