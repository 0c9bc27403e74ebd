/*
 * Opens the configured serial port and launches the background reader that turns incoming data
 * into weights. Start reopens the port only when the scale is not running or its port is missing
 * or closed. It then records Running or Stopped from InitModem's result. InitModem builds a fresh
 * SerialPort on each call. On a successful open it cancels the previous reader's token and starts
 * a new reader with a new token, so the earlier reader stops at its next cancellation check.
 */
using System;
using System.IO.Ports;
using System.Threading;
using System.Threading.Tasks;
using Brarovo.Front.Api.Data.Device;
using Brarovo.Front.Api.EagleScalePlugin.Extension;

namespace Brarovo.Front.Api.EagleScalePlugin.Service.EagleScales
{
    internal sealed partial class EagleScale
    {
        public void Start()
        {
            PluginLog.StartMethod(_log, $"Eagle: '{DeviceName} ({DeviceId})' was started");

            // A running scale with an open port is left alone, so a repeated Start, such as one
            // after an autorun constructor, does not reopen it.
            if (_state != State.Running || _sp is null || !_sp.IsOpen)
            {
                var comPort = _scaleSettings.ComPortSetting.Value;
                _state = InitModem(comPort) ? State.Running : State.Stopped;
            }
            else
            {
                _state = State.Running;
            }

            PluginLog.FinishMethod(_log);
        }

        /// <summary>
        /// Every success creates a new port and a new reader, cancelling the previous reader.
        /// </summary>
        public bool InitModem(string port)
        {
            PluginLog.StartMethod(_log, "port is", port);

            try
            {
                // BaudRate is not set, so the SerialPort default applies. A missing or busy port
                // makes Open throw, and the catch turns that into false.
                _sp = new SerialPort
                {
                    DataBits = 8,
                    Parity = Parity.None,
                    WriteTimeout = 2000,
                    StopBits = StopBits.One,
                    PortName = port,
                };
                _sp.Open();
                if (_sp.IsOpen)
                {
                    PluginLog.FinishMethod(_log, "Init success");
                    // Cancel comes before the new source replaces _source. After the swap, the old
                    // token can no longer be reached.
                    _source.Cancel();
                    _source = new CancellationTokenSource();
                    var token = _source.Token;
                    Task.Run(() => getMessage(token), token);

                    return true;
                }

                PluginLog.DebugError(_log, "Init error");
                return false;
            }
            catch (Exception ex)
            {
                PluginLog.DebugError(_log, "Modem initialization error. Error text:", ex);
                return false;
            }
        }
    }
}
