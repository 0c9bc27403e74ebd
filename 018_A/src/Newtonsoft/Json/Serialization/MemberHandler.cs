using System;

namespace Newtonsoft.Json.Serialization
{
    /// <typeparam name="T">Type of target object.</typeparam>
    /// <param name="target">Target object to invoke member on.</param>
    /// <param name="args">Member arguments to pass.</param>
    /// <returns>Output value.</returns>
    public delegate object MemberHandler<T>(T target, params object[] args);
}
