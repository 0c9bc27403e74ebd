/*
 * Keys shared across the plugin, both taken from the executing assembly's name.
 */
using System.Reflection;

namespace Brarovo.Front.Api.ExternalNumberGeneratorPlugin.Service.Project
{
    internal class GlobalConst
    {
        internal static readonly string NamePlugin = Assembly.GetExecutingAssembly().GetName().Name;
        internal static readonly string CashRegisterShiftNumberKey = NamePlugin + "ShiftNumber";
    }
}
