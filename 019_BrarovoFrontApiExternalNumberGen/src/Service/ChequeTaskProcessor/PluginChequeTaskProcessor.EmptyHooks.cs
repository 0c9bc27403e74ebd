/*
 * The part of the cheque task processor that holds the hooks with no behaviour. The host calls
 * these around register operations such as sessions, pay-ins, pay-outs, reports and cheques. Every
 * hook here is empty, and the two Before...Action hooks return null. The constructor stores the
 * context wrapper and caches its log for AfterXReport in the other part.
 */
using Brarovo.Front.Api.Data.Device;
using Brarovo.Front.Api.Data.Device.Results;
using Brarovo.Front.Api.Data.Device.Tasks;
using Brarovo.Front.Api.Data.Security;
using Brarovo.Front.Api.Data.View;
using Brarovo.Front.Api.Devices;
using Brarovo.Front.Api.ExternalNumberGeneratorPlugin.Extension;
using Brarovo.Front.Api.ExternalNumberGeneratorPlugin.Interfaces;
using Brarovo.Front.Api.UI;

namespace Brarovo.Front.Api.ExternalNumberGeneratorPlugin.Service.ChequeTaskProcessor
{
    internal sealed partial class PluginChequeTaskProcessor : IChequeTaskProcessor
    {
        public bool IsPrimary => false;

        /// <summary>
        /// The DI container creates this class as a singleton, so the log read here is cached once
        /// for the processor's lifetime.
        /// </summary>
        public PluginChequeTaskProcessor(IPluginContextWrapper pluginContext)
        {
            _pluginContext = pluginContext;
            _log = pluginContext.Log;
        }
        /// <summary>
        /// The after-hooks receive the operation's result but ignore it.
        /// </summary>
        public void AfterOpenSession(ICashRegisterInfo device, PostResult result, IViewManager viewManager)
        {
        }

        public void AfterDoFfd11CorrectionOnPaymentOrderAction(Ffd11CorrectionTask correctionTask, PostResult result, ICashRegisterInfo device, IOperationService operationService, IViewManager viewManager)
        {
        }

        public void AfterPayIn(ICashRegisterInfo device, decimal sum, PostResult result, IViewManager viewManager)
        {
        }

        public void AfterPayOut(ICashRegisterInfo device, decimal sum, PostResult result, IViewManager viewManager)
        {
        }


        public void AfterDoChequeAction(ChequeTask chequeTask, PostResult result, ICashRegisterInfo device, IOperationService operationService, IViewManager viewManager)
        {
        }

        public void AfterZReport(ICashRegisterInfo device, PostResult result, IUser authUser, IViewManager viewManager)
        {
        }

        /// <summary>
        /// Returns null, which supplies no result object for the cheque task.
        /// </summary>
        public BeforeDoChequeActionResult BeforeDoChequeAction(ChequeTask chequeTask, ICashRegisterInfo device, CashRegisterChequeExtensions chequeExtensions, IViewManager viewManager)
        {
            return null;
        }

        /// <summary>
        /// Returns null for correction tasks as well.
        /// </summary>
        public BeforeDoChequeActionResult BeforeDoFfd11CorrectionOnPaymentOrderAction(Ffd11CorrectionTask correctionTask, ICashRegisterInfo device, IViewManager viewManager)
        {
            return null;
        }

        public void BeforeOpenSession(ICashRegisterInfo device, IUser authUser, IViewManager viewManager)
        {
        }

        public void BeforePayIn(ICashRegisterInfo device, decimal sumToPayIn, bool isCloseSession, IUser cashier,
            IViewManager viewManager)
        {
        }

        /// <summary>
        /// sumToPayOut is passed by reference but not assigned, so the pay-out amount stays what
        /// the caller gave.
        /// </summary>
        public void BeforePayOut(ICashRegisterInfo device, decimal availableSum, ref decimal sumToPayOut,
            bool isCloseSession, IUser cashier, IViewManager viewManager)
        {
        }

        public void BeforeXReport(ICashRegisterInfo device, IUser authUser, IViewManager viewManager)
        {
        }

        public void BeforeZReport(ICashRegisterInfo device, decimal cashRest, IUser authUser, IViewManager viewManager)
        {
        }
    }
}
