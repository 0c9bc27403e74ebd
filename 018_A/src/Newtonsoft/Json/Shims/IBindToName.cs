/*
 * Contract for mapping a type to its serialized names.
 */
using System;

namespace Newtonsoft.Json.Shims
{
    public interface IBindToName
    {
        /// <summary>
        /// Implementations must assign both out parameters before returning.
        /// </summary>
        void BindToName(Type serializedType, out string assemblyName, out string typeName);
    }
}
