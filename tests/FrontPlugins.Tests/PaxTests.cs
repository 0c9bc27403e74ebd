using System.Configuration;
using System.IO;
using Brarovo.Front.Api.PaxPlugin;
using Brarovo.Front.Api.StandIn;
using Xunit;

namespace FrontPlugins.Tests
{
    /// <summary>
    /// The plug-in class starts a WPF dispatcher first, which Mono has not, so the host cannot create
    /// it here: pairing (the menu job's body) and the terminal exchanges that pay, refund and the Z
    /// report are built from run on their own against the stand-in terminal.
    /// </summary>
    public class PaxTests
    {
        private static ApplicationSettingsBase Settings
            => (ApplicationSettingsBase)typeof(PaxPlugin).Assembly.GetType("Brarovo.Front.Api.PaxPlugin.Properties.Settings").GetProperty("Default").GetValue(null);

        private static TransctionState State(string uti)
            => (TransctionState)typeof(Pax).GetMethod("GetState", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, new object[] { uti });

        /// <summary>Pairs as the menu job does, typing the terminal's address, its id and the pair code.</summary>
        private static InMemoryHost Connect(int port, string tid, string pairCode)
        {
            // as the plug-in's constructor does: the terminal's own certificate is accepted
            System.Net.ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => errors == System.Net.Security.SslPolicyErrors.None
                || string.Equals((sender as System.Net.HttpWebRequest)?.RequestUri.Authority, (string)Settings["server"], System.StringComparison.OrdinalIgnoreCase);
            var host = new InMemoryHost(new HostSettings(), new StringWriter(), new StringWriter(), new StringReader($"127.0.0.1:{port}\n{tid}\n{pairCode}\n"));
            PaxPlugin.Connect(host);
            return host;
        }

        [Fact]
        public void PairingSavesTheTokenAndTheExchangesUseIt()
        {
            int port = StandInProcess.FreePort();
            using (StandInProcess.Server("PaxTerminal", port, "--tid 12345678 --pair-code 4321"))
            {
                Assert.Contains("[error] Pax: Cannot connect to the terminal", Connect(port, "12345678", "9999").Shown);
                Assert.Contains("[notification] Pax: Terminal connected", Connect(port, "12345678", "4321").Shown);
                Assert.Equal(32, ((string)Settings["token"]).Length);

                string sale = Pax.Transaction(null, 12.34m, "SALE");
                Assert.True(State(sale).transApproved);
                string refund = Pax.Transaction(null, 2m, "REFUND");
                Assert.True(State(refund).transApproved);
                var report = Pax.Report("ZReport");
                Assert.Equal((1, 1234, 1, 200), (report.saleCount, report.saleAmount, report.refundCount, report.refundAmount));
                Assert.Equal(0, Pax.Report("ZReport").saleCount);
            }
            Assert.Null(Pax.Report("ZReport")); // the terminal is gone

        }

        [Fact]
        public void DeclinedTransactionIsNotApproved()
        {
            int port = StandInProcess.FreePort();
            using (StandInProcess.Server("PaxTerminal", port, "--tid 1 --pair-code 1 --customer decline"))
            {
                Connect(port, "1", "1");
                var state = State(Pax.Transaction(null, 5m, "SALE"));
                Assert.False(state.transApproved);
                Assert.Equal("DECLINED", state.errorText);
            }
        }
    }
}
