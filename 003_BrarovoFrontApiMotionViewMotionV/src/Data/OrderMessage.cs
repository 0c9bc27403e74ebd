/*
 * Payload built from an order: it keeps the order itself and builds one OrderItem for each entry
 * of its Items.
 */
using System.Collections.Generic;
using Brarovo.Front.Api.Data.Orders;
using System.Linq;

namespace Brarovo.Front.Api.MotionView.MotionView.Data
{
    internal class OrderMessage
  {
    public OrderMessage(IOrder order)
    {
      this.order = order;
      // Every entry must be an IOrderProductItem, or Cast throws while looping.
      foreach (var item in order.Items.Cast<IOrderProductItem>())
      {

        items.Add(new OrderItem(item, item.AssignedModifiers));
      }
    }

    protected OrderMessage()
    {
    }

    public IOrder Order => order;

    private readonly IOrder order;

    public IList<OrderItem> Items => items;

    private readonly IList<OrderItem> items = new List<OrderItem>();
  }
}
