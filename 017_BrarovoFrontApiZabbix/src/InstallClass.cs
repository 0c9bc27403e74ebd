using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;

namespace Brarovo.Front.Api.Zabbix
{
    /// <summary>
    /// Installs the Zabbix agent: its config, written from the template shipped beside the plug-in
    /// (the Server and ServerActive lines found with LineFinder), in the host's program data folder, and
    /// the "Zabbix Agent" service, registered by the agent itself and started.
    /// </summary>
    class InstallClass
    {
        internal const string ServiceName = "Zabbix Agent";

        /// <summary>The agent's folder under the host's program data (C:\ProgramData\Brarovo\Zabbix on Windows).</summary>
        internal static readonly string AgentFolder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Brarovo", "Zabbix");

        /// <summary>The agent config; the plug-in takes the agent for installed when it exists.</summary>
        internal static readonly string ConfigPath = Path.Combine(AgentFolder, "zabbix_agentd.conf");

        private static readonly string PluginFolder = Path.GetDirectoryName(typeof(InstallClass).Assembly.Location);

        public void Install()
        {
            string template = Path.Combine(PluginFolder, "zabbix_agentd.conf");
            var config = new configClass.config
            {
                Server = Value(template, "Server="),
                ServerActive = Value(template, "ServerActive="),
            };
            Directory.CreateDirectory(AgentFolder);
            File.WriteAllLines(ConfigPath, new[]
            {
                "Server=" + config.Server,
                "ServerActive=" + config.ServerActive,
                "LogFile=" + Path.Combine(AgentFolder, "zabbix_agentd.log"),
            });
            PluginContext.Log.Info($"Zabbix agent config written to {ConfigPath}: Server={config.Server}, ServerActive={config.ServerActive}");

            // The agent registers its own Windows service for the config it is given.
            using (var agent = Process.Start(Path.Combine(PluginFolder, "zabbix_agentd.exe"), $"--config \"{ConfigPath}\" --install"))
                agent.WaitForExit();
            using (var service = new ServiceController(ServiceName))
            {
                service.Start();
                service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
            }
            PluginContext.Log.Info("Zabbix agent installed and started");
        }

        /// <summary>The value of the template's first "key=value" line for the key.</summary>
        private static string Value(string path, string key)
            => new LineFinder { Find = key }.FindList(path).First(line => line.StartsWith(key)).Substring(key.Length).Trim();
    }
}
