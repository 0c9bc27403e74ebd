/*
 * Returns the object as a DataTable, or null for anything else.
 */
using System.Data;
namespace A{
internal sealed class DataTableTryCast {
internal static DataTable TryCast(object value) {
return value as DataTable;}
}
}
