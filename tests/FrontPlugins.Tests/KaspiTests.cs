using System.Collections.Specialized;
using System.Configuration;
using System.Linq;
using Brarovo.Front.Api.KaspiSmartPosPaymentPlugin;
using Xunit;

namespace FrontPlugins.Tests
{
    public class KaspiTests
    {
        /// <summary>
        /// Must match the port given to StandInProcess.Server in every test, or the plug-in would
        /// call a terminal that is not running.
        /// </summary>
        private const string Terminal = "http://127.0.0.1:39104";
        private const string Menu = "menu KaspiSmartPos: задать адрес терминала\n";

        private static ApplicationSettingsBase Settings
            => (ApplicationSettingsBase)typeof(KaspiSmartPosPaymentPlugin).Assembly.GetType("Brarovo.Front.Api.KaspiSmartPosPaymentPlugin.Properties.Settings").GetProperty("Default").GetValue(null);

        /// <summary>The plug-in, its terminal setting pointing at the stand-in before it starts, as the host's configuration gives it.</summary>
        private static HostSession Start(string script)
        {
            // Set before the session, so the plug-in already has this address when it starts.
            Settings["server"] = Terminal;
            return new HostSession(typeof(KaspiSmartPosPaymentPlugin), script);
        }

        [Fact]
        public void PaymentIsPolledToSuccessAndRefundedWithItsTransaction()
        {
            using (var terminal = StandInProcess.Server("KaspiTerminal", 39104))
            using (var s = Start("order 1\nitem 1 Pizza 2 300\npay 1 KaspiSmartPos 600\nrefund 1\n"))
            {
                Assert.Contains("paid 600 by KaspiSmartPos for order 1", s.Host.Shown);
                Assert.Contains("returned 600 by KaspiSmartPos for order 1", s.Host.Shown);
                string log = terminal.StopAndRead();
                Assert.Contains("payment of 600: process", log);
                Assert.Contains("refund of 600: process", log);
            }
        }

        [Theory]
        [InlineData("decline", "payment failed: the card was declined")]
        [InlineData("cancel", "payment failed: Операция отменена")]
        public void DeclinedOrCancelledPaymentFails(string customer, string shown)
        {
            using (StandInProcess.Server("KaspiTerminal", 39104, "--customer " + customer))
            using (var s = Start("order 1\nitem 1 Pizza 1 100\npay 1 KaspiSmartPos 100\n"))
            {
                Assert.Contains(shown, s.Host.Shown);
                // A failed payment must not leave a payment item on the order.
                Assert.Empty(s.Host.FindOrder(1).PaymentItems);
            }
        }

        [Fact]
        public void RefundOfAnUnknownPaymentFails()
        {
            // The payment line records a paid payment without going through the terminal, so the
            // terminal knows no transaction to refund.
            using (StandInProcess.Server("KaspiTerminal", 39104))
            using (var s = Start("order 1\nitem 1 Pizza 1 100\npayment 1 100 Paid KaspiSmartPos\nrefund 1\n"))
            {
                Assert.Contains(s.Host.Shown, line => line.StartsWith("return failed:"));
            }
        }

        [Fact]
        public void MenuSetsOneAddressOrOnePerPaymentType()
        {
            // The line after the menu answers the keyboard prompt; the prompt offers the current
            // address in brackets, and entering it again leaves the setting unchanged.
            using (var s = Start(Menu + Terminal + "\n"))
            {
                Assert.Contains("[keyboard] Ввести адрес терминала в формате http://ip:port [" + Terminal + "]", s.Host.Shown);
                Assert.Equal(Terminal, Settings["server"]);
            }
            // a payment made, the address changed: the next payment goes to the new terminal
            using (StandInProcess.Server("KaspiTerminal", 39104))
            using (var second = StandInProcess.Server("KaspiTerminal", 39106))
            using (Start("order 1\nitem 1 Pizza 1 100\npay 1 KaspiSmartPos 100\n" + Menu + "http://127.0.0.1:39106\norder 2\nitem 2 Tea 1 50\npay 2 KaspiSmartPos 50\n"))
                Assert.Contains("payment of 50: process", second.StopAndRead());
            // With multiple terminals the menu asks one address per payment type; the added type
            // "KaspiRed" gets the second answer, and the result is stored as "type|address"
            // entries in that order.
            Settings["use_multiple_terminals"] = true;
            try
            {
                using (var s = Start("paytype KaspiRed KaspiSmartPos\n" + Menu + "http://127.0.0.1:1\nhttp://127.0.0.1:2\n"))
                    Assert.Equal(new[] { "KaspiSmartPos|http://127.0.0.1:1", "KaspiRed|http://127.0.0.1:2" }, ((StringCollection)Settings["servers"]).Cast<string>());
            }
            finally
            {
                // Reset in finally so later tests run in single-terminal mode.
                Settings["use_multiple_terminals"] = false;
            }
        }
    }
}
