/*
 * Returns the value as PropertyInfo, or null for other reflection members such as FieldInfo and
 * for non-members.
 */
namespace Newtonsoft.Json.Serialization
{
	using Newtonsoft.Json.Linq;
	using System.Reflection;
	using Newtonsoft.Json.Utilities;
	using Newtonsoft.Json;
	using System.Linq.Expressions;

	internal sealed class PropertyInfoTryCast
	{
		internal static PropertyInfo TryCast(object value)
		{
			return value as PropertyInfo;
		}

		public PropertyInfoTryCast()
		{
		}
	}
}
