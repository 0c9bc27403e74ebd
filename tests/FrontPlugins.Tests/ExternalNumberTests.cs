/*
 * Checks the plug-in that gives each cheque an external number. The number is built from the
 * session's department code, register number, order number and the current date. Orders that are
 * already numbered, closed or deleted are left alone, a failed change shows an error popup, and a
 * culture change from the host sets the process culture.
 */
using System;
using System.Globalization;
using Brarovo.Front.Api.Data.Orders;
using Brarovo.Front.Api.ExternalNumberGeneratorPlugin;
using Xunit;

namespace FrontPlugins.Tests
{
    public class ExternalNumberTests
    {
        [Fact]
        public void ChequeGetsTheNumberBuiltFromTheXReportRegister()
        {
            using (var s = new HostSession(typeof(ExternalNumberGeneratorPlugin), "order 42\nxreport\ncheque 42\n"))
            {
                // "123" and "3" equal HostSession's default DepartmentCode and CashRegisterNumber;
                // order 42 then gives "123342" followed by today's date as yyMMdd.
                string expected = "123" + "3" + "42" + DateTime.Now.ToString("yyMMdd");
                Assert.Equal(expected, s.Host.FindOrder(42).ExternalNumber);
                Assert.Contains($"cheque for order 42 ({expected}): 0", s.Host.Shown);
            }
        }

        [Fact]
        public void NumberedClosedAndDeletedOrdersAreLeftAlone()
        {
            using (var s = new HostSession(typeof(ExternalNumberGeneratorPlugin), "order 1\norder 2\norder 3\n"))
            {
                // Orders are changed after the first script so that the second run, on the same
                // host, issues cheques for orders already in these states.
                s.Host.FindOrder(1).ExternalNumber = "X1";
                s.Host.FindOrder(2).Status = OrderStatus.Closed;
                s.Host.FindOrder(3).Status = OrderStatus.Deleted;
                FrontHost.Program.Run(s.Host, new System.IO.StringReader("cheque 1\ncheque 2\ncheque 3\n"));
                Assert.Equal("X1", s.Host.FindOrder(1).ExternalNumber);
                Assert.Null(s.Host.FindOrder(2).ExternalNumber);
                Assert.Null(s.Host.FindOrder(3).ExternalNumber);
            }
        }

        [Fact]
        public void FailedChangeShowsAnErrorPopup()
        {
            // The lock makes the order change fail, so the plug-in shows the popup and no number
            // is kept.
            using (var s = new HostSession(typeof(ExternalNumberGeneratorPlugin), "order 5\nlock 5\ncheque 5\n"))
            {
                Assert.Contains("[error popup] Unable to add ExternalNumber", s.Host.Shown);
                Assert.Null(s.Host.FindOrder(5).ExternalNumber);
            }
        }

        [Fact]
        public void CultureChangeIsFollowed()
        {
            var before = CultureInfo.DefaultThreadCurrentCulture;
            try
            {
                using (var s = new HostSession(typeof(ExternalNumberGeneratorPlugin), "culture ru-RU\n"))
                {
                    Assert.Equal("ru-RU", CultureInfo.DefaultThreadCurrentCulture.Name);
                    Assert.Equal("ru-RU", CultureInfo.DefaultThreadCurrentUICulture.Name);
                }
            }
            finally
            {
                // The cultures are process-wide, so they are reset even when an assertion fails.
                CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = before;
            }
        }
    }
}
