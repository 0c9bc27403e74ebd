// Stand-in for the POS front-end host: a plain host in memory behind PluginContext. It keeps orders,
// delivery orders, payments, custom data and what the plug-in registers, runs the host's side of each
// action (cheques, bills, reports, payments, the scale, company lookup, external operations), and
// writes what a host would show to Output and the log to Error. It checks no licence.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using System.Xml.Linq;
using Brarovo.Front.Api.Data.Brd;
using Brarovo.Front.Api.Data.Cheques;
using Brarovo.Front.Api.Data.Common;
using Brarovo.Front.Api.Data.DataTransferObjects;
using Brarovo.Front.Api.Data.Device;
using Brarovo.Front.Api.Data.Device.Results;
using Brarovo.Front.Api.Data.Device.Settings;
using Brarovo.Front.Api.Data.Device.Tasks;
using Brarovo.Front.Api.Data.Orders;
using Brarovo.Front.Api.Data.Organization;
using Brarovo.Front.Api.Data.Payments;
using Brarovo.Front.Api.Data.Print;
using Brarovo.Front.Api.Data.Security;
using Brarovo.Front.Api.Devices;
using Brarovo.Front.Api.Exceptions;
using Brarovo.Front.Api.UI;
using Newtonsoft.Json;

namespace Brarovo.Front.Api.StandIn
{
    public class InMemoryHost : IOperationService, INotificationService, IPluginIntegrationService, ILog, IViewManager, IReceiptPrinter
    {
        private readonly Subject<EntityChangedEventArgs<IOrder>> orderChanged = new Subject<EntityChangedEventArgs<IOrder>>();
        private readonly Subject<EntityChangedEventArgs<IDeliveryOrder>> deliveryOrderChanged = new Subject<EntityChangedEventArgs<IDeliveryOrder>>();
        private readonly Subject<(CultureInfo, CultureInfo)> cultureChanged = new Subject<(CultureInfo, CultureInfo)>();
        private readonly Subject<(IOrder, IReadOnlyCollection<IPaymentItem>, IOperationService, IViewManager)> beforeDoCheque = new Subject<(IOrder, IReadOnlyCollection<IPaymentItem>, IOperationService, IViewManager)>();
        private readonly Subject<(IReceiptPrinter, IViewManager)> cafeSessionClosing = new Subject<(IReceiptPrinter, IViewManager)>();
        private readonly HandlerRegistry<Guid, BillCheque> billChequePrinting = new HandlerRegistry<Guid, BillCheque>();

        private readonly Dictionary<string, object> paymentSystems = new Dictionary<string, object>();
        private readonly HashSet<string> returnsWithoutOrder = new HashSet<string>();
        private readonly List<IChequeTaskProcessor> chequeTaskProcessors = new List<IChequeTaskProcessor>();
        private readonly List<IScaleFactory> scaleFactories = new List<IScaleFactory>();
        private readonly List<Func<string, ExternalCompanyInfo>> companyInfoProviders = new List<Func<string, ExternalCompanyInfo>>();
        private readonly Dictionary<string, Func<string, object>> externalOperations = new Dictionary<string, Func<string, object>>();
        private readonly List<(string Caption, Action<(IViewManager, IReceiptPrinter)> OnClick)> menuButtons = new List<(string, Action<(IViewManager, IReceiptPrinter)>)>();
        private readonly Dictionary<string, string> customData = new Dictionary<string, string>();
        private readonly Dictionary<string, User> usersByPin = new Dictionary<string, User>();
        private readonly User defaultUser = new User { Name = "Host" };
        private readonly PointOfSale cashRegister;
        private readonly Dictionary<Guid, DeliveryOrder> lastSent = new Dictionary<Guid, DeliveryOrder>();
        private int revision;

        public InMemoryHost(HostSettings settings, TextWriter output, TextWriter error, TextReader input)
        {
            Settings = settings;
            Output = output;
            Error = error;
            Input = input;
            cashRegister = new PointOfSale { Number = settings.CashRegisterNumber };
            PaymentTypes.Add(new PaymentType { Name = "Cash" });
            PluginContext.Attach(this, this, this, this, reason => ShutdownRequests.Add(Show("shutdown requested: " + reason)));
        }

