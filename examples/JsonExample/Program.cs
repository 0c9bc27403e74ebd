/*
 * Runs three separate demonstrations in order, each printing its result to the console; the last
 * one resolves Person's Newtonsoft contract once and passes its property collection to
 * TryGetClosestMatchProperty for each probed name.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using SolvaLix.Json.Serialization;

namespace JsonExample
{
    // A caller of A.dll: serializes through the proxy, round-trips a dictionary keyed by numbers and
    // finds properties by their current and legacy names.
    class Program
    {
        class Person
        {
            /// <summary>
            /// The contract still lists this property under its current name, Age; the "years"
            /// probe below is the one aimed at this attribute.
            /// </summary>
            [LegacyPropertyName("years")]
            public int Age { get; set; }
            public string Name { get; set; }
        }

        static void Main()
        {
            Console.WriteLine("Serialize: " + new JsonConvertProxy().Serialize(new Person { Age = 42, Name = "Ann" }));

            var converter = new DictonaryConverter();
            string json = JsonConvert.SerializeObject(new Dictionary<int, string> { { 1, "one" }, { 42, "forty-two" } }, converter);
            // The same converter is passed again so that the keys written into json are read back
            // as ints; back[42] throws if that key did not survive the round trip.
            var back = JsonConvert.DeserializeObject<Dictionary<int, string>>(json, converter);
            Console.WriteLine("DictonaryConverter: " + json + " -> [42] = " + back[42]);

            var contract = (JsonObjectContract)new DefaultContractResolver().ResolveContract(typeof(Person));
            foreach (string name in new[] { "years", "zzz" })
            {
                JsonProperty property;
                bool found = JsonDeserializer.TryGetClosestMatchProperty(typeof(Person), contract.Properties, name, out property);
                Console.WriteLine("TryGetClosestMatchProperty(\"" + name + "\"): " + (found ? property.PropertyName : "no match"));
            }
        }
    }
}
