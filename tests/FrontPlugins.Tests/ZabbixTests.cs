using System.IO;
using System.Reflection;
using Xunit;

namespace FrontPlugins.Tests
{
    /// <summary>
    /// Windows services do not exist here: the agent's config is installed and found for real, and
    /// the start ends where the service is asked for.
    /// </summary>
    public class ZabbixTests
    {
        [Fact]
        public void WithoutAConfigTheAgentIsInstalledAndWithOneItsServiceIsStarted()
        {
            var installer = typeof(Brarovo.Front.Api.Zabbix.Zabbix).Assembly.GetType("Brarovo.Front.Api.Zabbix.InstallClass");
            string config = (string)installer.GetField("ConfigPath", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            if (File.Exists(config))
                File.Delete(config);
            try
            {
                var error = Assert.Throws<TargetInvocationException>(() => new HostSession(typeof(Brarovo.Front.Api.Zabbix.Zabbix), ""));
                Assert.Equal(new[] { "Server=127.0.0.1", "ServerActive=127.0.0.1", "LogFile=" + Path.Combine(Path.GetDirectoryName(config), "zabbix_agentd.log") }, File.ReadAllLines(config));
                Assert.IsType<System.ComponentModel.Win32Exception>(error.InnerException); // no agent installer here

                File.WriteAllText(config, "Server=10.0.0.1\n");
                Assert.Throws<TargetInvocationException>(() => new HostSession(typeof(Brarovo.Front.Api.Zabbix.Zabbix), ""));
                Assert.Equal("Server=10.0.0.1\n", File.ReadAllText(config)); // kept: only the service is asked for
            }
            finally
            {
                File.Delete(config);
            }
        }
    }
}