        public HostSettings Settings { get; }
        public TextWriter Output { get; }
        public TextWriter Error { get; }
        public TextReader Input { get; }
        public List<Order> Orders { get; } = new List<Order>();
        public List<PaymentType> PaymentTypes { get; } = new List<PaymentType>();
        public List<string> Shown { get; } = new List<string>();
        public List<string> ShutdownRequests { get; } = new List<string>();
        public List<IScale> Scales { get; } = new List<IScale>();
        /// <summary>The cash register's clock; null means the machine's time.</summary>
        public DateTime? RegisterDateTime { get; set; }

        /// <summary>Writes what the host shows and keeps it for whoever drives the host.</summary>
        public string Show(string text)
        {
            Shown.Add(text);
            Output.WriteLine(text);
            return text;
        }

        // ----- the host's actions -----

        public Order AddOrder(int number, string originName = null)
        {
            Order order = originName == null ? new Order() : new DeliveryOrder { OriginName = originName };
            order.Number = number;
            Orders.Add(order);
            return order;
        }

        public Order FindOrder(int number) => Orders.LastOrDefault(o => o.Number == number) ?? throw new ArgumentException("no order " + number);

        public ProductItem AddItem(Order order, string product, decimal amount, decimal price, decimal discount = 0)
        {
            var item = new ProductItem { Product = new Product { Name = product, Price = price }, Amount = amount, Discount = discount };
            order.ProductItems.Add(item);
            return item;
        }

        public ModifierItem AddModifier(ProductItem item, string product, decimal amount, decimal price)
        {
            var modifier = new ModifierItem { Product = new Product { Name = product, Price = price }, Amount = amount };
            item.Modifiers.Add(modifier);
            return modifier;
        }

        public PaymentItem AddPayment(Order order, decimal sum, PaymentStatus status, string paymentTypeName = "Cash")
        {
            var payment = new PaymentItem { Type = FindPaymentType(paymentTypeName), Sum = sum, Status = status };
            order.PaymentItems.Add(payment);
            return payment;
        }

        /// <summary>Tells the plug-ins that an order changed; a delivery order gets the next revision and goes as a snapshot.</summary>
        public void NotifyChanged(Order order)
        {
            if (order is DeliveryOrder delivery)
            {
                delivery.Revision = ++revision;
                lastSent[delivery.Id] = delivery.Snapshot();
                deliveryOrderChanged.OnNext(new EntityChangedEventArgs<IDeliveryOrder>(lastSent[delivery.Id]));
            }
            else
            {
                orderChanged.OnNext(new EntityChangedEventArgs<IOrder>(order));
            }
        }

        /// <summary>Sends a delivery order's last notification again, as a late one arrives: stale once the order has moved on.</summary>
        public void ResendLastChange(Order order) => deliveryOrderChanged.OnNext(new EntityChangedEventArgs<IDeliveryOrder>(lastSent[order.Id]));

        public void ChangeCulture(CultureInfo culture, CultureInfo uiCulture)
        {
            Settings.Culture = culture;
            Settings.UICulture = uiCulture;
            cultureChanged.OnNext((culture, uiCulture));
        }

        public void XReport()
        {
            chequeTaskProcessors.ForEach(p => p.BeforeXReport(cashRegister, defaultUser, this));
            Show($"X report printed on cash register {cashRegister.Number}");
            chequeTaskProcessors.ForEach(p => p.AfterXReport(cashRegister, new PostResult(), this));
        }

        /// <summary>Prints the fiscal cheque of an order, asking the cheque task processors for the documents printed after it.</summary>
        public void PrintCheque(Order order, bool isRefund = false)
        {
            beforeDoCheque.OnNext((order, order.PaymentItems.ToList<IPaymentItem>(), this, this));
            var task = new ChequeTask { OrderId = order.Id, IsRefund = isRefund };
            var after = new List<Document>();
            foreach (var processor in chequeTaskProcessors)
            {
                var before = processor.GetType().GetMethod("BeforeDoCheckAction") ?? processor.GetType().GetMethod("BeforeDoChequeAction");
                var result = before?.Invoke(processor, new object[] { task, cashRegister, new CashRegisterChequeExtensions(), this });
                if (result?.GetType().GetProperty("AfterCheque")?.GetValue(result) is IEnumerable<Document> documents)
                    after.AddRange(documents);
            }
            Show($"{(isRefund ? "refund cheque" : "cheque")} for order {order.Number} ({order.ExternalNumber}): {order.ResultSum}");
            after.ForEach(d => Show(Text(d.Markup)));
            foreach (var processor in chequeTaskProcessors)
            {
                var type = processor.GetType();
                if (type.GetMethod("AfterDoCheckAction") is var afterCheck && afterCheck != null)
                    afterCheck.Invoke(processor, new object[] { task, new PostResult(), cashRegister, this });
                else
                    type.GetMethod("AfterDoChequeAction")?.Invoke(processor, new object[] { task, new PostResult(), cashRegister, this, this });
            }
            if (!isRefund)
                order.Status = OrderStatus.Closed;
        }

