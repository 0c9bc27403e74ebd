/*
 * Holds one scale's state: its serial port, the last parsed weight, the run state and the mode,
 * alongside the shared settings and log taken from the service provider. A background loop started
 * by InitModem reads whatever the port holds every 100 ms and appends it to a buffer. Once the
 * buffer contains a decimal number followed by another character, the loop stores the number in
 * _weight and clears the buffer. MeasureWeight and GetDeviceInfo read the fields that this loop
 * and Start write.
 */
using System;
using System.Globalization;
using System.IO.Ports;
using System.Threading;
using System.Text.RegularExpressions;
using Microsoft.Extensions.DependencyInjection;
using Brarovo.Front.Api.Data.Device;
using Brarovo.Front.Api.Data.Device.Results;
using Brarovo.Front.Api.Data.Device.Settings;
using Brarovo.Front.Api.Devices;
using Brarovo.Front.Api.EagleScalePlugin.Extension;
using Brarovo.Front.Api.EagleScalePlugin.Interfaces;
using Brarovo.Front.Api.EagleScalePlugin.Resources;
using Brarovo.Front.Api.EagleScalePlugin.Service.Project;

namespace Brarovo.Front.Api.EagleScalePlugin.Service.EagleScales
{
    internal sealed partial class EagleScale : IScale
    {
        private readonly IPluginContextWrapper _pluginContext;
        private const string DeviceFriendlyName = GlobalConst.ScaleName;

        /// <summary>
        /// This source is replaced on each successful InitModem and cancelled by Stop. Its token
        /// ends the current reader loop.
        /// </summary>
        private CancellationTokenSource _source = new CancellationTokenSource();
        /// <summary>
        /// This scale's own port; another scale opens its own.
        /// </summary>
        private SerialPort? _sp = null;
        private readonly ILog _log;

        /// <summary>
        /// Written only by ParseWeight on the reader task. It is null until the first number is
        /// parsed and keeps its value between measurements.
        /// </summary>
        private decimal? _weight;
        private string _mode;
        private State _state = State.Stopped;

        /// <summary>
        /// Resolved as a singleton, so every scale built from the same provider shares this one
        /// settings object.
        /// </summary>
        private IScaleSettings _scaleSettings;

        public string DeviceName => DeviceFriendlyName;
        public Guid DeviceId { get;}

        public EagleScale(Guid deviceId, DeviceSettings settings, IServiceProvider serviceProvider)
        {
            _pluginContext = serviceProvider.GetRequiredService<IPluginContextWrapper>();
            _scaleSettings = serviceProvider.GetRequiredService<IScaleSettings>();
            _log = _pluginContext.Log;
            DeviceId = deviceId;
            // Reads the shared settings, which ScaleFactory.Create updates just before building
            // the scale. If the settings list has no entry named ModeSetting, this line throws.
            _mode = _scaleSettings.ModeSetting.Value;

            // With Autorun set, the constructor itself opens the port and starts the reader.
            if (settings.Autorun)
            {
                Start();
            }
        }

        private void getMessage(CancellationToken token)
        {
            PluginLog.StartMethod(_log);
            string message = "";
            while (true)
            {
                // This check sits outside the try, so the catch below does not swallow
                // cancellation. The exception ends the loop and leaves the task cancelled.
                token.ThrowIfCancellationRequested();

                try
                {
                    var data = _sp!.ReadExisting();
                    if (data == null || data == "")
                    {
                        // The continue still passes through finally, so an empty read waits 100 ms
                        // instead of spinning.
                        continue;
                    }
                    message += data;
                    // The buffer grows until a number is complete. After a match it is emptied,
                    // and any text before the match goes with it.
                    if (ParseWeight(message))
                    {
                        message = "";
                    }
                }
                catch (Exception ex)
                {
                    // Read errors, such as reading a closed port, are logged, and the loop keeps
                    // polling until it is cancelled.
                    PluginLog.DebugError(_log, ex);
                }
                finally
                {
                    Thread.Sleep(100);
                }
            }
        }
        private bool ParseWeight(string data)
        {
            // Requires digits, a dot, then digits, and something after them, so a number cut off
            // by the end of a chunk waits for the rest. For example, "ST 1.250kg" yields 1.250,
            // "ST 1.25" nothing yet, while "5kg" never matches.
            Regex regex = new Regex(@"(?s)([0-9]+\.[0-9]+)(?=[^0-9])");
            if (regex.Match(data).Success)
            {
                // The dot is swapped for the current culture's decimal separator before parsing.
                // With "," as the separator, "1.250" becomes "1,250" and parses as 1.250. A zero
                // is stored and still clears the buffer, but it is not logged.
                _weight = decimal.Parse(regex.Match(data).Groups[1].Value.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                if (_weight != 0)
                    PluginLog.FinishMethod(_log, "Weight is ", _weight);
                return true;
            }
            return false;
        }
    }
}
