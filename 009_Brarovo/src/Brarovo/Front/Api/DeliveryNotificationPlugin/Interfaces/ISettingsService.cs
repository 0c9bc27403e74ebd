/*
 * Exposes a filtering-mode flag and a list of API key strings.
 */
using System.Collections.Generic;

namespace Brarovo.Front.Api.DeliveryNotificationPlugin.Interfaces
{
  internal interface ISettingsService
  {
    bool UseFilteringMode { get; }

    IEnumerable<string> APIKey { get; }
  }
}
