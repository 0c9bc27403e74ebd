/*
 * Implements the host's payment-processor interface for the PAX terminal, handling only
 * interactive payments and refunds. Pay and Refund first make sure a token exists, pairing through
 * PaxPlugin.Connect if not. They then start a transaction via Pax.Transaction, show a wait window
 * and poll Pax.GetState until the terminal approves or declines or the cashier closes the window.
 * Approved sales are written to Storage keyed by order and host transaction id, so a later
 * ReturnPayment can send the original uti with its refund. Failures reach the host as
 * PaymentActionFailedException.
 */
using Brarovo.Front.Api.Data.Cheques;
using Brarovo.Front.Api.Data.Common;
using Brarovo.Front.Api.Data.Orders;
using Brarovo.Front.Api.Data.Organization;
using Brarovo.Front.Api.Data.Payments;
using Brarovo.Front.Api.Data.Security;
using Brarovo.Front.Api.Exceptions;
using Brarovo.Front.Api.UI;
using System;
using System.Threading.Tasks;
using System.Windows;

namespace Brarovo.Front.Api.PaxPlugin
{
	public sealed class PaxPaymentProcessor : MarshalByRefObject, IPaymentProcessor, IDisposable
	{
		public string PaymentSystemKey => "Pax";
		public string PaymentSystemName => "Pax";

		public bool CanPaySilently(decimal sum, Guid? orderId, Guid paymentTypeId, IPaymentDataContext context)
		{
			return false;
		}

		public void CollectData(Guid orderId, Guid paymentTypeId, IUser cashier, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context)
		{
		}

		public void Dispose()
		{
			//Просто пустой обработчик. Ничего нужного делать не надо.
		}

		/// <summary>
		/// Reverses a payment through the same interactive refund path as a normal return.
		/// </summary>
		public void EmergencyCancelPayment(decimal sum, Guid? orderId, Guid paymentTypeId, Guid transactionId, IPointOfSale pointOfSale, IUser cashier, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context)
		{
			ReturnPayment(sum, orderId, paymentTypeId, transactionId, pointOfSale, cashier, printer, viewManager, context);
		}

		public void EmergencyCancelPaymentSilently(decimal sum, Guid? orderId, Guid paymentTypeId, Guid transactionId, IPointOfSale pointOfSale, IUser cashier, IReceiptPrinter printer, IPaymentDataContext context)
		{
			//Этот метод не будет вызван т.к. CanPaySilently отдает false.
		}

		public override object InitializeLifetimeService() => null; //Данный объект может грузится на любой интервал времени

		public void OnPaymentAdded(IOrder order, IPaymentItem paymentItem, IUser cashier, IOperationService operationService, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context)
		{
		}

		public bool OnPreliminaryPaymentEditing(IOrder order, IPaymentItem paymentItem, IUser cashier, IOperationService operationService, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context)
		{
			return false;
		}

		public void Pay(decimal sum, IOrder order, IPaymentItem paymentItem, Guid transactionId, IPointOfSale pointOfSale, IUser cashier, IOperationService operationService, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context)
		{
			try
			{
				PluginContext.Log.Info("Pay " + sum.ToString());

				if(string.IsNullOrEmpty(Properties.Settings.Default.token))
				{
					PaxPlugin.Connect(viewManager);
				}

				// A null uti means the request failed, so nothing was started on the terminal and
				// no cancel is sent.
				var uti = Pax.Transaction(null, sum, "SALE") ?? throw new PaymentActionFailedException("Error", false);

				WaitWindow wait_window = null;
				bool cancel = false, finished = false;
				// The window is opened from a pool task through the UI dispatcher, so polling
				// starts without waiting for it. The finished flag stops it from appearing if
				// polling has already ended, and closing it sets cancel, which ends the loop
				// below.
				Task.Run(() =>
				{
					Application.Current.Dispatcher.Invoke(() =>
					{
						if(finished) return;
						wait_window?.Close();
						wait_window = new WaitWindow("Please wait");
						wait_window.Closing += (object o, System.ComponentModel.CancelEventArgs e) =>
						{
							cancel = true;
						};
						wait_window.Show();
					});
				});

				TransctionState state = null;
				// The do-while polls at least once, even if the window was closed straight away.
				// It waits the configured interval before each query and stops as soon as
				// transApproved holds a value, true or false.
				do
				{
					System.Threading.Thread.Sleep(Properties.Settings.Default.interval);
					state = Pax.GetState(uti);
					if(state != null)
					{
						if(state.transApproved != null) break;
					}
				} while(!cancel);
				// After a cashier cancel the window is already closing, so it is only closed here
				// when polling ended on a decision.
				if(!cancel)
					Application.Current.Dispatcher.Invoke(() =>
					{
						finished = true;
						wait_window?.Close();
					});

				if(state != null)
					if(state.transApproved != null)
					{
						if(state.transApproved.Value)
						{
							PluginContext.Log.Info("Payment succesfull");
							// The terminal's state lacks the host ids, so they and the uti are
							// filled in before the record is stored and saved to disk.
							state.orderId = order.Id;
							state.transaction = transactionId;
							state.uti = uti;
							Storage.AddData(state);
							Storage.Save();
							return;
						}
					}

				// Only an undecided transaction is cancelled on the terminal; a decline already
				// has transApproved false and just raises its error text.
				if(state == null || state.transApproved == null)
					Pax.CancelTransaction();
				throw new PaymentActionFailedException(state?.errorText ?? "Error", false);
			}
			catch(PaymentActionFailedException ex)
			{
				PluginContext.Log.Error(ex.ToString());
				throw;
			}
			catch(Exception ex)
			{
				// Unexpected errors also cancel the terminal transaction and are then rewrapped,
				// so the host only sees PaymentActionFailedException.
				PluginContext.Log.Error(ex.ToString());
				Pax.CancelTransaction();
				throw new PaymentActionFailedException(ex.Message, false);
			}
			finally
			{
				PluginContext.Log.Info("Pay finish");
				// The one-second pause runs on every exit, success or failure, before control goes
				// back to the host.
				System.Threading.Thread.Sleep(1000);
			}
		}

