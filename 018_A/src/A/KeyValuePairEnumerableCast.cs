/*
 * Only sequences whose element type is exactly KeyValuePair<object, object> match; any other
 * object throws InvalidCastException.
 */
using System.Collections.Generic;
namespace A{
internal sealed class KeyValuePairEnumerableCast {
internal static IEnumerable<KeyValuePair<object, object>> Cast(object value) {
return (IEnumerable<KeyValuePair<object, object>>)value;
}
}
}
