/*
 * Registers a payment system with the front plugin host that takes card payments and refunds
 * through a terminal's HTTP JSON API. The plugin constructor saves the settings, registers the
 * processor, adds a menu button for entering terminal addresses and installs a certificate check
 * that also accepts the configured terminal hosts. For each payment or refund, the processor gets
 * a PaymentApi from PaymentApiFactory, which caches one instance per payment type name, or one
 * shared instance, built from the configured address. The processor starts the operation and then
 * polls its status by process id for up to three minutes. The final StatusData of a payment is
 * stored as rollback data so that a later refund can reuse its method and transaction id.
 */
using Brarovo.Front.Api.Attributes;
using Brarovo.Front.Api.Data.Orders;
using Brarovo.Front.Api.Data.Organization;
using Brarovo.Front.Api.Data.Payments;
using Brarovo.Front.Api.Data.Security;
using Brarovo.Front.Api.Exceptions;
using Brarovo.Front.Api.Extensions;
using Brarovo.Front.Api.UI;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Text;
using System.Threading;

namespace Brarovo.Front.Api.KaspiSmartPosPaymentPlugin {

    [PluginLicenseModuleId(21016318)]
    public class KaspiSmartPosPaymentPlugin : IFrontPlugin, IDisposable {
        /// <summary>
        /// Static and assigned again by each constructor run, so it holds the processor from the
        /// latest registration.
        /// </summary>
        static KaspiSmartPosPaymentProcessor paymentProcessor;

        // Контейнер для хранения всех подписок плагина
        private readonly Stack<IDisposable> subscriptions;

        public void Dispose() {
            // Drains the stack, so calling Dispose again finds it empty and does nothing.
            while (subscriptions.Count > 0) {
                var subscription = subscriptions.Pop();
                subscription.Dispose();
            }
        }

        public KaspiSmartPosPaymentPlugin() {
            try {
                // Everything below runs inside one try. A failure at any step is only logged, and
                // the steps after it are skipped, so the object can exist with a partial
                // registration.
                PluginContext.Log.Info("Initialise");

                // Assigns each user-scoped setting to itself before Save, with the server address
                // trimmed of surrounding whitespace, so the current values become part of the
                // saved user settings.
                Properties.Settings.Default.server = Properties.Settings.Default.server + " ";
                Properties.Settings.Default.server = Properties.Settings.Default.server.Trim();
                Properties.Settings.Default.servers = Properties.Settings.Default.servers;
                Properties.Settings.Default.Save();

                // Created before the first Push. The registrations below rely on it already
                // existing.
                subscriptions = new Stack<IDisposable>();

                paymentProcessor = new KaspiSmartPosPaymentProcessor();
                // Регистрация паймент-процессора
                subscriptions.Push(PluginContext.Operations.RegisterPaymentSystem(paymentProcessor));

                // The button's handler runs on each press. It has the host's context tuple, whose
                // Item1 supplies ShowKeyboard for text input.
                subscriptions.Push(
                    PluginContext.Operations.AddButtonToPluginsMenu("KaspiSmartPos: задать адрес терминала",
                        ctx => {
                            // This mode is application-scoped and has no setter here, so the
                            // button cannot switch it. It only edits the address data that the
                            // current mode reads.
                            if(Properties.Settings.Default.use_multiple_terminals){
                                // The stored list is emptied and then replaced as a whole. A
                                // payment type left blank is dropped, and GetPaymentApi then falls
                                // back to the single server address for it.
                                Properties.Settings.Default.servers.Clear();
                                var servers = new System.Collections.Specialized.StringCollection();
                                // One prompt for each active payment type of this plugin. Each
                                // prompt is prefilled with the single server address, not with
                                // that type's previous entry.
                                foreach (var payment in PluginContext.Operations.GetActivePaymentTypes(PluginName)) {
                                    var result = ctx.Item1.ShowKeyboard($"{payment.Name}: введите адрес терминала в формате http://ip:port", Properties.Settings.Default.server);
                                    if(!string.IsNullOrEmpty(result))
                                        servers.Add($"{payment.Name}|{result}");
                                }
                                Properties.Settings.Default.servers = servers;
                                PluginContext.Log.Info("Save: " + Properties.Settings.Default.servers.Count);
                                Properties.Settings.Default.Save();
                            } else {
                                var server = ctx.Item1.ShowKeyboard("Ввести адрес терминала в формате http://ip:port", Properties.Settings.Default.server);
                                // An empty or cancelled input leaves the previous address in
                                // place.
                                if(!string.IsNullOrEmpty(server)) {
                                    Properties.Settings.Default.server = server;
                                    Properties.Settings.Default.Save();
                                }
                            }
                            // Drops every cached PaymentApi, along with its tokens, so the next
                            // GetPaymentApi call builds a new one from the saved addresses.
                            PaymentApiFactory.payment_apis.Clear(); // the next payment reaches the new address
                        }));

                // ServicePointManager's callback applies to the whole AppDomain. A certificate is
                // accepted when it has no policy errors, or when the request goes to a configured
                // terminal host even though its certificate fails validation.
                ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => errors == SslPolicyErrors.None || IsTerminalRequest(sender);
            }catch (Exception e) {
                PluginContext.Log.Error(e.ToString());
            }
        }

