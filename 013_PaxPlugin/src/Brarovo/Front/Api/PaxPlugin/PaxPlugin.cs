/*
 * Host plug-in entry point. Its constructor makes sure a WPF dispatcher exists, accepts
 * certificate errors from the configured terminal host, registers the PAX payment processor, and
 * adds two menu buttons and a session-closing handler. Each registration's handle goes on a stack
 * that Dispose empties in reverse order. Connect, used by the menu and by the processor when no
 * token is saved, collects the server and terminal id, pairs with the terminal and stores the
 * token. On session close an optional Z report is printed from the terminal's totals and the
 * stored payment records are cleared.
 */
using Brarovo.Front.Api.Attributes;
using Brarovo.Front.Api.Attributes.JetBrains;
using Brarovo.Front.Api.Data.Cheques;
using Brarovo.Front.Api.Data.Payments;
using Brarovo.Front.Api.Exceptions;
using Brarovo.Front.Api.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

namespace Brarovo.Front.Api.PaxPlugin
{
	[PluginLicenseModuleId(21042618)]
	public class PaxPlugin : IFrontPlugin
	{
		private readonly Stack<IDisposable> subscriptions;

		[NotNull]
		private static PaxPaymentProcessor paymentSystem;
		private static bool ownDispatcher; // set when the plug-in started its own Application, not the host's
		/// <summary>
		/// First active payment type registered under the processor's name, or null if none is
		/// active.
		/// </summary>
		public static IPaymentType PaymentType => PluginContext.Operations.GetActivePaymentTypes(paymentSystem.PaymentSystemName).FirstOrDefault();

		public void Dispose()
		{
			// The dispatcher is shut down before the handles are disposed; the call does nothing
			// when the host owns the Application.
			ShutdownUiDispatcher();

			while(subscriptions.Count > 0)
			{
				subscriptions.Pop().Dispose();
			}
		}

		public PaxPlugin()
		{
			// Runs first so that Application.Current exists before any payment code opens windows
			// through its dispatcher.
			InitializeUiDispatcher();
			System.Net.ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => errors == System.Net.Security.SslPolicyErrors.None
				|| string.Equals((sender as System.Net.HttpWebRequest)?.RequestUri.Authority, Properties.Settings.Default.server, StringComparison.OrdinalIgnoreCase);
			subscriptions = new Stack<IDisposable>();
			//регистрируем платежную систему при инициализации плагина
			paymentSystem = new PaxPaymentProcessor();
			PluginContext.Log.Info("PaymentSensePlugin Payment Type Initialization started.");

			try
			{
				subscriptions.Push(PluginContext.Operations.RegisterPaymentSystem(paymentSystem, true));

				subscriptions.Push(PluginContext.Operations.AddButtonToPluginsMenu("PAX: Connect device", ctx => {
					Connect(ctx.Item1);
				}));

				subscriptions.Push(PluginContext.Operations.AddButtonToPluginsMenu("PAX: Show info", ctx => {
					ctx.Item1.ShowOkPopup("Pax", $"Terminal ip: {Properties.Settings.Default.server}\r\nTerminal ID: {Properties.Settings.Default.terminal}\r\nToken: {Properties.Settings.Default.token}");
				}));

				// Storage is cleared and saved whether or not a report was requested or fetched.
				subscriptions.Push(PluginContext.Notifications.CafeSessionClosing.Subscribe(ctx => {
					PluginContext.Log.Info("CafeSessionClosing, print_z_report: " + Properties.Settings.Default.print_z_report);
					var doc = new XElement("center");
					if(Properties.Settings.Default.print_z_report)
					{
						var report = Pax.Report("ZReport");
						if(report == null)
							PluginContext.Operations.AddErrorMessage("Cannot get the Z report", "Pax");
						else
						{
							var s = Info.PadSpaces("", "Z REPORT") + "\r\n";
							var e = Info.PadSpaces("", "REPORT COMPLETE") + "\r\n";
							doc.Add(new XElement("left", s));
							doc.Add(new XElement("np"));
							doc.Add(new XElement("np"));
							doc.Add(new XElement("np"));
							// Amounts arrive in minor units and are divided by 100 for display, so
							// 12345 prints as 123.45, right-aligned at column 30.
							doc.Add(new XElement("left", Info.PadSpaces($"SALE:       x {report.saleCount}", $"{(decimal)report.saleAmount / 100:N2}") ?? ""));
							doc.Add(new XElement("left", Info.PadSpaces($"REFUND:     x {report.refundCount}", $"{(decimal)report.refundAmount / 100:N2}") ?? ""));
							doc.Add(new XElement("left", Info.PadSpaces($"COMPLETION: x {report.completionCount}", $"{(decimal)report.completionAmount / 100:N2}") ?? ""));
							// The net count adds all three counts, while the net amount subtracts
							// refunds: sales 10000, refunds 2500 and completions 0 give 75.00.
							doc.Add(new XElement("left", Info.PadSpaces($"NET TOTAL:  x {report.saleCount + report.refundCount + report.completionCount}", $"{(decimal)(report.saleAmount - report.refundAmount + report.completionAmount) / 100:N2}") ?? ""));
							doc.Add(new XElement("left", "\r\nInclusive Of\r\n"));
							doc.Add(new XElement("left", Info.PadSpaces($"CASHBACK:   x {report.cashbackCount}", $"{(decimal)report.cashbackAmount / 100:N2}") ?? ""));
							doc.Add(new XElement("left", Info.PadSpaces($"GRATUITY:   x {report.gratuityCount}", $"{(decimal)report.gratuityAmount / 100:N2}") ?? ""));
							doc.Add(new XElement("np"));
							doc.Add(new XElement("np"));
							doc.Add(new XElement("np"));
							doc.Add(new XElement("left", e));
							ctx.Item1.Print(new ReceiptSlip() { Doc = doc });
						}
					}
					Storage.RemoveAllData();
					Storage.Save();
				}));

			}
			catch(LicenseRestrictionException ex)
			{
				// A license or registration failure asks the host to shut the plug-in down.
				PluginContext.Log.Warn(ex.Message);
				PluginContext.Shutdown("PaymentSense: Unable to initialize plugin");
			}
			catch(PaymentSystemRegistrationException ex)
			{
				PluginContext.Log.WarnFormat(
				   "Payment system '{0}': '{1}' wasn't registered. Reason: {2}",
				   paymentSystem.PaymentSystemKey,
				   paymentSystem.PaymentSystemName,
				   ex.Message);
				PluginContext.Shutdown("PaymentSense: Unable to initialize plugin");
			}
		}

