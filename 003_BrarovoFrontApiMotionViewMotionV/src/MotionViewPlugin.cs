/*
 * Subscribes to order changes and forwards each changed order to connected socket clients in
 * server mode, or to a remote socket in client mode. In server mode the constructor also starts
 * the listening loop on a separate task. A shared mutex and the disposed flag keep sends from
 * running during or after Dispose.
 */
using System;
using System.Threading.Tasks;
using Brarovo.Front.Api;
using Brarovo.Front.Api.Data.Common;
using Brarovo.Front.Api.Data.Orders;
using Brarovo.Front.Api.MotionView.MotionView.Configuration;
using Brarovo.Front.Api.MotionView.MotionView.Services;

namespace Brarovo.Front.Api.MotionView.MotionView
{
	public class MotionViewPlugin : IFrontPlugin, IDisposable
	{
		#region Properties

		private readonly object mutex = new object();

		private readonly OrdersExchangeClientService ordersExchangeClientService = new OrdersExchangeClientService();
		private readonly OrdersExchangeServerService ordersExchangeServerService = new OrdersExchangeServerService();

		private readonly IDisposable ordersChanged;
		private bool disposed;

		#endregion

		#region Constructor

		public MotionViewPlugin()
		{
			PluginContext.Log.Info("MotionView plugin initing");

			ordersChanged = PluginContext.Notifications.OrderChanged.Subscribe(OnOrderChanged);
            if (MotionViewPluginConfiguration.Instance.PluginMode == MotionViewPluginMode.Server)
            {
                Task.Factory.StartNew(ordersExchangeServerService.StartListening);
            }
        }

        private void OnOrderChanged(EntityChangedEventArgs<IOrder> order)
        {
            try
            {
                // The unlocked check skips the lock once disposed; the second check inside the
                // lock catches a Dispose that finished while this call waited for it.
                if (disposed)
                    return;
                lock (mutex)
                {
                    if (disposed)
                        return;
                    if (MotionViewPluginConfiguration.Instance.PluginMode == MotionViewPluginMode.Server)
                    {
                        ordersExchangeServerService.SendUpdate(order.Entity);
                    }
                    else
                    {
                        ordersExchangeClientService.SendUpdate(order.Entity);
                    }
                }
            }
            catch (Exception e)
            {
                // Send failures are only logged, so a failing network call does not propagate to
                // the notification source.
                PluginContext.Log.Error(e.ToString());
            }
        }

        public void Dispose()
		{
			if (disposed)
				return;

			lock (mutex)
			{
				if (disposed)
					return;

				ordersChanged.Dispose();
				// In client mode no listening socket was created, so Stop does nothing.
				ordersExchangeServerService.Stop();

				disposed = true;
			}
		}
		#endregion
	}
}
