/*
 * Order body sent to the server: its id, charged sum, order discount and lines.
 */
using System.Collections.Generic;

namespace Brarovo.Front.Api.YandexPlugin
{
    public class Order
    {
        public string uniqueId { get; set; }

        public decimal sum { get; set; }

        public decimal discount { get; set; }

        public List<Item> items { get; set; }
    }
}
