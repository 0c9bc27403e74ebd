using System.Collections.Generic;
using Xunit;

namespace FrontPlugins.Tests
{
    /// <summary>
    /// The scale plug-in runs in the example host, as its own process, against the stand-in scale
    /// device: Mono's SerialPort opens the device's pseudo-terminal only with the device's shim preloaded.
    /// </summary>
    public class EagleScaleTests
    {
        private static string RunWithDevice(string weight, string script, string secondWeight = "2.500")
        {
            using (var device = new StandInProcess("python3", "stubs/ScaleDevice/scale_device.py " + weight))
            using (var second = new StandInProcess("python3", "stubs/ScaleDevice/scale_device.py " + secondWeight))
            {
                string port = device.Process.StandardOutput.ReadLine().Substring("port: ".Length);
                string preload = device.Process.StandardOutput.ReadLine().Substring("LD_PRELOAD=".Length);
                string secondPort = second.Process.StandardOutput.ReadLine().Substring("port: ".Length);
                return StandInProcess.Run("mono",
                    "examples/FrontHost/bin/Debug/net48/FrontHost.exe 010_BrarovoFrontApiEagleScalePlugin/bin/Debug/net48/Brarovo.Front.Api.EagleScalePlugin.dll",
                    script.Replace("PORT2", secondPort).Replace("PORT", port), new Dictionary<string, string> { ["LD_PRELOAD"] = preload });
            }
        }

        [Fact]
        public void ScaleIsRegisteredCreatedStartedAndWeighs()
        {
            string output = RunWithDevice("1.250", "scale-create ComPortSetting=PORT\nscale-start\nscale-weigh\nscale-setup ModeSetting=TR2\nscale-stop\nscale-weigh\n");
            Assert.Contains("scale created: Eagle DM 253 7.5", output);
            Assert.Contains("scale Eagle DM 253 7.5: Running (Running); ", output);
            Assert.Contains("weight: 1.250\n", output);
            Assert.Contains("Stopped (Stopped); ComPortSetting=/dev/pts/", output);
            Assert.Contains("ModeSetting=TR2", output);
            // the port is closed now: a warning, and the weight last read
            Assert.Contains("[warning] MAS: The scale gave no weight\nweight: 1.250\n", output);
        }

        [Fact]
        public void ZeroWeightWarns()
        {
            string output = RunWithDevice("0.000", "scale-create ComPortSetting=PORT\nscale-start\nscale-weigh\n");
            Assert.Contains("[warning] MAS: The scale gave no weight\nweight: 0.000\n", output);
        }

        [Fact]
        public void TwoScalesEachReadTheirOwnPort()
        {
            // the second scale is weighed, stopped and removed; the first is weighed on its own port
            string output = RunWithDevice("1.250", "scale-create ComPortSetting=PORT\nscale-start\nscale-create ComPortSetting=PORT2\nscale-start\nscale-weigh\nscale-stop\nscale-remove\nscale-weigh\n");
            Assert.Contains("weight: 2.500\n", output);
            Assert.EndsWith(", ModeSetting=TR\nweight: 1.250\nplugin disposed\n", output);
        }
    }
}
