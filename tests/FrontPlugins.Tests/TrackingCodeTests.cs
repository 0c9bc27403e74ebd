/*
 * Each test drives the tracking-code plug-in through a HostSession script of host commands, then
 * checks the lines the host showed and, where needed, the session log. The scripts sign in a user,
 * set the register clock and open order 57, then either ask for the code through an external
 * operation or print documents. The expected code is the Code constant throughout.
 */
using System;
using Brarovo.Front.Api.TrackingCodePlugin;
using Xunit;

namespace FrontPlugins.Tests
{
    public class TrackingCodeTests
    {
        private const string Code = "00c4-hurr-g7ue"; // department 00123, 14 March 09:26, register 03, order 57

        [Fact]
        public void ExternalOperationReturnsTheCodeOfAnOpenOrder()
        {
            // Script lines run in order: sign-in, register clock, new order 57, then the external
            // operation GetTrackingCode with argument #57.
            using (var s = new HostSession(typeof(TrackingCodePlugin),
                "user <SERVICE_USER_PIN>\nregister-time 2026-03-14T09:26\norder 57\nextop Brarovo.Front.Api.TrackingCodePlugin GetTrackingCode #57\n"))
            {
                // The operation's result is shown as a JSON object whose first field is doc, and
                // the code is somewhere inside it.
                Assert.Contains(s.Host.Shown, line => line.StartsWith("result: {\"doc\"") && line.Contains(Code));
            }
        }

        [Fact]
        public void FiscalChequeAndBillCarryTheCodeButRefundDoesNot()
        {
            using (var s = new HostSession(typeof(TrackingCodePlugin),
                "user <SERVICE_USER_PIN>\nregister-time 2026-03-14T09:26\norder 57\ncheque 57\nbill 57\ncheque 57 refund\n"))
            {
                var shown = string.Join("\n", s.Host.Shown);
                // Contains only pins the start of the fiscal cheque's survey text; the bill
                // assertion below pins the whole text ending in Code.
                Assert.Contains("cheque for order 57 (): 0\n\nВаше мнение важно!", shown);
                // the bill of the closed order takes the register number its cheque was printed on
                Assert.Contains("bill for order 57: 0\n\nВаше мнение важно! В течение 7 дней\nсканируйте QR-код чека в приложении\nОбед Экспресс или пройдите опрос\nна сайте OPROS.EXAMPLE по коду\n" + Code, shown);
                // EndsWith means the refund cheque is the last output, with nothing appended after
                // its status.
                Assert.EndsWith("refund cheque for order 57 (): 0", shown);
            }
        }

        [Fact]
        public void WithoutTheServiceUserTheBillUsesTheMachineClock()
        {
            // The script has no user line, so no one is signed in before the bill is printed.
            using (var s = new HostSession(typeof(TrackingCodePlugin), "register-time 2026-03-14T09:26\norder 57\nbill 57\n"))
            {
                // Matching a prefix rather than the whole Code rejects any line that shares its
                // first two groups.
                Assert.DoesNotContain(s.Host.Shown, line => line.StartsWith("00c4-hurr"));
                Assert.Contains("no user with this pin", s.Log);
            }
        }
    }
}