        /// <summary>Prints the bill of an order with what the plug-ins add before its footer.</summary>
        public void PrintBill(Order order)
        {
            order.Status = OrderStatus.Bill;
            var extras = billChequePrinting.Invoke(order.Id);
            Show($"bill for order {order.Number}: {order.ResultSum}");
            foreach (var extra in extras.Where(e => e?.BeforeFooter != null))
                Show(Text(extra.BeforeFooter));
        }

        public void CloseCafeSession()
        {
            cafeSessionClosing.OnNext((this, this));
            Show("cash session closed");
        }

        public void ClickMenuButton(string caption)
        {
            var button = menuButtons.FirstOrDefault(b => b.Caption == caption);
            if (button.OnClick == null)
                throw new ArgumentException("no menu button " + caption);
            button.OnClick((this, this));
        }

        public IEnumerable<string> MenuButtons => menuButtons.Select(b => b.Caption);

        public object CallExternalOperation(string pluginName, string operationName, string requestJson)
        {
            if (!externalOperations.TryGetValue(pluginName + "/" + operationName, out var operation))
                throw new ArgumentException("no external operation " + pluginName + "/" + operationName);
            return operation(requestJson);
        }

        public IEnumerable<ExternalCompanyInfo> FindCompany(string taxId) => companyInfoProviders.Select(p => p(taxId)).Where(c => c != null).ToList();

        /// <summary>Pays part of an order through the payment system that serves the payment type.</summary>
        public PaymentItem Pay(Order order, string paymentTypeName, decimal sum)
        {
            var payment = AddPayment(order, sum, PaymentStatus.NotPaid, paymentTypeName);
            try
            {
                switch (PaymentSystemOf(payment.Type))
                {
                    case IPaymentProcessor processor:
                        processor.Pay(sum, order, payment, payment.TransactionId, cashRegister, defaultUser, this, this, this, payment.Context);
                        break;
                    case IExternalPaymentProcessor external:
                        external.Pay(sum, order, payment.Type.Id, payment.TransactionId, cashRegister, defaultUser, this, this, this, payment.Context);
                        break;
                }
                payment.Status = PaymentStatus.Paid;
                Show($"paid {sum} by {paymentTypeName} for order {order.Number}");
                return payment;
            }
            catch (PaymentActionFailedException e)
            {
                order.PaymentItems.Remove(payment);
                Show($"payment failed: {e.Message}");
                return null;
            }
        }

        /// <summary>Returns a payment, or cancels it when emergency is set, through its payment system.</summary>
        public bool ReturnPayment(Order order, PaymentItem payment, bool emergency = false)
        {
            try
            {
                switch (PaymentSystemOf(payment.Type))
                {
                    case IPaymentProcessor processor when emergency:
                        processor.EmergencyCancelPayment(payment.Sum, order.Id, payment.Type.Id, payment.TransactionId, cashRegister, defaultUser, this, this, payment.Context);
                        break;
                    case IPaymentProcessor processor:
                        processor.ReturnPayment(payment.Sum, order.Id, payment.Type.Id, payment.TransactionId, cashRegister, defaultUser, this, this, payment.Context);
                        break;
                    case IExternalPaymentProcessor external when emergency:
                        external.EmergencyCancelPayment(payment.Sum, order.Id, payment.Type.Id, payment.TransactionId, cashRegister, defaultUser, this, this, payment.Context);
                        break;
                    case IExternalPaymentProcessor external:
                        external.ReturnPayment(payment.Sum, order.Id, payment.Type.Id, payment.TransactionId, cashRegister, defaultUser, this, this, payment.Context);
                        break;
                }
                order.PaymentItems.Remove(payment);
                Show($"{(emergency ? "cancelled" : "returned")} {payment.Sum} by {payment.Type.Name} for order {order.Number}");
                return true;
            }
            catch (PaymentActionFailedException e)
            {
                Show($"return failed: {e.Message}");
                return false;
            }
        }