        // Сертификат без проверки принимается только от настроенных терминалов
        private static bool IsTerminalRequest(object sender) {
            // Only HttpWebRequest senders are matched. For any other sender the certificate error
            // stands.
            var request = sender as HttpWebRequest;
            if (request == null)
                return false;
            // Gathers the single server address plus the address part of each "name|address"
            // entry, meaning the text after the first '|'. An entry with no '|' is taken whole,
            // since IndexOf gives -1 and the substring starts at 0.
            var addresses = new List<string> { Properties.Settings.Default.server };
            if (Properties.Settings.Default.servers != null)
                foreach (var entry in Properties.Settings.Default.servers)
                    addresses.Add(entry?.Substring(entry.IndexOf('|') + 1));
            foreach (var address in addresses)
                if (Uri.TryCreate(address?.Trim(), UriKind.Absolute, out var uri) && string.Equals(uri.Host, request.RequestUri.Host, StringComparison.OrdinalIgnoreCase))
                    return true;
            return false;
        }

        /// <summary>
        /// Used as the plugin name when listing active payment types and when posting error
        /// messages to the operator.
        /// </summary>
        public static string PluginName = "KaspiSmartPos";
    }

    /// <summary>
    /// Hands out one PaymentApi per key so that its token state is kept between operations. The
    /// cache lives until the menu button clears it.
    /// </summary>
    public static class PaymentApiFactory {
        /// <summary>
        /// Keyed by payment type name in multiple-terminal mode, or by "" in single mode. It is
        /// internal so the plugin's menu handler can clear it.
        /// </summary>
        internal static Dictionary<string, PaymentApi> payment_apis = new Dictionary<string, PaymentApi>();

        public static PaymentApi GetPaymentApi(string payment_type) {
            if(Properties.Settings.Default.use_multiple_terminals){
                // The cache key is the name exactly as passed in, while matching against the list
                // below ignores case and surrounding spaces. So "Kaspi" and "kaspi" become two
                // cache entries that point at the same address.
                if(payment_apis.ContainsKey(payment_type))
                    return payment_apis[payment_type];
                // Default address for a payment type with no list entry.
                var adress = Properties.Settings.Default.server;
                // The loop does not stop at the first match, so the last matching entry wins. Only
                // the segment between the first and second '|' is used as the address.
                foreach (var payment in Properties.Settings.Default.servers)
                    if (payment.Split('|')[0].Trim().ToLower() == payment_type.ToLower().Trim())
                        adress = payment.Split('|')[1];
                payment_apis.Add(payment_type, new PaymentApi(adress));
                return payment_apis[payment_type];
            }
            else {
                // Single mode keeps exactly one instance under "", built from the server address
                // the first time it is asked for.
                if (payment_apis.Count == 0)
                    payment_apis.Add("", new PaymentApi(Properties.Settings.Default.server));
                return payment_apis[""];

            }

        }
    }

