/*
 * Registers plugin components as IHostedService singletons, then starts each in registration order
 * and stops them in reverse order.
 */
using System;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Brarovo.Front.Api.DeliveryNotificationPlugin.Interfaces;

namespace Brarovo.Front.Api.DeliveryNotificationPlugin.Extension
{
  internal static class AppHostExtension
  {
    public static IServiceCollection AddHostedService<THostedService>(this IServiceCollection services)
      where THostedService : class, IHostedService
    {
      if (services == null)
      {
        throw new ArgumentNullException();
      }

      // TryAddEnumerable skips a second registration of the same implementation type, so calling
      // this twice for one type still yields one started instance.
      services.TryAddEnumerable(ServiceDescriptor.Singleton<IHostedService, THostedService>());

      return services;
    }

    public static void StartHost(this IServiceProvider services)
    {
      foreach (var service in services.GetServices<IHostedService>())
      {
        service.Start();
      }
    }

    public static void StopHost(this IServiceProvider services)
    {
      var serviceList = services.GetServices<IHostedService>();

      // Reverse order means the last service started is the first one stopped.
      foreach (var service in serviceList.Reverse())
      {
        service.Stop();
      }
    }
  }
}
