// Stand-in for the POS front-end host: the in-memory entities behind the plug-in API's data interfaces.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Brarovo.Front.Api.Data.Device;
using Brarovo.Front.Api.Data.Orders;
using Brarovo.Front.Api.Data.Organization;
using Brarovo.Front.Api.Data.Payments;
using Brarovo.Front.Api.Data.Security;
using Newtonsoft.Json;

namespace Brarovo.Front.Api.StandIn
{
    public class Product : IProduct, IProductGroup
    {
        public Guid Id { get; } = Guid.NewGuid();
        public string Name { get; set; }
        public decimal Price { get; set; }
    }

    /// <summary>What an order's product and modifier lines share: a product, its amount and their sums.</summary>
    public abstract class OrderItem
    {
        public Guid Id { get; } = Guid.NewGuid();
        public IProduct Product { get; set; }
        public decimal Amount { get; set; }
        public decimal Price => Product.Price;
        public decimal Cost => Price * Amount;
        public decimal Discount { get; set; }
        public decimal ResultSum => Cost - Discount;
        public bool Deleted { get; set; }
    }

    public class ModifierItem : OrderItem, IOrderModifierItem
    {
        public IProductGroup ProductGroup { get; set; }
    }

    public class ProductItem : OrderItem, IOrderProductItem
    {
        public OrderItemStatus Status => OrderItemStatus.Added;
        public DateTime? PrintTime { get; set; }
        public DateTime? CookingStartTime { get; set; }
        public DateTime? CookingFinishTime { get; set; }
        public DateTime? ServeTime { get; set; }
        public IOrderCookingItemComment Comment { get; set; }
        public List<ModifierItem> Modifiers { get; } = new List<ModifierItem>();
        public IEnumerable<IOrderModifierItem> AssignedModifiers => Modifiers;
    }

    public class PaymentType : IPaymentType
    {
        public Guid Id { get; } = Guid.NewGuid();
        public string Name { get; set; }
        /// <summary>The key of the payment system that serves this type; null for cash.</summary>
        public string PaymentSystemKey { get; set; }
    }

    public class PaymentItem : IPaymentItem
    {
        public Guid Id { get; } = Guid.NewGuid();
        public IPaymentType Type { get; set; }
        public decimal Sum { get; set; }
        public PaymentStatus Status { get; set; }
        public Guid TransactionId { get; } = Guid.NewGuid();
        public PaymentDataContext Context { get; } = new PaymentDataContext();

        public PaymentItem Copy() => (PaymentItem)MemberwiseClone();
    }

    /// <summary>Keeps a payment's rollback data as JSON, as a host keeps it between the payment and its refund.</summary>
    public class PaymentDataContext : IPaymentDataContext
    {
        private string rollbackData;

        public void SetRollbackData<T>(T data) => rollbackData = JsonConvert.SerializeObject(data);

        public T GetRollbackData<T>() => rollbackData == null ? default : JsonConvert.DeserializeObject<T>(rollbackData);
    }

    public class Order : IOrder
    {
        public Guid Id { get; } = Guid.NewGuid();
        public int Number { get; set; }
        public OrderStatus Status { get; set; }
        public string ExternalNumber { get; set; }
        public DateTime OpenTime { get; set; } = DateTime.Now;
        public List<ProductItem> ProductItems { get; } = new List<ProductItem>();
        public IEnumerable<IOrderItem> Items => ProductItems;
        public List<PaymentItem> PaymentItems { get; protected set; } = new List<PaymentItem>();
        public IEnumerable<IPaymentItem> Payments => PaymentItems;
        public decimal FullSum => ProductItems.Where(i => !i.Deleted).Sum(i => i.Cost + i.Modifiers.Where(m => !m.Deleted).Sum(m => m.Cost));
        public decimal ResultSum => ProductItems.Where(i => !i.Deleted).Sum(i => i.ResultSum + i.Modifiers.Where(m => !m.Deleted).Sum(m => m.ResultSum));
        /// <summary>Set while another terminal holds the order open.</summary>
        public bool InUseElsewhere { get; set; }
    }

    public class DeliveryOrder : Order, IDeliveryOrder
    {
        public DeliveryStatus DeliveryStatus { get; set; }
        public string OriginName { get; set; }
        public int Revision { get; set; }

        /// <summary>The order as it stands at this revision, as a change notification carries it.</summary>
        public DeliveryOrder Snapshot()
        {
            var copy = (DeliveryOrder)MemberwiseClone();
            copy.PaymentItems = PaymentItems.Select(p => p.Copy()).ToList();
            return copy;
        }
    }

    public class User : IUser, ICredentials
    {
        public string Name { get; set; }
    }

    public class PointOfSale : ICashRegisterInfo, IPointOfSale
    {
        public int Number { get; set; }
        public ICashRegisterInfo CashRegister => this;
    }

    /// <summary>The terminal, its restaurant and settings, as the host's configuration gives them.</summary>
    public class HostSettings : IHostTerminal, IHostTerminalSettings, IRestaurant
    {
        public string Name { get; set; } = "Terminal 1";
        public CultureInfo Culture { get; set; } = CultureInfo.InvariantCulture;
        public CultureInfo UICulture { get; set; } = CultureInfo.InvariantCulture;
        public bool IsMainTerminal { get; set; } = true;
        public Guid DepartmentId { get; set; } = Guid.NewGuid();
        public string DepartmentCode { get; set; } = "1";
        public int CashRegisterNumber { get; set; } = 1;
        public string DataStorageDirectory { get; set; } = "data";
    }
}
