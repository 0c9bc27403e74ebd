/*
 * Resolves an incoming JSON property name to a JsonProperty of a serialization contract.
 * Newtonsoft's closest-match lookup is tried first; if it finds nothing, each contract property is
 * checked by name and then by the old names recorded in LegacyPropertyName attributes on its CLR
 * property.
 */
using System;
using Newtonsoft.Json.Serialization;

namespace SolvaLix.Json.Serialization {
    /// <summary>
    /// AllowMultiple lets one property carry several old names, each compared in turn.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class LegacyPropertyName : System.Attribute {
        public LegacyPropertyName(string previousName) {
            this.PreviousName = previousName;
        }

        public string PreviousName { get; set; }
    }

    public static class JsonDeserializer {
        /// <summary>
        /// The type t must declare the CLR properties behind the collection, since their attributes
        /// are read from it.
        /// </summary>
        public static bool TryGetClosestMatchProperty(Type t, JsonPropertyCollection properties, string propertyName, out JsonProperty property) {
            property = properties.GetClosestMatchProperty(propertyName);

            if (property == null) {
                try {
                    foreach (JsonProperty p in properties) {
                        if (p.PropertyName == propertyName) {
                            property = p;
                            return true;
                        } else {
                            // Reflection looks the member up by its CLR name, which a property
                            // renamed in JSON keeps; a field is no property and has none.
                            LegacyPropertyName[] previousNames = t.GetProperty(p.UnderlyingName)?.GetCustomAttributes(typeof(LegacyPropertyName), true) as LegacyPropertyName[];
                            if (previousNames != null) {
                                foreach (LegacyPropertyName previousName in previousNames) {
                                    if (previousName.PreviousName == propertyName) {
                                        property = p;
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                } catch {}

                // Reached when no name or old name matches, or when the scan throws; property is
                // still null.
                return false;
            }

            // The closest-match lookup succeeded, so its result is returned unchanged.
            return true;
        }
    }
}
