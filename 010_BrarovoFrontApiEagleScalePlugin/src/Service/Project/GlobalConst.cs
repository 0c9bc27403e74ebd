/*
 * Shared names: the scale name serves as the device name, factory code and description, and the
 * plugin name is the running assembly's name.
 */
using System.Reflection;

namespace Brarovo.Front.Api.EagleScalePlugin.Service.Project
{
    internal class GlobalConst
    {
        internal const string ScaleName = "Eagle DM 253 7.5";
        internal static readonly string NamePlugin = Assembly.GetExecutingAssembly().GetName().Name;
    }
}
