/*
 * Snapshot of one product line of an order. It copies the line's timing, product, amount, price,
 * status and cost fields into read-only properties and wraps each given modifier as an
 * OrderItemModifier. Its identity comes from the product item's Id.
 */
using System;
using System.Collections.Generic;
using Brarovo.Front.Api.Data.Orders;

namespace Brarovo.Front.Api.MotionView.MotionView.Data
{
    internal class OrderItem : MotionViewEntity
    {
        private readonly IList<OrderItemModifier> modifiers = new List<OrderItemModifier>();

        /// <summary>
        /// The modifiers are passed separately from itemProduct; OrderMessage supplies the item's
        /// AssignedModifiers.
        /// </summary>
        public OrderItem(IOrderProductItem itemProduct, IEnumerable<IOrderModifierItem> modifiers)
            : base(itemProduct.Id)
        {
            PrintTime = itemProduct.PrintTime;
            CookingStartTime = itemProduct.CookingStartTime;
            CookingFinishTime = itemProduct.CookingFinishTime;
            ServeTime = itemProduct.ServeTime;
            Comment = itemProduct.Comment;
            // Product must be non-null here, since its Name and Id are read without the check the
            // modifier constructor makes.
            ProductName = itemProduct.Product.Name;
            ProductId = itemProduct.Product.Id;
            Amount = itemProduct.Amount;
            Price = itemProduct.Price;
            Status = itemProduct.Status;
            Deleted = itemProduct.Deleted;
            Cost = itemProduct.Cost;

            this.modifiers.Clear();
            // Modifiers keep the order of the given sequence; an empty sequence leaves the list
            // empty.
            foreach (var modifier in modifiers)
            {
                this.modifiers.Add(new OrderItemModifier(modifier));
            }
        }

        public DateTime? PrintTime { get; private set; }
        public DateTime? CookingStartTime { get; private set; }
        public DateTime? CookingFinishTime { get; private set; }
        public DateTime? ServeTime { get; private set; }
        public string ProductName { get; private set; }
        public Guid ProductId { get; private set; }
        public decimal Amount { get; private set; }
        public decimal Price { get; private set; }
        public OrderItemStatus Status { get; private set; }
        public bool Deleted { get; private set; }
        public decimal Cost { get; private set; }
        public IOrderCookingItemComment Comment { get; private set; }
        public IList<OrderItemModifier> Modifiers => modifiers;
    }
}
