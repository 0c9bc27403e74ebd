/*
 * Requests a reading by writing a command line to the port, then waits one second for the
 * background reader to parse a reply into _weight. A nonzero value read while the port is open is
 * returned as the weight. Otherwise a warning is shown and _weight is returned as it stands, which
 * may be null, zero or an earlier reading. An exception outside the write yields a null weight.
 */
using System;
using System.Threading;
using Brarovo.Front.Api.Data.Device.Results;
using Brarovo.Front.Api.EagleScalePlugin.Extension;
using Brarovo.Front.Api.EagleScalePlugin.Resources;

namespace Brarovo.Front.Api.EagleScalePlugin.Service.EagleScales
{
    internal sealed partial class EagleScale
    {
        public ScaleWeightResult MeasureWeight()
        {
            PluginLog.StartMethod(_log);

            try
            {
                // If Start never created a port, _sp! throws here, and the outer catch returns a
                // null weight.
                PluginLog.DebugInfo(_log, $"Sp open {_sp!.IsOpen}, mode {_mode}");

                try
                {
                    PluginLog.DebugInfo(_log, "Sending: $");

                    _sp!.WriteLine("$");
                    // The reply is handled on the reader task, not here. This fixed wait is all
                    // that separates the request from reading _weight.
                    Thread.Sleep(1000);
                }
                catch (Exception ex)
                {
                    PluginLog.DebugError(_log, ex);
                }

                if (_sp?.IsOpen == true && _weight is not null)
                {
                    if (_weight != 0)
                    {
                        PluginLog.FinishMethod(_log, "Measure Weight: ", _weight);
                        return new ScaleWeightResult(_weight);
                    }
                }

                PluginLog.FinishMethod(_log, "No answer");
                PluginContext.Operations.AddWarningMessage(Language.ErrorText, "MAS");
                return new ScaleWeightResult(_weight);
            }
            catch (Exception ex)
            {
                PluginLog.DebugError(_log, ex);
                decimal? noWeight = null;
                return new ScaleWeightResult(noWeight);
            }
        }
    }
}
