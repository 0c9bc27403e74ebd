/*
 * Builds a numeric tracking code for an order, wraps it in printable markup and attaches it to the
 * fiscal cheque. BeforeDoCheckAction collects the store number, the local date and time and the
 * device number, records that device number against the order in the plugin's shared dictionary,
 * and passes everything to GenerateTrackingCode. GenerateTrackingCode joins the parts into one
 * digit string, adds a modulo-11 check digit, renders the result in base 36 through
 * Base36Converter and lays it out under the configured text lines. The processor's other hooks do
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Api;
using Brarovo.Front.Api.Attributes;
using Brarovo.Front.Api.Attributes.JetBrains;
using Brarovo.Front.Api.Data.Cheques;
using Brarovo.Front.Api.Data.Device;
using Brarovo.Front.Api.Data.Device.Results;
using Brarovo.Front.Api.Data.Device.Tasks;
using Brarovo.Front.Api.Data.Orders;
using Brarovo.Front.Api.Data.Print;
using Brarovo.Front.Api.Data.Security;
using Brarovo.Front.Api.Devices;
using Brarovo.Front.Api.UI;
using Newtonsoft.Json;
using System.Xml.Linq;


namespace Brarovo.Front.Api.TrackingCodePlugin
{
    internal class ChequeTaskProcessor : IChequeTaskProcessor
    {
        public bool IsPrimary
        {
            get
            {
                return true;
            }
        }
        public void AfterDoCheckAction(ChequeTask chequeTask, PostResult result, ICashRegisterInfo device, IViewManager viewManager)
        {



        }
        public void AfterPayIn(ICashRegisterInfo device, decimal sum, PostResult result, IViewManager viewManager)
        {



        }

        public void AfterPayOut(ICashRegisterInfo device, decimal sum, PostResult result, IViewManager viewManager)
        {



        }

        public void AfterXReport(ICashRegisterInfo device, PostResult result, IViewManager viewManager)
        {



        }

        public void AfterZReport(ICashRegisterInfo device, PostResult result, IUser authUser, IViewManager viewManager)
        {



        }

        public BeforeDoCheckActionResult BeforeDoCheckAction(ChequeTask chequeTask, ICashRegisterInfo device, CashRegisterChequeExtensions chequeExtensions, IViewManager viewManager)
        {
            try
            {
                // Refund cheques get no tracking code: returning null adds no extra document.
                if (chequeTask.IsRefund) return null;
                PluginContext.Log.Info("BeforeDoCheckAction " + chequeTask.OrderId.ToString());
                var order = PluginContext.Operations.GetOrderById(chequeTask.OrderId);

                var restaurant = PluginContext.Operations.GetHostRestaurant();
                var settings = JsonConvert.SerializeObject(restaurant, new JsonSerializerSettings
                {
                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore
                });
                PluginContext.Log.Info(settings);
                // DepartmentCode is left-padded with zeros to at least five characters, e.g. "123"
                // becomes "00123"; a longer code is kept whole, which lengthens the digit string
                // built later.
                var store_number = PluginContext.Operations.GetHostRestaurant().DepartmentCode.PadLeft(5, '0');
                PluginContext.Log.Info("StoreNumber (DepartmentCode): " + store_number);



                var pos = PluginContext.Operations.GetHostTerminalPointsOfSale();

                var cash_register = pos.FirstOrDefault()?.CashRegister;

                var date_time = DateTime.Now;

                // Day and month plus hour and minute from the terminal's clock, e.g. 5 March at
                // 14:30 gives "0503" and "1430".
                var calendar_date = date_time.ToString("ddMM");
                PluginContext.Log.Info("Date: " + calendar_date);
                var time = date_time.ToString("HHmm");
                PluginContext.Log.Info("Time: " + time);
                var pos_id = device.Number.ToString().PadLeft(2, '0');
                PluginContext.Log.Info("PosId: " + pos_id);

                // Remove before Add keeps one entry per order and replaces any earlier device
                // number; Remove on an absent key does nothing. The bill-printing path reads this
                // entry later to rebuild the point-of-sale part for closed orders.
                TrackingCodePlugin.serial_numbers.Remove(chequeTask.OrderId);
                TrackingCodePlugin.serial_numbers.Add(chequeTask.OrderId, device.Number);

                // Keeps only the last two characters: device 7 gives "07", device 123 gives "23".
                pos_id = pos_id.Substring(pos_id.Length - 2);

                string tracking_code;
                XElement tracking_code_markup = ChequeTaskProcessor.GenerateTrackingCode(order, store_number, calendar_date, time, pos_id, out tracking_code);

                // The markup is returned as a document printed after the cheque.
                var result = new BeforeDoCheckActionResult
                {
                    AfterCheque = new List<Document>
                    {
                         new Document() {
                            Markup = tracking_code_markup
                        }
                    }
                };

                return result;

                

            }
            catch (Exception ex)
            {
                // Any failure, such as a non-numeric department code reaching long.Parse, is
                // logged and answered with null, the same result as a refund.
                PluginContext.Log.Error(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Also called from the plugin's bill-printing handler and external operation, so all three
        /// paths build the code the same way.
        /// </summary>
        public static XElement GenerateTrackingCode(IOrder order,string store_number, string calendar_date, string time, string pos_id, out string tracking_code)
        {


            var order_id = order.Number.ToString().PadLeft(2, '0');
            PluginContext.Log.Info("OrderId: " + order_id);
            // The order number is cut to its last two characters like the device number, e.g.
            // order 1207 gives "07".
            order_id = order_id.Substring(order_id.Length - 2);

            // With a five-character store number the line has 17 digits: "00123" + "0503" + "1430"
            // + "02" + "07" gives "00123050314300207".
            var line = store_number + calendar_date + time + pos_id + order_id;

            PluginContext.Log.Info("Line: " + line);

            // Parsing drops the leading zeros; any non-digit in the parts throws here.
            var num = long.Parse(line);

            // The check digit is the remainder modulo 11, with remainder 10 folded to 0 so it
            // always fits in one digit.
            var check_sum = num % 11;
            if (check_sum == 10)
            {
                check_sum = 0;
            }

            PluginContext.Log.Info("CheckSum: " + check_sum.ToString());

            var result_line = line + check_sum.ToString();

            PluginContext.Log.Info("ResultLine: " + result_line);

            // num * 10 + check_sum is result_line as a number. The base-36 text is padded to 12
            // characters, lowercased, and each "l" is turned back to "L", e.g. num 123 with check
            // 2 gives 1232, which is "Y8" in base 36 and "0000000000y8" after padding.
            tracking_code = Base36Converter.ConvertTo((num * 10) + check_sum).PadLeft(12, '0').ToLower().Replace("l", "L");

            // Padding never shortens the text, so this cut keeps the last 12 characters when the
            // base-36 text is longer.
            tracking_code = tracking_code.Substring(tracking_code.Length - 12, 12);

            PluginContext.Log.Info("TrackingCode: " + tracking_code);

            // Groups the code as 4-4-4 with hyphens, e.g. "0000-0000-00y8".
            tracking_code = tracking_code.Substring(0, 4) + "-" + tracking_code.Substring(4, 4) + "-" + tracking_code.Substring(8);

            XElement tracking_code_markup = new XElement("doc");

            tracking_code_markup.Add(new XElement("left", ""));
            // Each configured text line is trimmed and centred above the code itself, which is
            // always the last element.
            foreach (var t in Properties.Settings.Default.text)
            {
                tracking_code_markup.Add(new XElement("center", t.Trim()));
            }
            tracking_code_markup.Add(new XElement("center", tracking_code));
            
            return tracking_code_markup;
        }

        public void BeforePayIn(ICashRegisterInfo device, decimal sumToPayIn, bool isCloseSession, IUser cashier, IViewManager viewManager)
        {
            
        }

        public void BeforePayOut(ICashRegisterInfo device, decimal availableSum, ref decimal sumToPayOut, bool isCloseSession, IUser cashier, IViewManager viewManager)
        {
            
        }

        public void BeforeXReport(ICashRegisterInfo device, IUser authUser, IViewManager viewManager)
        {
            
        }

        public void BeforeZReport(ICashRegisterInfo device, decimal cashRest, IUser authUser, IViewManager viewManager)
        {
            
        }
        public void BeforeOpenSession(ICashRegisterInfo device, IUser authUser, IViewManager viewManager)
        {

        }

        public void AfterOpenSession(ICashRegisterInfo device, PostResult result, IViewManager viewManager)
        {

        }

    }


    /// <summary>
    /// Renders a long in base 36 with digits 0-9 then A-Z, most significant digit first.
    /// </summary>
    public static class Base36Converter
    {
        const long Base = 36;
        const string Chars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        public static string ConvertTo(long value)
        {
            PluginContext.Log.Info("Converting: " + value.ToString());
            string result = "";
            // Zero or a negative value skips the loop and yields an empty string;
            // GenerateTrackingCode's padding then turns that into zeros.
            while (value > 0)
            {
                result = Chars[(int)(value % Base)] + result;
                value /= Base;
            }
            PluginContext.Log.Info("Result: " + result);

            return result;
        }
    }
}
