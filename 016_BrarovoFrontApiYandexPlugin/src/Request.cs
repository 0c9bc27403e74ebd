/*
 * JSON body of each server call; order is null for shift closing.
 */
namespace Brarovo.Front.Api.YandexPlugin
{
    public class Request
    {
        public Order order { get; set; }
    }
}