		public void PaySilently(decimal sum, IOrder order, IPaymentItem paymentItem, Guid transactionId, IPointOfSale pointOfSale, IUser cashier, IReceiptPrinter printer, IPaymentDataContext context)
		{
			//Этот метод не будет вызван т.к. CanPaySilently отдает false.
		}

		public void ReturnPayment(decimal sum, Guid? orderId, Guid paymentTypeId, Guid transactionId, IPointOfSale pointOfSale, IUser cashier, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context)
		{
			// A stored record is found only when an order id is given and Pay saved a matching
			// order and transaction. Otherwise uti is null and the refund is sent without one.
			Refund(orderId == null ? null : Storage.GetData(orderId.Value, transactionId)?.uti, viewManager, sum);
		}

		public void ReturnPaymentWithoutOrder(decimal sum, Guid? orderId, Guid paymentTypeId, IPointOfSale pointOfSale, IUser cashier, IReceiptPrinter printer, IViewManager viewManager)
		{
			Refund(null, viewManager, sum);
		}

		/// <summary>
		/// Mirrors Pay, but the wait window is opened synchronously before polling, the poll
		/// interval is fixed at one second and nothing is stored on approval.
		/// </summary>
		public void Refund(string uti, IViewManager viewManager, decimal sum)
		{
			try
			{
				if(string.IsNullOrEmpty(Properties.Settings.Default.token))
				{
					PaxPlugin.Connect(viewManager);
				}

				var uti_new = Pax.Transaction(uti, sum, "REFUND");
				if(uti_new == null) throw new PaymentActionFailedException("Error", false);

				WaitWindow wait_window = null;
				bool cancel = false;
				Application.Current.Dispatcher.Invoke(() =>
				{
					wait_window?.Close();
					wait_window = new WaitWindow("Please wait");
					wait_window.Closing += (object o, System.ComponentModel.CancelEventArgs e) =>
					{
						cancel = true;
					};
					wait_window.Show();
				});

				TransctionState state = null;
				do
				{
					System.Threading.Thread.Sleep(1000);
					state = Pax.GetState(uti_new);
					if(state != null && state.transApproved != null) break;
				} while(!cancel);
				if(!cancel) Application.Current.Dispatcher.Invoke(() => { wait_window?.Close(); });

				if(state != null && state.transApproved == true)
				{
					PluginContext.Log.Info("Refund succesfull");
					return;
				}
				if(state == null || state.transApproved == null)
					Pax.CancelTransaction();
				throw new PaymentActionFailedException(state?.errorText ?? "Error", false);
			}
			catch(PaymentActionFailedException ex)
			{
				PluginContext.Log.Error(ex.ToString());
				throw;
			}
			catch(Exception ex)
			{
				PluginContext.Log.Error(ex.ToString());
				Pax.CancelTransaction();
				throw new PaymentActionFailedException(ex.Message, false);
			}
			finally
			{
				System.Threading.Thread.Sleep(1000);
			}
		}

		public void ReturnPaymentSilently(decimal sum, Guid? orderId, Guid paymentTypeId, Guid transactionId, IPointOfSale pointOfSale, IUser cashier, IReceiptPrinter printer, IPaymentDataContext context)
		{
			//Этот метод не будет вызван т.к. CanPaySilently отдает false.
		}

		public void OnPaymentDeleting(IOrder order, IPaymentItem paymentItem, IUser cashier, IOperationService operationService, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context)
		{
		}
	}
}