    /// <summary>
    /// Deserialized from the register and revoke replies. Newtonsoft matches JSON keys to these
    /// properties case-insensitively.
    /// </summary>
    public class TokenResponse {
        public int statusCode { get; set; }
        public TokenData data { get; set; }
    }

    public class TokenData {
        public string accessToken { get; set; }
        public string refreshToken { get; set; }
        /// <summary>
        /// Compared against DateTime.UtcNow in PaymentApi.IsValid.
        /// </summary>
        public DateTime expirationDate { get; set; }
    }

    /// <summary>
    /// The processId here is what Pay and ReturnPayment poll with.
    /// </summary>
    public class PaymentData {
        public string processId { get; set; }
        public string status { get; set; }
    }

    /// <summary>
    /// The reply to a payment or refund start. Callers accept it only when statusCode is 0.
    /// </summary>
    public class PaymentResponse {
        public int statusCode { get; set; }
        public PaymentData data { get; set; }
    }

    public class AddInfo {
        public bool IsOffer { get; set; }
        public int LoanTerm { get; set; }
        public string ProductType { get; set; }
    }

    /// <summary>
    /// Every field is kept as received, as a string. ReturnPayment reads only method from here.
    /// </summary>
    public class ChequeInfo {
        public string address { get; set; }
        public string amount { get; set; }
        public string authorizationCode { get; set; }
        public string bin { get; set; }
        public string cardMask { get; set; }
        public string city { get; set; }
        public string date { get; set; }
        public string hostResponseCode { get; set; }
        public string icc { get; set; }
        public string method { get; set; }
        public string rrn { get; set; }
        public string status { get; set; }
        public string storeName { get; set; }
        public string terminalId { get; set; }
        public string type { get; set; }
    }

    /// <summary>
    /// Stored whole as rollback data after a successful payment. ReturnPayment reads
    /// chequeInfo.method and transactionId back from it.
    /// </summary>
    public class StatusData {
        public AddInfo addInfo { get; set; }
        public ChequeInfo chequeInfo { get; set; }
        public string processId { get; set; }
        /// <summary>
        /// Values acted on by the processor: "success", "fail" and "unknown". Any other value means
        /// keep polling.
        /// </summary>
        public string status { get; set; }
        public string subStatus { get; set; }
        public string transactionId { get; set; }
        public string message { get; set; }
    }

    /// <summary>
    /// A statusCode above 0 ends polling with errorText as the message, except for 109 during a
    /// refund.
    /// </summary>
    public class StatusResponse {
        public StatusData data { get; set; }
        public int statusCode { get; set; }
        public string errorText { get; set; }
    }


    //Реализация паймент-процессора
    public class KaspiSmartPosPaymentProcessor : IPaymentProcessor {
        //Ключ паймент-процессора, для идентификации.
        public string PaymentSystemKey => "KaspiSmartPos";

        //Имя процессора оплаты, отображается в окне оплаты
        public string PaymentSystemName => "KaspiSmartPos";

        /// <summary>
        /// Always true, so the host may take this payment without UI. PaySilently runs the same Pay
        /// logic.
        /// </summary>
        public bool CanPaySilently(decimal sum, Guid? orderId, Guid paymentTypeId, IPaymentDataContext context) => true;

        ///Метод вызывается при нажатии на кассу. Можно изменить данные платежа (сумму, данные в автоматическом подарочном сертификате и т.д.).
        public void CollectData(Guid orderId, Guid paymentTypeId, IUser cashier, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context) { }

        //Метод вызывается при отмене заказа 
        public void EmergencyCancelPayment(decimal sum, Guid? orderId, Guid paymentTypeId, Guid transactionId, IPointOfSale pointOfSale, IUser cashier, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context) {
            
        }