        /// <summary>A manual refund with no order, allowed only where the payment system was registered for it.</summary>
        public bool ReturnPaymentWithoutOrder(string paymentTypeName, decimal sum)
        {
            var type = FindPaymentType(paymentTypeName);
            if (!returnsWithoutOrder.Contains(type.PaymentSystemKey))
            {
                Show($"{paymentTypeName} takes no refund without an order");
                return false;
            }
            try
            {
                switch (PaymentSystemOf(type))
                {
                    case IPaymentProcessor processor:
                        processor.ReturnPaymentWithoutOrder(sum, null, type.Id, cashRegister, defaultUser, this, this);
                        break;
                    case IExternalPaymentProcessor external:
                        external.ReturnPaymentWithoutOrder(sum, type.Id, cashRegister, defaultUser, this, this);
                        break;
                }
                Show($"returned {sum} by {paymentTypeName} without an order");
                return true;
            }
            catch (PaymentActionFailedException e)
            {
                Show($"return failed: {e.Message}");
                return false;
            }
        }

        /// <summary>Creates a scale with the factory's default settings, the named settings set to the values given.</summary>
        public IScale CreateScale(IDictionary<string, string> settingValues)
        {
            var factory = scaleFactories.FirstOrDefault() ?? throw new InvalidOperationException("no scale factory registered");
            var scale = factory.Create(Guid.NewGuid(), ScaleSettings(settingValues));
            Scales.Add(scale);
            Show($"scale created: {factory.Description}");
            return scale;
        }

        /// <summary>The factory's default device settings, the named settings set to the values given.</summary>
        public DeviceSettings ScaleSettings(IDictionary<string, string> settingValues)
        {
            var settings = scaleFactories.First().DefaultDeviceSettings;
            foreach (var setting in settings.Settings.OfType<DeviceStringSetting>())
                if (settingValues.TryGetValue(setting.Name, out var value))
                    setting.Value = value;
            return settings;
        }

        public void ShowScale(IScale scale)
        {
            var info = scale.GetDeviceInfo();
            Show($"scale {scale.DeviceName}: {info.State} ({info.Comment}); "
                + string.Join(", ", info.Settings.Settings.OfType<DeviceStringSetting>().Select(x => x.Name + "=" + x.Value)));
        }

        public PaymentType FindPaymentType(string name) => PaymentTypes.FirstOrDefault(t => t.Name == name) ?? throw new ArgumentException("no payment type " + name);

        private object PaymentSystemOf(IPaymentType type)
            => ((PaymentType)type).PaymentSystemKey is string key && paymentSystems.TryGetValue(key, out var system) ? system : null;

        private static string Text(XElement markup) => string.Join(Environment.NewLine, markup.Elements().Select(e => e.Value));

        // ----- INotificationService -----

        public IObservable<EntityChangedEventArgs<IOrder>> OrderChanged => orderChanged;
        public IObservable<EntityChangedEventArgs<IDeliveryOrder>> DeliveryOrderChanged => deliveryOrderChanged;
        public IObservable<(CultureInfo newValue, CultureInfo uiCultureNewValue)> CurrentCultureChanged => cultureChanged;
        public IObservable<(IOrder order, IReadOnlyCollection<IPaymentItem> paymentItems, IOperationService operationService, IViewManager viewManager)> BeforeDoCheque => beforeDoCheque;
        public IObservable<(IReceiptPrinter printer, IViewManager viewManager)> CafeSessionClosing => cafeSessionClosing;
        public IHandlerRegistry<Guid, BillCheque> BillChequePrinting => billChequePrinting;

        // ----- IOperationService -----

        public void AddNotificationMessage(string message, string source) => Show($"[notification] {source}: {message}");

        public void AddErrorMessage(string message, string source) => Show($"[error] {source}: {message}");

        public void AddWarningMessage(string message, string source, TimeSpan? displayTime = null) => Show($"[warning] {source}: {message}");

        public IDisposable AddButtonToPluginsMenu(string caption, Action<(IViewManager viewManager, IReceiptPrinter printer)> onClick)
        {
            var button = (caption, onClick);
            menuButtons.Add(button);
            return Disposable.Create(() => menuButtons.Remove(button));
        }

