/*
 * Holds the battery charge level, status text and uptime for JSON; with DataContract on the class,
 * the JsonProperty attributes are what keep each member serialized.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace FenneTor.Dto
{
    [DataContract]
    class BatteryConsumptionDto
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public string chargeLevel { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public string status { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public object upTime { get; set; }
    }
}
