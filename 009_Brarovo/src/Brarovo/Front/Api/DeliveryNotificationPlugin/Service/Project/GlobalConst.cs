using System.Reflection;

namespace Brarovo.Front.Api.DeliveryNotificationPlugin.Service.Project
{
    internal class GlobalConst
    {
        /// <summary>
        /// The assembly name, e.g. "Brarovo.Front.Api.DeliveryNotificationPlugin".
        /// </summary>
        internal static readonly string NamePlugin = Assembly.GetExecutingAssembly().GetName().Name;
    }
}