		public static void Connect(IViewManager vm)
		{
			// A null keyboard result keeps the current value. The new server is set before pairing
			// so that Pax.Pair builds its URL from it.
			Properties.Settings.Default.server = vm.ShowKeyboard("Enter terminal URL (127.0.0.1:8080)", Properties.Settings.Default.server, true) ?? Properties.Settings.Default.server;
			Properties.Settings.Default.terminal = vm.ShowKeyboard("Enter TID", Properties.Settings.Default.terminal, true) ?? Properties.Settings.Default.terminal;
			Properties.Settings.Default.Save();
			var pair = Pax.Pair(vm.ShowKeyboard("Enter pair code", "", true), Properties.Settings.Default.terminal);
			if(pair != null)
			{
				// Both the in-memory token and the saved setting are updated, so the current and
				// later sessions use it.
				Pax.token = pair.authToken;
				Properties.Settings.Default.token = pair.authToken;
				Properties.Settings.Default.Save();
				PluginContext.Operations.AddNotificationMessage("Terminal connected", "Pax");
			} else
			{
				PluginContext.Operations.AddErrorMessage("Cannot connect to the terminal", "Pax");
			}
		}

		private static void InitializeUiDispatcher()
		{
			if(Application.Current != null)
			{
				return;
			}

			// This runs only when the host has no Application. A new one runs on its own STA
			// thread with explicit shutdown, so closing windows never ends it. This method blocks
			// on the signal until Startup fires, after which Application.Current is usable.
			using(var uiThreadStartedSignal = new System.Threading.ManualResetEvent(false))
			{
				var uiThread = new System.Threading.Thread(
					() =>
					{
						var app = new Application
						{
							ShutdownMode = ShutdownMode.OnExplicitShutdown
						};
						ownDispatcher = true;

						StartupEventHandler onStartup = null;
						onStartup = (s, e) =>
						{
							uiThreadStartedSignal.Set();
							// The handler detaches itself, since Startup only needs to release the
							// waiting constructor once.
							app.Startup -= onStartup;
						};
						app.Startup += onStartup;

						app.Run();
					});
				uiThread.SetApartmentState(System.Threading.ApartmentState.STA);
				uiThread.Start();

				uiThreadStartedSignal.WaitOne();
			}
		}

		private static void ShutdownUiDispatcher()
		{
			if(ownDispatcher)
				Application.Current?.Dispatcher.BeginInvokeShutdown(System.Windows.Threading.DispatcherPriority.Normal);
		}
	}
}
