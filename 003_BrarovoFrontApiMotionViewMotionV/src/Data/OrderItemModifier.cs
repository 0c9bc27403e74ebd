/*
 * Snapshot of one modifier on an order item, keeping its Id, amount, price, deletion flag and
 * cost, plus product and product group details when present.
 */
using System;
using Brarovo.Front.Api.Data.Orders;

namespace Brarovo.Front.Api.MotionView.MotionView.Data
{
    internal class OrderItemModifier : MotionViewEntity
    {
        public OrderItemModifier(IOrderModifierItem modifier)
            : base(modifier.Id)
        {
            // Product and group are each optional; when one is absent its name and nullable Id
            // both stay null, and serialized output shows them as null.
            if (modifier.Product != null)
            {
                ProductName = modifier.Product.Name;
                ProductId = modifier.Product.Id;
            }

            if (modifier.ProductGroup != null)
            {
                ProductGroupName = modifier.ProductGroup.Name;
                ProductGroupId = modifier.ProductGroup.Id;
            }

            Amount = modifier.Amount;
            Price = modifier.Price;
            Deleted = modifier.Deleted;
            Cost = modifier.Cost;
        }

        public string ProductName { get; private set; }

        public Guid? ProductId { get; private set; }

        public string ProductGroupName { get; private set; }

        public Guid? ProductGroupId { get; private set; }

        public decimal Amount { get; private set; }

        public decimal Price { get; private set; }

        public bool Deleted { get; private set; }

        public decimal Cost { get; private set; }
    }
}
