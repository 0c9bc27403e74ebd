/*
 * Exposes Json.NET's static object-to-JSON serialization through an instance method.
 */
namespace Newtonsoft.Json
{
    public class JsonConvertProxy
    {
        public string Serialize(object obj)
        {
            // Passes no settings, so Json.NET's default serializer settings apply.
            return JsonConvert.SerializeObject(obj);
        }
    }
}
