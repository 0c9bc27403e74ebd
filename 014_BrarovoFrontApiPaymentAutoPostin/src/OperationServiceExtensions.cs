/*
 * Authenticates the host operation service with the plugin user's fixed pin and returns the
 * session credentials. A failed authentication logs a warning and rethrows, so callers still
 * receive the original AuthenticationException.
 */
using System;

namespace Brarovo.Front.Api.PaymentAutoPostingPlugin
{
    using Brarovo.Front.Api.Exceptions;
    using Brarovo.Front.Api.Data.Security;

    internal static class OperationServiceExtensions
    {
        private const string Pin = "<PLUGIN_USER_PIN>";

        /// <summary>
        /// Создает учетные данные сессии по пин-коду пользователя плагина.
        /// </summary>
        public static ICredentials GetCredentials(this IOperationService operationService)
        {
            if (operationService == null) { throw new ArgumentNullException(nameof(operationService));}
            try
            {
                return operationService.AuthenticateByPin(Pin);
            }
            catch (AuthenticationException)
            {
                PluginContext.Log.Warn("Cannot authenticate. Check pin for plugin user.");
                // The bare throw keeps the original stack trace, and the warning only adds a hint
                // about the pin.
                throw;
            }
        }
    }
}