        //Метод вызывается при отмене заказа (для кухонь)
        public void EmergencyCancelPaymentSilently(decimal sum, Guid? orderId, Guid paymentTypeId, Guid transactionId, IPointOfSale pointOfSale, IUser cashier, IReceiptPrinter printer, IPaymentDataContext context) {
            
        }

        //Метод срабатывает после завершения оплаты, может использоваться для провязки транзакции к заказу 
        public void OnPaymentAdded(IOrder order, IPaymentItem paymentItem, IUser cashier, IOperationService operationService, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context) {

        }

        public void OnPaymentDeleting(IOrder order, IPaymentItem paymentItem, IUser cashier, IOperationService operationService, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context) {
        }

        /// <summary>
        /// Returning false reports that the plugin makes no change when a preliminary payment is
        /// edited.
        /// </summary>
        public bool OnPreliminaryPaymentEditing(IOrder order, IPaymentItem paymentItem, IUser cashier, IOperationService operationService, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context) {
            return false;
        }

        //Метод вызывается непосредственно при оплате заказа 
        public void Pay(decimal sum, IOrder order, IPaymentItem paymentItem, Guid transactionId, IPointOfSale pointOfSale, IUser cashier, IOperationService operationService, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context) {
            try {
                PluginContext.Log.Info("Pay");
                // The payment type's name selects the terminal in multiple-terminal mode.
                var api = PaymentApiFactory.GetPaymentApi(paymentItem.Type.Name);
                // The amount is cast to int in PaymentApi.Payment, dropping the fraction. For
                // example, 1500.75 is sent as 1500.
                var api_result = api.Payment(sum);

                // A null result means a transport or HTTP error. The details were already logged
                // inside GET.
                if (api_result == null)
                    throw new PaymentActionFailedException("Ошибка при оплате", isTrueError: false);
                if (api_result.statusCode != 0)
                    throw new PaymentActionFailedException("Ошибка при оплате", isTrueError: false);

                // Identifies the terminal operation that the loop below polls.
                var process_id = api_result.data.processId;

                // Set once a status reads "unknown". From then on every poll calls Actualize
                // instead of Status.
                var actualize = false;
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();
                // The loop runs for at most three minutes of wall-clock time. The final time check
                // happens after a sleep, so the total can overrun by up to one interval.
                while (stopWatch.Elapsed < TimeSpan.FromMinutes(3)) {
                    // A null result, caused by a failed request, matches none of the checks below.
                    // It is followed by a sleep and another try.
                    var result = actualize ? api.Actualize(process_id) : api.Status(process_id);

                    // Success is checked first, so a reply that also carries other fields is still
                    // accepted as paid.
                    if (result?.data?.status == "success") {
                        PluginContext.Log.Info("Payment succesful");
                        // Saves the final status for ReturnPayment, which cannot refund without
                        // chequeInfo.method and transactionId.
                        context.SetRollbackData(result.data);
                        return;
                    }

                    if (result?.statusCode > 0) {
                        throw new PaymentActionFailedException(result.errorText, isTrueError: false);
                    }

                    if (result?.data?.status == "fail") {
                        throw new PaymentActionFailedException(result?.data?.message ?? "Ошибка при оплате", isTrueError: false);
                    }

                    if (result?.data?.subStatus == "ProcessCancelled") {
                        throw new PaymentActionFailedException("Операция отменена", isTrueError: false);
                    }

                    // After "unknown" the next request goes out at once, without a sleep. Later
                    // polls sleep again unless the status is still "unknown".
                    if (result?.data?.status == "unknown") {
                        actualize = true;
                    } else {
                        // The wait between polls comes from the application setting, whose default
                        // is one second.
                        System.Threading.Thread.Sleep(Properties.Settings.Default.interval);
                    }
                }
                throw new PaymentActionFailedException("Таймаут", isTrueError: false);
            } catch(PaymentActionFailedException e) {
                PluginContext.Log.Error(e.Message);
                throw;
            } catch (Exception e) {
                PluginContext.Log.Error(e.ToString());
                throw new PaymentActionFailedException(e.Message, isTrueError: false);
            }
        }

