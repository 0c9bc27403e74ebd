/*
 * An exception that carries a numeric error code beside its own message text. The two-argument
 * constructor logs both at error priority and stores them, and Message returns the stored text.
 */
using Common;
using FenneTor;
using System;
using Logger;

namespace FenneTor.Util
{
    class DAException:Exception
    {

        public const int NO_NETWORK = 1;

        public const string Network_Error = "Network Unavailable";
        public const string Server_Error = "Server Internal Error";
        public const string Unexception_Error = "Unexception Error";

        public int errorCode { get; set; }

        public string message { get; set; }

        public DAException(int errorCode, string message)
        {
            // Logging happens in the constructor, so an instance built this way is logged even if
            // it is never thrown.
            Logs.WriteLine(PriorityEnum.Error.GetHashCode(), "Error Code : " + errorCode + " " + message);
            this.errorCode = errorCode;
            this.message = message;
        }
        public DAException(int errorCode)
        {
        }
        /// <summary>
        /// Returns the message property instead of the base text, so Message gives the string
        /// stored by the constructor.
        /// </summary>
        public override string Message
        {
            get                 
            {                   { return message; }
            }
        }
    }
}