        public IDisposable RegisterPaymentSystem(IPaymentProcessor paymentProcessor, bool canReturnWithoutOrder = false)
            => AddPaymentSystem(paymentProcessor.PaymentSystemKey, paymentProcessor.PaymentSystemName, paymentProcessor, canReturnWithoutOrder);

        public IDisposable RegisterPaymentSystem(IExternalPaymentProcessor paymentProcessor, bool canReturnWithoutOrder)
            => AddPaymentSystem(paymentProcessor.PaymentSystemKey, paymentProcessor.PaymentSystemName, paymentProcessor, canReturnWithoutOrder);

        /// <summary>A payment system gets a payment type of its own name, unless the host already has types for it.</summary>
        private IDisposable AddPaymentSystem(string key, string name, object processor, bool canReturnWithoutOrder)
        {
            if (paymentSystems.ContainsKey(key))
                throw new PaymentSystemRegistrationException($"payment system {key} is already registered");
            paymentSystems[key] = processor;
            if (canReturnWithoutOrder)
                returnsWithoutOrder.Add(key);
            if (!PaymentTypes.Any(t => t.PaymentSystemKey == key))
                PaymentTypes.Add(new PaymentType { Name = name, PaymentSystemKey = key });
            Error.WriteLine($"log: payment system {key} registered");
            return Disposable.Create(() => paymentSystems.Remove(key));
        }

        public IDisposable RegisterChequeTaskProcessor(IChequeTaskProcessor chequeTaskProcessor) => Register(chequeTaskProcessors, chequeTaskProcessor);

        public IDisposable RegisterScaleFactory(IScaleFactory scaleFactory) => Register(scaleFactories, scaleFactory);

        public IDisposable RegisterExternalCompanyInfoSearchProvider(Func<string, ExternalCompanyInfo> provider) => Register(companyInfoProviders, provider);

        public IDisposable RegisterExternalOperation<TRequest, TResponse>(string pluginName, string operationName, Func<(TRequest request, string callerName, int callerVersion, Guid callId), TResponse> operation)
        {
            string key = pluginName + "/" + operationName;
            externalOperations[key] = json => operation((JsonConvert.DeserializeObject<TRequest>(json), "FrontHost", 1, Guid.NewGuid()));
            return Disposable.Create(() => externalOperations.Remove(key));
        }

        private static IDisposable Register<T>(List<T> registrations, T registration)
        {
            registrations.Add(registration);
            return Disposable.Create(() => registrations.Remove(registration));
        }

        public IEnumerable<IPaymentType> GetActivePaymentTypes(string paymentSystemKey) => PaymentTypes.Where(t => t.PaymentSystemKey == paymentSystemKey).ToList();

        public IPaymentType GetPaymentTypeById(Guid paymentTypeId) => PaymentTypes.FirstOrDefault(t => t.Id == paymentTypeId);

        public IHostTerminal GetHostTerminal() => Settings;

        public IHostTerminalSettings GetHostTerminalSettings() => Settings;

        public IRestaurant GetHostRestaurant() => Settings;

        public IEnumerable<IPointOfSale> GetHostTerminalPointsOfSale() => new[] { cashRegister };

        public IOrder GetOrderById(Guid orderId) => Orders.FirstOrDefault(o => o.Id == orderId);

        public SplitOrderInfo NeedToSplitOrderBeforePayment(IOrder order) => new SplitOrderInfo { PointOfSale = cashRegister };

        public IEnumerable<IDeliveryOrder> GetDeliveryOrders(bool includeClosed)
            => Orders.OfType<DeliveryOrder>().Where(o => includeClosed || (o.Status != OrderStatus.Closed && o.Status != OrderStatus.Deleted)).ToList();

        public DeliveryOrderChanges GetChangedDeliveryOrders(int revision) => new DeliveryOrderChanges { RevisionTo = this.revision };

        public IEditSession CreateEditSession() => new EditSession();

        public void SubmitChanges(IEditSession session, ICredentials credentials)
        {
            var changes = ((EditSession)session).Changes;
            foreach (var order in changes.Select(c => c.Order))
                CheckEditable(order, credentials);
            foreach (var (order, externalNumber) in changes)
            {
                Live(order).ExternalNumber = externalNumber;
                Show($"order {order.Number} external number: {externalNumber}");
            }
        }

