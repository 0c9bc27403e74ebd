/*
 * Tests for the SolvaLix serialization helpers. JsonConvertProxy is checked against default
 * Newtonsoft settings. DictonaryConverter is round-tripped with integer and Guid keys, interface
 * and derived targets, Hashtable and null input. JsonDeserializer.TryGetClosestMatchProperty is
 * checked with a contract from DefaultContractResolver for legacy, differently-cased and unknown
 * names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using SolvaLix.Json.Serialization;
using Xunit;

namespace Json.Tests
{
    public class ConverterTests
    {
        [Fact]
        public void ProxySerializesWithDefaultSettings()
        {
            var proxy = new JsonConvertProxy();
            Assert.Equal("{\"a\":1,\"b\":\"x\"}", proxy.Serialize(new { a = 1, b = "x" }));
            // A null argument serializes to the JSON literal null, not an empty string.
            Assert.Equal("null", proxy.Serialize(null));
        }

        [Fact]
        public void DictionaryWithNonStringKeysRoundTrips()
        {
            var converter = new DictonaryConverter();
            // Integer keys are written as their decimal strings, since JSON object keys must be
            // strings.
            string json = JsonConvert.SerializeObject(new Dictionary<int, string> { { 1, "one" }, { 42, "x" } }, converter);
            Assert.Equal("{\"1\":\"one\",\"42\":\"x\"}", json);
            var back = JsonConvert.DeserializeObject<Dictionary<int, string>>(json, converter);
            Assert.Equal("x", back[42]);

            Guid id = Guid.NewGuid();
            // The Guid key is written with its default ToString form, and the target is only the
            // IDictionary interface.
            var byInterface = JsonConvert.DeserializeObject<IDictionary<Guid, int>>("{\"" + id + "\":7}", converter);
            // For an interface target the converter creates a concrete Dictionary of the same key
            // and value types.
            Assert.IsType<Dictionary<Guid, int>>(byInterface);
            Assert.Equal(7, byInterface[id]);
        }

        [Fact]
        public void DictionaryConverterRulesForNullAndTypes()
        {
            var converter = new DictonaryConverter();
            Assert.True(converter.CanConvert(typeof(Dictionary<int, string>)));
            Assert.True(converter.CanConvert(typeof(Hashtable)));
            // Read-only dictionary interfaces count as convertible, while List, which has no keys,
            // does not.
            Assert.True(converter.CanConvert(typeof(IReadOnlyDictionary<int, string>)));
            Assert.False(converter.CanConvert(typeof(List<int>)));

            // Through JsonConvert, a JSON null gives a null dictionary rather than an empty one.
            Assert.Null(JsonConvert.DeserializeObject<Dictionary<int, string>>("null", converter));
            var reader = new JsonTextReader(new System.IO.StringReader("null"));
            // Read moves the reader onto the null token, the position ReadJson expects to be
            // called at.
            reader.Read();
            // Called directly with a null token and a KeyValuePair target, ReadJson throws instead
            // of returning null.
            Assert.Throws<JsonSerializationException>(() => converter.ReadJson(reader, typeof(KeyValuePair<int, int>), null, new JsonSerializer()));

            // types it converts that are not generic dictionaries themselves
            Assert.Equal("five", JsonConvert.DeserializeObject<Names>("{\"5\":\"five\"}", converter)[5]);
            Assert.Equal("x", JsonConvert.DeserializeObject<Hashtable>("{\"a\":\"x\"}", converter)["a"]);
        }

        /// <summary>
        /// A subclass with integer keys, which must deserialize into Names itself and not a plain
        /// Dictionary.
        /// </summary>
        class Names : Dictionary<int, string> { }

        /// <summary>
        /// Its three properties are named three ways: by JsonProperty, by LegacyPropertyName, and
        /// by the CLR name alone.
        /// </summary>
        class Person
        {
            [JsonProperty("nick")]
            public string Nickname { get; set; }
            [LegacyPropertyName("years")]
            public int Age { get; set; }
            public string Name { get; set; }
        }

        [Fact]
        public void ClosestMatchFindsLegacyNames()
        {
            // The default resolver supplies the property list as Newtonsoft itself would build it,
            // including the nick rename.
            var contract = (JsonObjectContract)new DefaultContractResolver().ResolveContract(typeof(Person));
            // "years" resolves to Age only through the LegacyPropertyName attribute, since no
            // property is named that.
            Assert.True(JsonDeserializer.TryGetClosestMatchProperty(typeof(Person), contract.Properties, "years", out JsonProperty property));
            Assert.Equal("Age", property.PropertyName);
            // "NAME" finds Name, so matching ignores case.
            Assert.True(JsonDeserializer.TryGetClosestMatchProperty(typeof(Person), contract.Properties, "NAME", out property));
            Assert.Equal("Name", property.PropertyName);
            // An unknown name returns false and leaves the out property null.
            Assert.False(JsonDeserializer.TryGetClosestMatchProperty(typeof(Person), contract.Properties, "zzz", out property));
            Assert.Null(property);
        }
    }
}
