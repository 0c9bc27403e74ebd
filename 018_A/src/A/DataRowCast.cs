/*
 * Casts to DataRow; null passes through, and other types throw InvalidCastException.
 */
using System.Data;
namespace A {
internal sealed class DataRowCast {
internal static DataRow Cast(object value) {
return (DataRow)value;}
}
}