        public void ProcessPrepay(IDeliveryOrder order, IPaymentItem payment, ICredentials credentials)
        {
            CheckEditable(order, credentials);
            var delivery = (DeliveryOrder)Live(order);
            delivery.PaymentItems.First(p => p.Id == payment.Id).Status = PaymentStatus.Paid;
            delivery.Revision = ++revision;
            Show($"prepayment {payment.Sum} by {payment.Type.Name} posted to delivery order {order.Number}");
        }

        public void PayOrder(IDeliveryOrder order, bool closeOrder, ICredentials credentials)
        {
            CheckEditable(order, credentials);
            var delivery = (DeliveryOrder)Live(order);
            foreach (var payment in delivery.PaymentItems.Where(p => p.Status != PaymentStatus.Paid))
                payment.Status = PaymentStatus.Paid;
            if (closeOrder)
                delivery.Status = OrderStatus.Closed;
            delivery.Revision = ++revision;
            Show($"delivery order {order.Number} paid in full{(closeOrder ? " and closed" : "")}");
        }

        private void CheckEditable(IOrder order, ICredentials credentials)
        {
            if (!(credentials is User))
                throw new AuthenticationException("no user");
            if (Live(order).InUseElsewhere)
                throw new EntityAlreadyInUseException($"order {order.Number} is in use on another terminal");
        }

        private Order Live(IOrder order) => Orders.First(o => o.Id == order.Id);

        public void AddUser(string pin, string name) => usersByPin[pin] = new User { Name = name };

        public ICredentials AuthenticateByPin(string pin)
            => usersByPin.TryGetValue(pin, out var user) ? user : throw new AuthenticationException("no user with this pin");

        public ICredentials GetDefaultCredentials() => defaultUser;

        public CashRegisterStatus GetCashRegisterStatus(ICashRegisterInfo cashRegister, List<CashRegisterStatusField> fields, ICredentials credentials)
            => new CashRegisterStatus { RegisterDateTime = fields.Contains(CashRegisterStatusField.RegisterDateTime) ? RegisterDateTime ?? DateTime.Now : (DateTime?)null };

        public void AddOrUpdateCustomData(string key, string value)
        {
            customData[key] = value;
            Error.WriteLine($"log: custom data {key} = {value}");
        }

        public string TryGetCustomData(string key) => customData.TryGetValue(key, out var value) ? value : null;

        // ----- IPluginIntegrationService -----

        public string GetDataStorageDirectoryPath() => Directory.CreateDirectory(Settings.DataStorageDirectory).FullName;

        // ----- ILog: to Error, apart from what the host shows -----

        public void Info(string message) => Error.WriteLine("log INFO: " + message);
        public void Warn(string message) => Error.WriteLine("log WARN: " + message);
        void ILog.Error(string message) => Error.WriteLine("log ERROR: " + message);
        public void InfoFormat(string format, params object[] args) => Info(string.Format(format, args));
        public void WarnFormat(string format, params object[] args) => Warn(string.Format(format, args));

        // ----- IViewManager and IReceiptPrinter: the host's screen and printer -----

        public string ShowKeyboard(string caption, string initialText, bool isTextInput = false)
        {
            Show($"[keyboard] {caption} [{initialText}]");
            return Input.ReadLine();
        }

        public void ShowOkPopup(string title, string message) => Show($"[popup] {title}: {message}");

        public void ShowErrorPopup(string message) => Show($"[error popup] {message}");

        public void Print(ReceiptSlip slip) => Show("[printer]" + Environment.NewLine + Text(slip.Doc));

        private class EditSession : IEditSession
        {
            public List<(Order Order, string ExternalNumber)> Changes { get; } = new List<(Order, string)>();

            public void ChangeOrderExternalNumber(string externalNumber, IOrder order) => Changes.Add(((Order)order, externalNumber));
        }

        private class HandlerRegistry<TArgument, TResult> : IHandlerRegistry<TArgument, TResult>
        {
            private readonly List<Func<TArgument, TResult>> handlers = new List<Func<TArgument, TResult>>();

            public IDisposable Subscribe(Func<TArgument, TResult> handler) => Register(handlers, handler);

            public List<TResult> Invoke(TArgument argument) => handlers.Select(h => h(argument)).ToList();
        }
    }
}