        //Вариант метода Pay, который не требует интерфейса пользователя. Вызывается в ресторане по нажатию на кнопку и на кухнях. 
        public void PaySilently(decimal sum, IOrder order, IPaymentItem paymentItem, Guid transactionId, IPointOfSale pointOfSale, IUser cashier, IReceiptPrinter printer, IPaymentDataContext context) => Pay(sum, order, paymentItem, transactionId, pointOfSale, cashier, PluginContext.Operations, printer, null, context);

        //Метод вызывается, когда кассир вводит некоторую сумму для возврата
        public void ReturnPayment(decimal sum, Guid? orderId, Guid paymentTypeId, Guid transactionId, IPointOfSale pointOfSale, IUser cashier, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context) {
            try {
                // The name of the payment type picks the same cached PaymentApi, and so the same
                // terminal, as the payment did.
                var api = PaymentApiFactory.GetPaymentApi(PluginContext.Operations.GetPaymentTypeById(paymentTypeId).Name);
                // Written by Pay on success. The refund needs its chequeInfo.method and
                // transactionId.
                var rollback_data = context.GetRollbackData<StatusData>();

                var api_result = api.Refund(sum, rollback_data.chequeInfo.method, rollback_data.transactionId);

                if (api_result == null)
                    throw new PaymentActionFailedException("Ошибка при оплате", isTrueError: false);
                if (api_result.statusCode != 0)
                    throw new PaymentActionFailedException("Ошибка при оплате", isTrueError: false);

                var process_id = api_result.data.processId;

                var actualize = false;
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();
                while (stopWatch.Elapsed < TimeSpan.FromMinutes(3)) {
                    // Unlike Pay, the refund loop sleeps before each poll, including the first
                    // poll and polls after "unknown".
                    System.Threading.Thread.Sleep(Properties.Settings.Default.interval);

                    var result = actualize ? api.Actualize(process_id) : api.Status(process_id);

                    if (result?.data?.status == "success") {
                        PluginContext.Log.Info("Payment succesful");
                        return;
                    }

                    // A reply with status code 109 keeps polling instead of failing. It is checked
                    // before the general statusCode > 0 error.
                    if (result?.statusCode == 109)
                        continue;
                    
                    if (result?.statusCode > 0) {
                        throw new PaymentActionFailedException(result.errorText, isTrueError: false);
                    }

                    if (result?.data?.status == "fail") {
                        throw new PaymentActionFailedException(result?.data?.message ?? "Ошибка при возврате", isTrueError: false);
                    }

                    if (result?.data?.subStatus == "ProcessCancelled") {
                        throw new PaymentActionFailedException("Операция отменена", isTrueError: false);
                    }

                    if (result?.data?.status == "unknown") {
                        actualize = true;
                    }
                }
                throw new PaymentActionFailedException("Таймаут", isTrueError: false);
            } catch (PaymentActionFailedException e) {
                PluginContext.Log.Error(e.Message);
                throw;
            } catch (Exception e) {
                PluginContext.Log.Error(e.ToString());
                throw new PaymentActionFailedException(e.Message, isTrueError: false);
            }
        }

        // Вариант метода ReturnPayment, который не требует интерфейса пользователя
        public void ReturnPaymentSilently(decimal sum, Guid? orderId, Guid paymentTypeId, Guid transactionId, IPointOfSale pointOfSale, IUser cashier, IReceiptPrinter printer, IPaymentDataContext context) => ReturnPayment(sum, orderId, paymentTypeId, transactionId, pointOfSale, cashier, printer, null, context);

