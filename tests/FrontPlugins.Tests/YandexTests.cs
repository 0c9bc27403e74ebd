/*
 * Each test runs the payment plug-in against a separate gateway process on local port 39105.
 * Before each HostSession, Start writes the gateway address and credentials into the plug-in's
 * settings. The tests then check the host's shown lines, and the log the gateway returns when
 * stopped, for payments, refunds, cancels, the shift close and the error texts. Start must run
 * inside the gateway's using block so the process is up while the script runs.
 */
using System.Configuration;
using Brarovo.Front.Api.YandexPlugin;
using Xunit;

namespace FrontPlugins.Tests
{
    public class YandexTests
    {
        /// <summary>
        /// Settings.Default is fetched by type name through reflection and cast to
        /// ApplicationSettingsBase, so its indexer can set values by key.
        /// </summary>
        private static ApplicationSettingsBase Settings
            => (ApplicationSettingsBase)typeof(YandexPlugin).Assembly.GetType("Brarovo.Front.Api.YandexPlugin.Properties.Settings").GetProperty("Default").GetValue(null);

        /// <summary>The plug-in, its gateway settings pointing at the stand-in, as the host's configuration gives them.</summary>
        private static HostSession Start(string script, string password = "secret")
        {
            // This port must match the one passed to StandInProcess.Server in each test.
            Settings["server"] = "http://127.0.0.1:39105";
            Settings["username"] = "pos";
            // The default matches the gateway's --password secret; passing "wrong" makes the
            // gateway refuse the login.
            Settings["password"] = password;
            return new HostSession(typeof(YandexPlugin), script);
        }

        /// <summary>
        /// These item and modifier lines make up order 1, and 590 is the sum the gateway accepts
        /// for them.
        /// </summary>
        private const string Order = "order 1\nitem 1 Pizza 2 300 60\nmodifier 1 Cheese 1 50\n";

        [Fact]
        public void PayRefundCancelAndShiftClose()
        {
            using (var gateway = StandInProcess.Server("YandexGateway", 39105, "--user pos --password secret"))
            {
                // Order 1 is paid then refunded, and order 2 is paid then cancelled. The shift is
                // closed, and order 3 (400) then gets a payment of only 150.
                using (var s = Start(Order + "pay 1 Yandex 590\nrefund 1\norder 2\nitem 2 Tea 1 100\npay 2 Yandex 100\ncancel 2\nclose-session\norder 3\nitem 3 Soup 1 400\npay 3 Yandex 150\n"))
                {
                    Assert.Contains("paid 590 by Yandex for order 1", s.Host.Shown);
                    Assert.Contains("returned 590 by Yandex for order 1", s.Host.Shown);
                    Assert.Contains("cancelled 100 by Yandex for order 2", s.Host.Shown);
                    Assert.Contains("[notification] Yandex: Успешное закрытие смены", s.Host.Shown);
                    // the gateway checked the sum against the items and the modifier
                    string log = gateway.StopAndRead();
                    // The gateway logs the host's order Id, not the script number, so FindOrder
                    // maps script number 1 to it.
                    Assert.Contains($"OK: order {s.Host.FindOrder(1).Id} paid: 590", log);
                    // Zero orders and zero sum at the close agree with order 1 being refunded and
                    // order 2 cancelled before it.
                    Assert.Contains("OK: shift closed: 0 orders, 0", log);
                    Assert.Contains($"OK: order {s.Host.FindOrder(3).Id} paid: 150", log); // a part of the order
                }
            }
        }

        [Fact]
        public void AnyAnswerButOkFailsThePayment()
        {
            // A fresh gateway process per block means payments from one block are not seen by the
            // next.
            using (StandInProcess.Server("YandexGateway", 39105, "--user pos --password secret"))
            using (var s = Start(Order + "pay 1 Yandex 590\npay 1 Yandex 590\norder 2\npayment 2 100 Paid Yandex\nrefund 2\n"))
            {
                // The second pay of order 1 gets an answer other than OK, and that answer becomes
                // the failure text.
                Assert.Contains($"payment failed: order {s.Host.FindOrder(1).Id} is paid already", s.Host.Shown);
                // Order 2's payment is added on the host directly, so the gateway has no payment
                // to return.
                Assert.Contains($"return failed: no payment for order {s.Host.FindOrder(2).Id}", s.Host.Shown);
            }
            using (StandInProcess.Server("YandexGateway", 39105, "--user pos --password secret"))
            using (var s = Start(Order + "pay 1 Yandex 590\n", password: "wrong"))
            {
                Assert.Contains("payment failed: wrong user or password", s.Host.Shown);
            }
        }
    }
}
