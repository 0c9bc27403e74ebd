// Stand-in for the POS front-end host's plug-in API: the root namespace, as the plug-ins call it.
using System;
using System.Collections.Generic;
using System.Globalization;
using Brarovo.Front.Api.Data.Brd;
using Brarovo.Front.Api.Data.Cheques;
using Brarovo.Front.Api.Data.Common;
using Brarovo.Front.Api.Data.DataTransferObjects;
using Brarovo.Front.Api.Data.Device;
using Brarovo.Front.Api.Data.Device.Tasks;
using Brarovo.Front.Api.Data.Orders;
using Brarovo.Front.Api.Data.Organization;
using Brarovo.Front.Api.Data.Payments;
using Brarovo.Front.Api.Data.Security;
using Brarovo.Front.Api.Devices;
using Brarovo.Front.Api.UI;

namespace Brarovo.Front.Api
{
    /// <summary>The class a plug-in assembly exposes; the host creates it and disposes it at the end.</summary>
    public interface IFrontPlugin : IDisposable
    {
    }

    /// <summary>What a plug-in reaches the host through. The host attaches its services before it creates the plug-in.</summary>
    public static class PluginContext
    {
        private static Action<string> shutdown;

        public static ILog Log { get; private set; }
        public static IOperationService Operations { get; private set; }
        public static INotificationService Notifications { get; private set; }
        public static IPluginIntegrationService Integration { get; private set; }

        public static void Attach(ILog log, IOperationService operations, INotificationService notifications, IPluginIntegrationService integration, Action<string> onShutdown)
        {
            Log = log;
            Operations = operations;
            Notifications = notifications;
            Integration = integration;
            shutdown = onShutdown;
        }

        /// <summary>Asks the host to stop the plug-in.</summary>
        public static void Shutdown(string reason = null) => shutdown?.Invoke(reason);
    }

    public interface ILog
    {
        void Info(string message);
        void Warn(string message);
        void Error(string message);
        void InfoFormat(string format, params object[] args);
        void WarnFormat(string format, params object[] args);
    }

    public interface IPluginIntegrationService
    {
        string GetDataStorageDirectoryPath();
    }

    /// <summary>Handlers the host asks in turn for a result, such as the extra markup of a bill.</summary>
    public interface IHandlerRegistry<TArgument, TResult>
    {
        IDisposable Subscribe(Func<TArgument, TResult> handler);
    }

    public interface INotificationService
    {
        IObservable<EntityChangedEventArgs<IOrder>> OrderChanged { get; }
        IObservable<EntityChangedEventArgs<IDeliveryOrder>> DeliveryOrderChanged { get; }
        IObservable<(CultureInfo newValue, CultureInfo uiCultureNewValue)> CurrentCultureChanged { get; }
        IObservable<(IOrder order, IReadOnlyCollection<IPaymentItem> paymentItems, IOperationService operationService, IViewManager viewManager)> BeforeDoCheque { get; }
        IObservable<(IReceiptPrinter printer, IViewManager viewManager)> CafeSessionClosing { get; }
        IHandlerRegistry<Guid, BillCheque> BillChequePrinting { get; }
    }

    public interface IEditSession
    {
        void ChangeOrderExternalNumber(string externalNumber, IOrder order);
    }

    public interface IOperationService
    {
        void AddNotificationMessage(string message, string source);
        void AddErrorMessage(string message, string source);
        void AddWarningMessage(string message, string source, TimeSpan? displayTime = null);
        IDisposable AddButtonToPluginsMenu(string caption, Action<(IViewManager viewManager, IReceiptPrinter printer)> onClick);

        IDisposable RegisterPaymentSystem(IPaymentProcessor paymentProcessor, bool canReturnWithoutOrder = false);
        IDisposable RegisterPaymentSystem(IExternalPaymentProcessor paymentProcessor, bool canReturnWithoutOrder);
        IDisposable RegisterChequeTaskProcessor(IChequeTaskProcessor chequeTaskProcessor);
        IDisposable RegisterScaleFactory(IScaleFactory scaleFactory);
        IDisposable RegisterExternalCompanyInfoSearchProvider(Func<string, ExternalCompanyInfo> provider);
        IDisposable RegisterExternalOperation<TRequest, TResponse>(string pluginName, string operationName, Func<(TRequest request, string callerName, int callerVersion, Guid callId), TResponse> operation);

        IEnumerable<IPaymentType> GetActivePaymentTypes(string paymentSystemKey);
        IPaymentType GetPaymentTypeById(Guid paymentTypeId);

        IHostTerminal GetHostTerminal();
        IHostTerminalSettings GetHostTerminalSettings();
        IRestaurant GetHostRestaurant();
        IEnumerable<IPointOfSale> GetHostTerminalPointsOfSale();

        IOrder GetOrderById(Guid orderId);
        SplitOrderInfo NeedToSplitOrderBeforePayment(IOrder order);
        IEnumerable<IDeliveryOrder> GetDeliveryOrders(bool includeClosed);
        DeliveryOrderChanges GetChangedDeliveryOrders(int revision);

        IEditSession CreateEditSession();
        void SubmitChanges(IEditSession session, ICredentials credentials);
        void ProcessPrepay(IDeliveryOrder order, IPaymentItem payment, ICredentials credentials);
        void PayOrder(IDeliveryOrder order, bool closeOrder, ICredentials credentials);

        ICredentials AuthenticateByPin(string pin);
        ICredentials GetDefaultCredentials();
        CashRegisterStatus GetCashRegisterStatus(ICashRegisterInfo cashRegister, List<CashRegisterStatusField> fields, ICredentials credentials);

        void AddOrUpdateCustomData(string key, string value);
        string TryGetCustomData(string key);
    }
}
