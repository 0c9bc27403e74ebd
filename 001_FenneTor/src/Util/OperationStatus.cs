/*
 * Carries a numeric status code and a message for an operation result. The constructor just stores
 * both, and the static OK (1) and FAILED (2) properties supply the codes that callers pass in and
 * compare against.
 */
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.System;
using DB.Windows;
using ETWComponentNP;
using Windows.Devices.Enumeration.Pnp;
using Windows.System.Power;
using System.Net.NetworkInformation;
using Windows.Networking.Sockets;
using Logger;
using Windows.Networking;
using Windows.Storage;

namespace FenneTor.Util
{
    public sealed partial class OperationStatus : IOperationStatusClass
    {
        public OperationStatus(int statusCode, string message)
        {
            this.message = message;
            this.statusCode = statusCode;
        }

        public static int OK
        {
            get { return 1; }
        }

        public static int FAILED
        {
            get { return 2; }
        }
    }
}
