/*
 * Wraps the battery readings under a batteryStatus key, so the serialized JSON nests them as one
 * object.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace FenneTor.Dto
{
    [DataContract]
    class BatteryConsumptionBaseDto
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public BatteryConsumptionDto batteryStatus { get; set; }
    }
}