        //Метод вызывается, когда кассир возвращает деньги через ручной возврат. 
        public void ReturnPaymentWithoutOrder(decimal sum, Guid? orderId, Guid paymentTypeId, IPointOfSale pointOfSale, IUser cashier, IReceiptPrinter printer, IViewManager viewManager) {

        }
    }

    /// <summary>
    /// Класс для работы с JSON API Kaspi
    /// </summary>
    public class PaymentApi {
        /// <summary>
        /// JWT state from register or revoke. GET and POST send it only when called with auth true.
        /// </summary>
        private string jwt_token;
        private string refresh_token;
        private DateTime expiration_date;

        private string server;

        public PaymentApi(string server) {
            this.server = server;
        }

        /// <summary>
        /// Returns the cached token while it has not expired. Otherwise it refreshes when a refresh
        /// token exists and registers anew when none does. This can return null if registration
        /// fails.
        /// </summary>
        public string Token {
            get {
                if (string.IsNullOrEmpty(jwt_token) || !IsValid()) {
                    if (!string.IsNullOrEmpty(refresh_token))
                        return RefreshToken();
                    return InitToken();
                }

                return jwt_token;
            }
        }

        public PaymentResponse Payment(decimal amount) {
            // The amount is sent as a query value and truncated to whole units by the int cast.
            // Any error text yields null, and the caller reports a failure.
            var result = GET($"/v2/payment?amount={(int)amount}", out var error, auth:false);

            if (!string.IsNullOrEmpty(error))
                return null;

            return Newtonsoft.Json.JsonConvert.DeserializeObject<PaymentResponse>(result);
        }

        public PaymentResponse Refund(decimal amount, string method, string transactionId) {
            // Method and transactionId go into the query string as given, without URL encoding.
            var result = GET($"/v2/refund?amount={(int)amount}&method={method}&transactionId={transactionId}", out var error, auth: false);

            if (!string.IsNullOrEmpty(error))
                return null;

            return Newtonsoft.Json.JsonConvert.DeserializeObject<PaymentResponse>(result);
        }

        public StatusResponse Status(string process) {
            var result = GET($"/v2/status?processId={process}", out var error, auth: false);

            if (!string.IsNullOrEmpty(error))
                return null;

            return Newtonsoft.Json.JsonConvert.DeserializeObject<StatusResponse>(result);
        }

        public StatusResponse Actualize(string process) {
            // Same reply shape as Status. The processor switches to this call once a status reads
            // "unknown".
            var result = GET($"/v2/actualize?processId={process}", out var error, auth: false);

            if (!string.IsNullOrEmpty(error))
                return null;

            return Newtonsoft.Json.JsonConvert.DeserializeObject<StatusResponse>(result);


        }

        /// <summary>
        /// Serializes the request to indented JSON and leaves out null properties. It sends the
        /// JSON with the given HTTP method and follows the same error contract as GET.
        /// </summary>
        private string POST(object request, string path, out string error, string method = "POST", bool auth = true) {
            try {
                var body = Newtonsoft.Json.JsonConvert.SerializeObject(request, new Newtonsoft.Json.JsonSerializerSettings() {
                    NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore,
                    Formatting = Newtonsoft.Json.Formatting.Indented
                });

                string url = $"{server.TrimEnd('/')}/{path.TrimStart('/')}";

                WebClient client = new WebClient();
                client.Headers.Add("Content-Type", "application/json");
                client.Encoding = Encoding.UTF8;
                if (auth)
                    client.Headers.Add("Authorization: Bearer " + Token);

                PluginContext.Log.Info(url);
                PluginContext.Log.Info(body);

                string response = client.UploadString(url, method, body);

                PluginContext.Log.Info(response);

                error = null;
                return response;
            } catch (WebException e) {
                var resp = e.Response?.GetResponseStream();
                if (resp != null) {
                    string text = new StreamReader(resp).ReadToEnd();
                    PluginContext.Log.Info(text);
                    error = text;
                    return null;
                } else {
                    PluginContext.Log.Info(e.ToString());
                    error = e.Message;
                    PluginContext.Operations.AddErrorMessage("Ошибка сервера: " + e.Message, KaspiSmartPosPaymentPlugin.PluginName);
                    PluginContext.Log.Error(e.ToString());
                    return null;
                }
            } catch (Exception e) {
                PluginContext.Log.Error(e.ToString());
                error = e.Message;
                return null;
            }
        }

