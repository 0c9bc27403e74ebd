// Stand-in for the POS front-end host's plug-in API: the data types the plug-ins read and return.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using Brarovo.Front.Api.Data.Device;
using Brarovo.Front.Api.Data.Organization;
using Brarovo.Front.Api.Data.Payments;
using Brarovo.Front.Api.Data.Orders;
using Brarovo.Front.Api.Data.Print;
using Brarovo.Front.Api.Data.Security;
using Brarovo.Front.Api.UI;

namespace Brarovo.Front.Api.Data.Common
{
    public class EntityChangedEventArgs<T>
    {
        public EntityChangedEventArgs(T entity) { Entity = entity; }
        public T Entity { get; }
    }
}

namespace Brarovo.Front.Api.Data.Orders
{
    public enum OrderStatus { New, Bill, Closed, Deleted }
    public enum DeliveryStatus { New, Ready }
    public enum OrderItemStatus { Added }

    public interface IProduct
    {
        Guid Id { get; }
        string Name { get; }
        decimal Price { get; }
    }

    public interface IProductGroup
    {
        Guid Id { get; }
        string Name { get; }
    }

    public interface IOrderCookingItemComment
    {
    }

    public interface IOrderItem
    {
        Guid Id { get; }
        decimal Amount { get; }
        decimal Price { get; }
        decimal Cost { get; }
        decimal ResultSum { get; }
        bool Deleted { get; }
    }

    public interface IOrderModifierItem : IOrderItem
    {
        IProduct Product { get; }
        IProductGroup ProductGroup { get; }
    }

    public interface IOrderProductItem : IOrderItem
    {
        IProduct Product { get; }
        OrderItemStatus Status { get; }
        DateTime? PrintTime { get; }
        DateTime? CookingStartTime { get; }
        DateTime? CookingFinishTime { get; }
        DateTime? ServeTime { get; }
        IOrderCookingItemComment Comment { get; }
        IEnumerable<IOrderModifierItem> AssignedModifiers { get; }
    }

    public interface IOrder
    {
        Guid Id { get; }
        int Number { get; }
        OrderStatus Status { get; }
        string ExternalNumber { get; }
        DateTime OpenTime { get; }
        decimal FullSum { get; }
        decimal ResultSum { get; }
        IEnumerable<IOrderItem> Items { get; }
        IEnumerable<IPaymentItem> Payments { get; }
    }

    public interface IDeliveryOrder : IOrder
    {
        DeliveryStatus DeliveryStatus { get; }
        string OriginName { get; }
        int Revision { get; }
    }

    /// <summary>What changed in delivery orders since a revision; RevisionTo is the newest revision.</summary>
    public class DeliveryOrderChanges
    {
        public int RevisionTo { get; set; }
    }

    public class SplitOrderInfo
    {
        public IPointOfSale PointOfSale { get; set; }
    }
}

namespace Brarovo.Front.Api.Data.Payments
{
    public enum PaymentStatus { NotPaid, NotConfirmed, Paid }

    public interface IPaymentType
    {
        Guid Id { get; }
        string Name { get; }
    }

    public interface IPaymentItem
    {
        Guid Id { get; }
        IPaymentType Type { get; }
        decimal Sum { get; }
        PaymentStatus Status { get; }
    }

    public interface IPaymentDataContext
    {
        void SetRollbackData<T>(T data);
        T GetRollbackData<T>();
    }

    /// <summary>A payment system the host pays through.</summary>
    public interface IPaymentProcessor
    {
        string PaymentSystemKey { get; }
        string PaymentSystemName { get; }
        void CollectData(Guid orderId, Guid paymentTypeId, IUser cashier, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context);
        void Pay(decimal sum, IOrder order, IPaymentItem paymentItem, Guid transactionId, IPointOfSale pointOfSale, IUser cashier, IOperationService operationService, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context);
        bool CanPaySilently(decimal sum, Guid? orderId, Guid paymentTypeId, IPaymentDataContext context);
        void PaySilently(decimal sum, IOrder order, IPaymentItem paymentItem, Guid transactionId, IPointOfSale pointOfSale, IUser cashier, IReceiptPrinter printer, IPaymentDataContext context);
        void EmergencyCancelPayment(decimal sum, Guid? orderId, Guid paymentTypeId, Guid transactionId, IPointOfSale pointOfSale, IUser cashier, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context);
        void EmergencyCancelPaymentSilently(decimal sum, Guid? orderId, Guid paymentTypeId, Guid transactionId, IPointOfSale pointOfSale, IUser cashier, IReceiptPrinter printer, IPaymentDataContext context);
        void ReturnPayment(decimal sum, Guid? orderId, Guid paymentTypeId, Guid transactionId, IPointOfSale pointOfSale, IUser cashier, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context);
        void ReturnPaymentSilently(decimal sum, Guid? orderId, Guid paymentTypeId, Guid transactionId, IPointOfSale pointOfSale, IUser cashier, IReceiptPrinter printer, IPaymentDataContext context);
        void ReturnPaymentWithoutOrder(decimal sum, Guid? orderId, Guid paymentTypeId, IPointOfSale pointOfSale, IUser cashier, IReceiptPrinter printer, IViewManager viewManager);
        void OnPaymentAdded(IOrder order, IPaymentItem paymentItem, IUser cashier, IOperationService operationService, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context);
        bool OnPreliminaryPaymentEditing(IOrder order, IPaymentItem paymentItem, IUser cashier, IOperationService operationService, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context);
        void OnPaymentDeleting(IOrder order, IPaymentItem paymentItem, IUser cashier, IOperationService operationService, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context);
    }

