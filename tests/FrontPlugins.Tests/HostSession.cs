using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Brarovo.Front.Api;
using Brarovo.Front.Api.StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FrontPlugins.Tests
{
    /// <summary>
    /// One run of the example host: the plug-in is created as the host creates it, then the script's
    /// lines are read as host actions (and as keyboard answers), as FrontHost reads standard input.
    /// </summary>
    public sealed class HostSession : IDisposable
    {
        private readonly StringWriter output = new StringWriter();
        private readonly StringWriter log = new StringWriter();

        /// <param name="before">host actions done before the plug-in starts</param>
        public HostSession(Type pluginType, string script, string[] settings = null, string before = "")
        {
            var values = new Dictionary<string, string> { ["DepartmentCode"] = "123", ["CashRegisterNumber"] = "3", ["Culture"] = "en-US" };
            foreach (var pair in (settings ?? new string[0]).Select(s => s.Split('=')))
                values[pair[0]] = pair[1];
            Host = new InMemoryHost(FrontHost.Program.ReadSettings(values), output, log, new StringReader(script));
            FrontHost.Program.Run(Host, new StringReader(before));
            Plugin = FrontHost.Program.CreatePlugin(pluginType.Assembly);
            FrontHost.Program.Run(Host, Host.Input);
        }

        public InMemoryHost Host { get; }
        public IFrontPlugin Plugin { get; }
        public string Output => output.ToString();
        public string Log => log.ToString();
        public int Count(string shown) => Host.Shown.Count(s => s.Contains(shown));

        public void Dispose() => Plugin.Dispose();
    }
}