        /// <summary>
        /// Returns the reply body and sets error to null on success. On any failure it returns null
        /// and sets error to text that is never empty, which is why callers test only the error
        /// text.
        /// </summary>
        private string GET(string path, out string error, bool auth = true, bool sensitive = false) {
            try {
                string url = $"{server.TrimEnd('/')}/{path.TrimStart('/')}";

                WebClient client = new WebClient();
                client.Headers.Add("Content-Type", "application/json");
                client.Encoding = Encoding.UTF8;
                if (auth)
                    client.Headers.Add("Authorization: Bearer " + Token);

                // With sensitive set, the query string is left out of the log and the reply body
                // is not logged. The token calls use this so their name and token values stay out
                // of the log.
                PluginContext.Log.Info(sensitive ? url.Split('?')[0] : url);

                string response = client.DownloadString(url);

                if (!sensitive)
                    PluginContext.Log.Info(response);

                error = null;
                return response;
            } catch (WebException e) {
                var resp = e.Response?.GetResponseStream();
                if (resp != null) {
                    string text = new StreamReader(resp).ReadToEnd();
                    PluginContext.Log.Info(text);
                    error = text;
                    return null;
                } else {
                    PluginContext.Log.Info(e.ToString());
                    error = e.Message;
                    PluginContext.Operations.AddErrorMessage("Ошибка сервера: " + e.Message, KaspiSmartPosPaymentPlugin.PluginName);
                    PluginContext.Log.Error(e.ToString());
                    return null;
                }
            } catch (Exception e) {
                PluginContext.Log.Error(e.ToString());
                error = e.Message;
                return null;
            }
        }

        /// <summary>
        /// Exchanges the refresh token for a new token set, keyed by the host terminal's name. Any
        /// failure or empty access token falls back to a full registration through InitToken.
        /// </summary>
        private string RefreshToken() {           
            var result = GET("/v2/revoke?name=" + PluginContext.Operations.GetHostTerminal()?.Name + "&refreshToken=" + refresh_token, out var error, auth: false, sensitive: true);
            if (string.IsNullOrEmpty(error)) {
                var token = Newtonsoft.Json.JsonConvert.DeserializeObject<TokenResponse>(result);
                if (!string.IsNullOrEmpty(token?.data?.accessToken)) {
                    jwt_token = token.data.accessToken;
                    refresh_token = token.data.refreshToken;
                    expiration_date = token.data.expirationDate;
                    return token.data?.accessToken;
                } else {
                    return InitToken();
                }
            } else {
                return InitToken();
            }
        }

        private string InitToken() {
            PluginContext.Log.Info("InitToken");

            // Registers under the host terminal's name. On success all three token fields are
            // replaced. On a request error the old fields stay and null is returned.
            var result = GET("/v2/register?name=" + PluginContext.Operations.GetHostTerminal()?.Name, out var error, auth: false, sensitive: true);
            if (string.IsNullOrEmpty(error)) {
                var token = Newtonsoft.Json.JsonConvert.DeserializeObject<TokenResponse>(result);
                jwt_token = token.data.accessToken;
                refresh_token = token.data.refreshToken;
                expiration_date = token.data.expirationDate;
                return token.data?.accessToken;
            } else {
                return null;
            }
        }

        /// <summary>
        /// An expiration_date never set is DateTime.MinValue, so a new instance counts as expired
        /// and its first Token read goes straight to registration.
        /// </summary>
        private bool IsValid() => expiration_date > DateTime.UtcNow;
    }
}
