/*
 * Allocates only the outer level of a jagged State table; each row stays null until it is
 * assigned.
 */
using Newtonsoft.Json;
namespace A{
internal sealed class WriterStateTableFactory {
internal static JsonWriter.State[][] Create(int size) {
return new JsonWriter.State[size][];}}}
