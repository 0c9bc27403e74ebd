/*
 * Returns the runtime type handles of SqlBinary? and of plain byte; each method takes no
 * arguments.
 */
using System;
namespace A{
internal sealed class NullableSqlBinaryTypeHandle {

internal static RuntimeTypeHandle Get() {
return typeof(System.Nullable<System.Data.SqlTypes.SqlBinary>).TypeHandle;}
}
internal sealed  class ByteTypeHandle{
	internal static RuntimeTypeHandle Get () {
		return typeof( System.Byte).TypeHandle;}}
}
