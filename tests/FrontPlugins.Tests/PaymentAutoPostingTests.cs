/*
 * Checks the plug-in that posts a ready delivery order's not-paid payments once a user has logged
 * in. A script logs in, creates delivery orders with items and payments, and sets them Ready. The
 * tests then count shown lines and read payment statuses. Locking, running on a terminal other
 * than the main one, and missing conditions each show that nothing is posted.
 */
using System.Linq;
using Brarovo.Front.Api.Data.Payments;
using Brarovo.Front.Api.PaymentAutoPostingPlugin;
using Xunit;

namespace FrontPlugins.Tests
{
    public class PaymentAutoPostingTests
    {
        /// <summary>
        /// The login line; the second test has none, so nothing is posted there.
        /// </summary>
        private const string Login = "user <PLUGIN_USER_PIN>\n";

        [Fact]
        public void ReadyOrderGetsItsNotPaidPaymentsPosted()
        {
            // Order 7 is sent again after posting but must be posted only once; in order 9 the 300
            // NotPaid plus the 200 NotConfirmed cover the 500 total, so the order is paid in full
            // and closed.
            using (var s = new HostSession(typeof(PaymentAutoPostingPlugin), Login
                + "delivery 7 Site\nitem 7 Pizza 1 500\npayment 7 300 NotPaid\nstatus 7 Ready\nresend 7\n"
                + "delivery 9 Site\nitem 9 Pizza 1 500\npayment 9 300 NotPaid\npayment 9 200 NotConfirmed\nstatus 9 Ready\n"))
            {
                Assert.Equal(1, s.Count("prepayment 300 by Cash posted to delivery order 7"));
                Assert.Equal(PaymentStatus.Paid, s.Host.FindOrder(7).PaymentItems.Single().Status);
                Assert.Contains("delivery order 9 paid in full and closed", s.Host.Shown);
            }
        }

        [Fact]
        public void NothingIsPostedBeforeReadyWithoutNotPaidOrWithoutLogin()
        {
            // Order 1 never becomes Ready, order 2 has only a NotConfirmed payment, and order 3
            // has no payments at all.
            using (var s = new HostSession(typeof(PaymentAutoPostingPlugin),
                "delivery 1 Site\nitem 1 Pizza 1 500\npayment 1 300 NotPaid\n"
                + "delivery 2 Site\nitem 2 Pizza 1 500\npayment 2 500 NotConfirmed\nstatus 2 Ready\n"
                + "delivery 3 Site\nstatus 3 Ready\n"))
            {
                Assert.DoesNotContain(s.Host.Shown, line => line.Contains("posted") || line.Contains("paid in full"));
                Assert.Equal(PaymentStatus.NotPaid, s.Host.FindOrder(1).PaymentItems.Single().Status);
            }
        }

        [Fact]
        public void OrderInUseIsTriedFourTimesWithOneWarning()
        {
            // The locked order fails every try: four attempts are logged, but only one warning is
            // shown and the payment stays NotPaid.
            using (var s = new HostSession(typeof(PaymentAutoPostingPlugin), Login
                + "delivery 8 Site\nitem 8 Pizza 1 500\npayment 8 300 NotPaid\nlock 8\nstatus 8 Ready\n"))
            {
                Assert.Equal(1, s.Count("[warning]"));
                Assert.Equal(4, s.Log.Split('\n').Count(l => l.Contains("order 8 is in use")));
                Assert.Equal(PaymentStatus.NotPaid, s.Host.FindOrder(8).PaymentItems.Single().Status);
            }
        }

        [Fact]
        public void OtherThanMainTerminalWarnsAndAsksForShutdown()
        {
            // This setting overrides HostSession's defaults; one shutdown request is expected,
            // along with the warning.
            using (var s = new HostSession(typeof(PaymentAutoPostingPlugin), "", new[] { "IsMainTerminal=false" }))
            {
                Assert.Contains("[warning] Payment auto posting: The plugin could be started only on the main terminal", s.Host.Shown);
                Assert.Single(s.Host.ShutdownRequests);
            }
        }
    }
}