    /// <summary>The older payment contract: the payment type id in place of the payment item.</summary>
    public interface IExternalPaymentProcessor : IDisposable
    {
        string PaymentSystemKey { get; }
        string PaymentSystemName { get; }
        void CollectData(Guid orderId, Guid paymentTypeId, IUser cashier, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context);
        void Pay(decimal sum, IOrder order, Guid paymentTypeId, Guid transactionId, IPointOfSale pointOfSale, IUser cashier, IOperationService operationService, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context);
        bool CanPaySilently(decimal sum, Guid? orderId, Guid paymentTypeId, IPaymentDataContext context);
        void PaySilently(decimal sum, Guid orderId, Guid paymentTypeId, Guid transactionId, IPointOfSale pointOfSale, IUser cashier, IReceiptPrinter printer, IPaymentDataContext context);
        void EmergencyCancelPayment(decimal sum, Guid? orderId, Guid paymentTypeId, Guid transactionId, IPointOfSale pointOfSale, IUser cashier, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context);
        void EmergencyCancelPaymentSilently(decimal sum, Guid? orderId, Guid paymentTypeId, Guid transactionId, IPointOfSale pointOfSale, IUser cashier, IReceiptPrinter printer, IPaymentDataContext context);
        void ReturnPayment(decimal sum, Guid? orderId, Guid paymentTypeId, Guid transactionId, IPointOfSale pointOfSale, IUser cashier, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context);
        void ReturnPaymentWithoutOrder(decimal sum, Guid paymentTypeId, IPointOfSale pointOfSale, IUser cashier, IReceiptPrinter printer, IViewManager viewManager);
        void OnPaymentAdded(IOrder order, IPaymentItem paymentItem, IUser cashier, IOperationService operationService, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context);
        bool OnPreliminaryPaymentEditing(IOrder order, IPaymentItem paymentItem, IUser cashier, IOperationService operationService, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context);
    }
}

namespace Brarovo.Front.Api.Data.Brd
{
    public class ExternalCompanyInfo
    {
        public ExternalCompanyInfo(string company, string taxId, string fiscalCode, string recipientCode, string email, string postcode, string country, string region, string city, string street, string building)
        {
            Company = company; TaxId = taxId; FiscalCode = fiscalCode; RecipientCode = recipientCode; Email = email;
            Postcode = postcode; Country = country; Region = region; City = city; Street = street; Building = building;
        }

        public string Company { get; }
        public string TaxId { get; }
        public string FiscalCode { get; }
        public string RecipientCode { get; }
        public string Email { get; }
        public string Postcode { get; }
        public string Country { get; }
        public string Region { get; }
        public string City { get; }
        public string Street { get; }
        public string Building { get; }
    }
}

namespace Brarovo.Front.Api.Data.Organization
{
    public interface IPointOfSale
    {
        ICashRegisterInfo CashRegister { get; }
    }

    public interface IHostTerminal
    {
        string Name { get; }
    }

    public interface IHostTerminalSettings
    {
        CultureInfo Culture { get; }
        CultureInfo UICulture { get; }
        bool IsMainTerminal { get; }
    }

    public interface IRestaurant
    {
        Guid DepartmentId { get; }
        string DepartmentCode { get; }
    }
}

namespace Brarovo.Front.Api.Data.Security
{
    public interface IUser
    {
    }

    public interface ICredentials
    {
    }
}

namespace Brarovo.Front.Api.Data.Print
{
    public class Document
    {
        public XElement Markup { get; set; }
    }
}

namespace Brarovo.Front.Api.Data.Cheques
{
    public class ReceiptSlip
    {
        public XElement Doc { get; set; }
    }

    public class BillCheque
    {
        public XElement BeforeFooter { get; set; }
    }

    public class BeforeDoCheckActionResult
    {
        public List<Document> AfterCheque { get; set; }
    }
}

namespace Brarovo.Front.Api.Data.View
{
    public class BeforeDoChequeActionResult
    {
        public List<Document> AfterCheque { get; set; }
    }
}

namespace Brarovo.Front.Api.Data.DataTransferObjects
{
    public class CashRegisterStatus
    {
        public DateTime? RegisterDateTime { get; set; }
    }
}

namespace Brarovo.Front.Api.Data.Device
{
    public enum State { Stopped, Running }

    public interface ICashRegisterInfo
    {
        int Number { get; }
    }
}

namespace Brarovo.Front.Api.Data.Device.Results
{
    public class PostResult
    {
    }

    public class ScaleWeightResult
    {
        public ScaleWeightResult(decimal? weight) { Weight = weight; }
        public decimal? Weight { get; }
    }

    public class DeviceInfo
    {
        public State State { get; set; }
        public string Comment { get; set; }
        public Settings.DeviceSettings Settings { get; set; }
    }
}

namespace Brarovo.Front.Api.Data.Device.Settings
{
    public class DeviceSetting
    {
        public string Name { get; set; }
        public string Label { get; set; }
    }

    public class DeviceStringSetting : DeviceSetting
    {
        public string Value { get; set; }
        public int MaxLength { get; set; }
    }

    public class DeviceSettings
    {
        public Guid DeviceId { get; set; }
        public bool Autorun { get; set; }
        public string FactoryCode { get; set; }
        public string Description { get; set; }
        public string FriendlyName { get; set; }
        public List<DeviceSetting> Settings { get; set; } = new List<DeviceSetting>();
    }
}

namespace Brarovo.Front.Api.Data.Device.Tasks
{
    public enum CashRegisterStatusField { RegisterDateTime }

    public class ChequeTask
    {
        public Guid OrderId { get; set; }
        public bool IsRefund { get; set; }
    }

    public class CashRegisterChequeExtensions
    {
    }

    public class Ffd11CorrectionTask
    {
    }
}
