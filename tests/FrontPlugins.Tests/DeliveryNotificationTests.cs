/*
 * Drives the delivery notification plug-in through host sessions and reads the log to see which
 * delivery orders reached the notification step. Orders that exist before start, have no origin,
 * are not New, or, in filtering mode, have an origin not in the list, must not be notified. The
 * plug-in's static settings and the process cultures are changed by some tests and restored in
 * finally blocks, because tests share them. The view model of the window is checked on its own.
 */
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;
using System.Linq;
using Brarovo.Front.Api.Data.Orders;
using Brarovo.Front.Api.StandIn;
using Brarovo.Front.Api.DeliveryNotificationPlugin;
using Brarovo.Front.Api.DeliveryNotificationPlugin.Service.Project.WPfWindows.ViewModels;
using Xunit;

namespace FrontPlugins.Tests
{
    /// <summary>
    /// Mono has no WPF, so the plug-in's UI dispatcher fails to start (it reports that and asks for
    /// shutdown) and the window itself is not shown; the path to it runs, and the notification it
    /// logs with the order's number is what these tests read.
    /// </summary>
    public class DeliveryNotificationTests
    {
        /// <summary>
        /// The settings class is looked up by name and its Default instance is read by reflection,
        /// so tests can change the values the plug-in reads.
        /// </summary>
        private static ApplicationSettingsBase Settings
            => (ApplicationSettingsBase)typeof(DeliveryNotificationPlugin).Assembly.GetType("Brarovo.Front.Api.DeliveryNotificationPlugin.Properties.Settings").GetProperty("Default").GetValue(null);

        /// <summary>
        /// The trailing comma stops order 1 from also matching the log line for order 10.
        /// </summary>
        private static bool Notified(HostSession s, int number) => s.Log.Contains("deliveryOrder.Number is :" + number + ",");

        [Fact]
        public void NewDeliveryOrderLeadsToTheWindowWithItsNumber()
        {
            // Order 7 changes again after its item is added but must still be notified only once;
            // order 8 is notified although it later becomes Ready, because it was New when it
            // arrived.
            using (var s = new HostSession(typeof(DeliveryNotificationPlugin), "delivery 7 Site\nitem 7 Pizza 1 500\ndelivery 8 Site\nstatus 8 Ready\nitem 5 Pizza 1 100\ndelivery 9\n", before: "delivery 5 Site\n"))
            {
                Assert.Single(s.Log.Split('\n').Where(l => l.Contains("Function:: Notification :: Start")).Where(l => l.Contains("Number is :7,")));
                Assert.True(Notified(s, 8));
                Assert.False(Notified(s, 5)); // known at start
                Assert.False(Notified(s, 9)); // no origin
                // Added after the script has run; it is made Ready before the host reports the
                // change, so the plug-in first sees it in a state other than New.
                var late = (DeliveryOrder)s.Host.AddOrder(10, "Site");
                late.DeliveryStatus = DeliveryStatus.Ready;
                s.Host.NotifyChanged(late);
                Assert.False(Notified(s, 10)); // not New
            }
        }

        [Fact]
        public void FilteringModeLetsOnlyTheListedOriginsThrough()
        {
            // Origin "SITE" passes against the listed "Site", so the filter matches without regard
            // to case, while "App" is refused and logged.
            Settings["UseFilteringMode"] = true;
            Settings["APIKey"] = new StringCollection { "Site" };
            try
            {
                using (var s = new HostSession(typeof(DeliveryNotificationPlugin), "delivery 1 SITE\ndelivery 2 App\n"))
                {
                    Assert.True(Notified(s, 1));
                    Assert.False(Notified(s, 2));
                    Assert.Contains("Wrong sourceKey selected, deliveryOrder?.OriginName is:App", s.Log);
                }
            }
            finally
            {
                // Settings are process-wide and outlive the session, so filtering is switched off
                // again for the other tests.
                Settings["UseFilteringMode"] = false;
                Settings["APIKey"] = null;
            }
        }

        [Fact]
        public void CultureChangeIsFollowed()
        {
            var before = CultureInfo.DefaultThreadCurrentCulture;
            try
            {
                using (new HostSession(typeof(DeliveryNotificationPlugin), "culture de-DE\n"))
                    Assert.Equal("de-DE", CultureInfo.DefaultThreadCurrentUICulture.Name);
            }
            finally
            {
                // Both defaults are reset to the culture saved before, whatever the session set.
                CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = before;
            }
        }

        [Fact]
        public void TheWindowShowsTheNumberWithItsTextsAndClosesOnTheButton()
        {
            // The view model is built directly with the number as text, so its texts and close
            // command are tested without any window.
            var window = new DeliveryInfoViewModel("7");
            Assert.Equal(("New delivery order", "A new delivery order has come in:", "Close", "7"), (window.TitleText, window.BodyText, window.CloseText, window.DeliveryNumber));
            bool closed = false;
            window.RequestClose += (sender, e) => closed = true;
            window.CloseCommand.Execute(null);
            Assert.True(closed);
        }
    }
}
