/*
 * The one active hook of the cheque task processor: after each X report it saves the register's
 * number as custom data, and Notifications reads that value when it builds an external order
 * number.
 */
using Brarovo.Front.Api.Data.Device;
using Brarovo.Front.Api.Data.Device.Results;
using Brarovo.Front.Api.Data.Device.Tasks;
using Brarovo.Front.Api.Data.Security;
using Brarovo.Front.Api.Devices;
using Brarovo.Front.Api.ExternalNumberGeneratorPlugin.Extension;
using Brarovo.Front.Api.UI;
using Brarovo.Front.Api.ExternalNumberGeneratorPlugin.Interfaces;
using Brarovo.Front.Api.ExternalNumberGeneratorPlugin.Service.Project;

namespace Brarovo.Front.Api.ExternalNumberGeneratorPlugin.Service.ChequeTaskProcessor
{
    internal sealed partial class PluginChequeTaskProcessor : IChequeTaskProcessor
    {
        private readonly IPluginContextWrapper _pluginContext;
        private readonly ILog _log;

        public void AfterXReport(ICashRegisterInfo device, PostResult result, IViewManager viewManager)
        {
            // Serializes the whole device object into the log.
            _log.DebugInfo("Start ICashRegisterInfo is", device);

            // Stored as text under a key derived from the assembly name; each X report overwrites
            // the earlier value.
            _pluginContext.Operation.AddOrUpdateCustomData(GlobalConst.CashRegisterShiftNumberKey, device.Number.ToString());

            _log.FinishMethod();
        }
    }
}
