/*
 * Allocates an object array of the given length with every slot null; zero gives an empty array, a
 * negative length throws OverflowException.
 */
namespace Newtonsoft.Json.Serialization
{
	using Newtonsoft.Json.Linq;
	using Newtonsoft.Json.Utilities;
	using Newtonsoft.Json;
	using System.Linq.Expressions;

	internal sealed class ObjectArrayFactory
	{
		internal static object[] Create(int length)
		{
			return new object[length];
		}

		public ObjectArrayFactory()
		{
		}
	}
}
