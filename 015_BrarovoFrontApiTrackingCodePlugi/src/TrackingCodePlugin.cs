/*
 * Registers three ways of producing the tracking code: the cheque task processor, a handler that
 * adds the code to bill cheques, and an external operation that returns it for an order id. The
 * bill handler and the external operation both call GetParameters for the store, date, time and
 * point-of-sale parts, then the shared GenerateTrackingCode. For closed or billed orders the
 * point-of-sale part comes from the static dictionary that the cheque processor fills, so a bill
 * reuses the device number recorded for the fiscal cheque. Dispose releases every registration
 * made in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Brarovo.Front.Api.Attributes;
using Brarovo.Front.Api.Attributes.JetBrains;
using Brarovo.Front.Api.Data.Cheques;
using Brarovo.Front.Api.Data.Device;
using Brarovo.Front.Api.Data.Device.Results;
using Brarovo.Front.Api.Data.Device.Tasks;
using Brarovo.Front.Api.Data.DataTransferObjects;
using Brarovo.Front.Api.Data.Organization;
using Brarovo.Front.Api.Data.Orders;
using Brarovo.Front.Api.Data.Print;
using Brarovo.Front.Api.Data.Security;
using Brarovo.Front.Api.Devices;
using Brarovo.Front.Api.UI;
using Brarovo.Front.Api;




using Newtonsoft.Json;


namespace Brarovo.Front.Api.TrackingCodePlugin
{
    [PluginLicenseModuleId(21016318)]
    public class TrackingCodePlugin : IFrontPlugin
    {

        /// <summary>
        /// Static, so shared by every instance: maps an order id to the device number the cheque
        /// processor last recorded for it.
        /// </summary>
        public static Dictionary<Guid, int> serial_numbers = new Dictionary<Guid, int>();

        /// <summary>
        /// Each registration handle is kept so that Dispose can undo it.
        /// </summary>
        readonly List<IDisposable> subscriptions;
        public TrackingCodePlugin()
        {
            subscriptions = new List<IDisposable>();

            subscriptions.Add(PluginContext.Operations.RegisterChequeTaskProcessor(new ChequeTaskProcessor()));
            subscriptions.Add(PluginContext.Notifications.BillChequePrinting.Subscribe(BillChequePrinting));

            // EXTERNAL OPERATION


            Func<ValueTuple<Guid, string, int, Guid>, string> getTrackingCode = delegate (ValueTuple<Guid, string, int, Guid> ctx)
            {
                // Only the first tuple item, the order id, is read; the other items are ignored.
                var orderId = ctx.Item1;

                var order = PluginContext.Operations.GetOrderById(orderId);
                GetParameters(orderId, order, out var store_number, out var calendar_date, out var time, out var pos_id);


                string tracking_code;

                var tracking_code_markup = ChequeTaskProcessor.GenerateTrackingCode(order, store_number, calendar_date, time, pos_id, out tracking_code);

                // The markup element is returned serialized to JSON, not the bare code string.
                return Newtonsoft.Json.JsonConvert.SerializeObject(tracking_code_markup);
            };
            subscriptions.Add(PluginContext.Operations.RegisterExternalOperation<Guid, string>("Brarovo.Front.Api.TrackingCodePlugin", "GetTrackingCode", getTrackingCode));




        }

        /// <summary>
        /// Runs when a bill cheque is printed; the markup goes before the bill's footer. Errors are
        /// logged and null is returned.
        /// </summary>
        private BillCheque BillChequePrinting(Guid orderId)
        {
            try
            {
                PluginContext.Log.Info("BillChequePrinting " + orderId.ToString());



                var order = PluginContext.Operations.GetOrderById(orderId);

                GetParameters(orderId, order, out var store_number, out var calendar_date, out var time, out var pos_id);


                string tracking_code;

                var tracking_code_markup = ChequeTaskProcessor.GenerateTrackingCode(order, store_number, calendar_date, time, pos_id, out tracking_code);

                return new BillCheque
                {
                    BeforeFooter = tracking_code_markup
                };
            }
            catch (Exception ex)
            {
                PluginContext.Log.Error(ex.ToString());

                return null;

            }
        }

        /// <summary>
        /// Builds the store, date, time and point-of-sale parts for the bill and external-operation
        /// paths.
        /// </summary>
        private static void GetParameters(Guid orderId, IOrder order, out string store_number, out string calendar_date, out string time, out string pos_id)
        {
            var restaurant = PluginContext.Operations.GetHostRestaurant();
            var settings = JsonConvert.SerializeObject(restaurant, new JsonSerializerSettings
            {
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore
            });
            PluginContext.Log.Info(settings);
            store_number = PluginContext.Operations.GetHostRestaurant().DepartmentCode.PadLeft(5, '0');
            PluginContext.Log.Info("StoreNumber (DepartmentCode): " + store_number);


            var pos = PluginContext.Operations.GetHostTerminalPointsOfSale();

            var cash_register = pos.FirstOrDefault()?.CashRegister;

            var date_time = DateTime.Now;



            // Prefers the cash register's own clock; if authenticating or reading its status
            // throws, the local time taken above is kept.
            try
            {
                // Reading the register status needs an authenticated user, obtained here by PIN.
                var user = PluginContext.Operations.AuthenticateByPin("<SERVICE_USER_PIN>");
                date_time = PluginContext.Operations.GetCashRegisterStatus(cash_register, new List<CashRegisterStatusField> { CashRegisterStatusField.RegisterDateTime }, user).RegisterDateTime.Value;
            }
            catch (Exception ex)
            {
                PluginContext.Log.Error(ex.Message);
            }
            calendar_date = date_time.ToString("ddMM");
            PluginContext.Log.Info("Date: " + calendar_date);
            time = date_time.ToString("HHmm");
            PluginContext.Log.Info("Time: " + time);

            pos_id = "";

            // Closed and billed orders use the device number recorded by BeforeDoCheckAction, or
            // "00" if the order has no entry. Other orders take the register number of the point
            // of sale that NeedToSplitOrderBeforePayment reports, or "00" when it reports none.
            if (
                order.Status == Data.Orders.OrderStatus.Closed ||
                order.Status == Data.Orders.OrderStatus.Bill
                )
            {
                pos_id = TrackingCodePlugin.serial_numbers.ContainsKey(orderId) ? TrackingCodePlugin.serial_numbers[orderId].ToString().PadLeft(2, '0') : "00";
            }

            else pos_id = PluginContext.Operations.NeedToSplitOrderBeforePayment(order).PointOfSale?.CashRegister.Number.ToString().PadLeft(2, '0') ?? "00";

            PluginContext.Log.Info("PosId: " + pos_id);
            // Keeps the last two characters, as in the cheque path; every branch yields at least
            // two characters, so the cut is always in range.
            pos_id = pos_id.Substring(pos_id.Length - 2);


        }

        public void Dispose()
        {
            // Stops if the list is null; null entries inside it are skipped as well.
            if (subscriptions == null) return;

            foreach (var subscription in subscriptions)
                subscription?.Dispose();
        }
    }
}
