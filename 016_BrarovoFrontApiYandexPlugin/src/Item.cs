/*
 * A product or modifier line sent for payment, with price, quantity, sum and discount.
 */
namespace Brarovo.Front.Api.YandexPlugin
{
    public class Item
    {
        public string name { get; set; }

        public decimal quantity { get; set; }

        public decimal price { get; set; }

        public decimal sum { get; set; }

        public decimal discount { get; set; }
    }
}
