/*
 * Allocates a JToken array of the given length with every slot null; a negative count throws
 * OverflowException.
 */
using Newtonsoft.Json.Linq;

namespace A
{internal sealed class JTokenArrayFactory
{
internal static JToken[] CreateList(int count)
{return new JToken[count];}
}
}
