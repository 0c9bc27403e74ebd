/*
 * Handles the host's before-cheque notification by giving an order an external number when it has
 * none. The number joins the restaurant's department code, the register number saved after an X
 * report, the order number and the current local date as yyMMdd. Orders that are null, already
 * numbered, closed or deleted are left alone. A failed update shows an error popup and is logged,
 * not thrown.
 */
using System;
using System.Collections.Generic;
using Brarovo.Front.Api.Data.Orders;
using Brarovo.Front.Api.Data.Payments;
using Brarovo.Front.Api.ExternalNumberGeneratorPlugin.Extension;
using Brarovo.Front.Api.ExternalNumberGeneratorPlugin.Interfaces;
using Brarovo.Front.Api.ExternalNumberGeneratorPlugin.Resources;
using Brarovo.Front.Api.UI;

namespace Brarovo.Front.Api.ExternalNumberGeneratorPlugin.Service.Project
{
    internal class Notifications : INotifications
    {
        private readonly IPluginContextWrapper _pluginContext;
        private readonly ILog _log;

        public Notifications(IPluginContextWrapper pluginContext)
        {
            _pluginContext = pluginContext;
            _log = pluginContext.Log;
        }
        
        public void BeforeDoCheque((IOrder order, IReadOnlyCollection<IPaymentItem> paymentItems, IOperationService operationService, IViewManager viewManager) tuple)
        {
            _log.StartMethod();

            var order = tuple.order;

            // The checks run before the number is built, so a skipped order causes no host
            // lookups.
            if (!ValidateOrderBeforeUpdate(order))
            {
                _log.FinishMethod();
                return;
            }
            var externalNumber = GetExternalNumber(order);
            TryAddExternalNumber(order, tuple.operationService, externalNumber, tuple.viewManager);

            _log.FinishMethod();
        }

        private bool ValidateOrderBeforeUpdate(IOrder order)
        {
            if (order == null)
            {
                _log.DebugInfo("order is null");
                return false;
            }

            // An order with any non-empty external number is never renumbered, so a repeated
            // notification cannot replace its number.
            if (!string.IsNullOrEmpty(order.ExternalNumber))
            {
                _log.DebugInfo("ExternalNumber already added", order.ExternalNumber);
                return false;
            }

            if (order.Status == OrderStatus.Closed
                || order.Status == OrderStatus.Deleted)
            {
                _log.FinishMethod("order.Status is", order.Status);
                return false;
            }

            return true;
        }

        private void TryAddExternalNumber(IOrder order, IOperationService operationService, string externalNumber, IViewManager viewManager)
        {
            _log.StartMethod();
            try
            {
                // Builds an edit session holding the change and submits it under the default
                // credentials.
                var credentials = operationService.GetDefaultCredentials();
                var session = operationService.CreateEditSession();
                session.ChangeOrderExternalNumber(externalNumber, order);
                operationService.SubmitChanges(session, credentials);
            }
            catch (Exception e)
            {
                // The exception is not rethrown, so the handler returns normally after the popup.
                viewManager.ShowErrorPopup(Language.UnableAddExternalNumber);
                _log.DebugError(e);
            }
            _log.FinishMethod();
        }

        private string GetExternalNumber(IOrder order)
        {
            _log.StartMethod();
            // A null department code, or a register number never saved, becomes an empty string,
            // so the number is shorter but still built.
            var departmentCode = _pluginContext.Operation.GetHostRestaurant().DepartmentCode ?? "";
            var orderNumber = $"{order.Number}";
            // Uses the terminal's local time, not UTC.
            var operationTime = $"{System.DateTime.Now:yyMMdd}";
            var cashRegisterNumber = _pluginContext.Operation.TryGetCustomData(GlobalConst.CashRegisterShiftNumberKey) ?? string.Empty;

            _log.DebugInfo($"departmentCode is: {departmentCode}, cashRegisterNumber is: {cashRegisterNumber}, orderNumber is: {orderNumber}, operationTime is: {operationTime}");
            // No separators: department "12", register "3" and order 45 give "12345", followed by
            // the six date digits.
            var externalNumber = departmentCode + cashRegisterNumber + orderNumber + operationTime;
            _log.FinishMethod("externalNumber is", externalNumber);

            return externalNumber;
        }
    }
}
