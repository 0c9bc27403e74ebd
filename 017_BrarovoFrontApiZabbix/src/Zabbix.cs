using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Brarovo.Front.Api.Attributes;

namespace Brarovo.Front.Api.Zabbix
{
    class LineFinder
    {
        /// <summary>
        ///  Фраза для пошуку.
        /// </summary>
        public string Find { get; set; }
        /// <summary>
        /// Список знайдених рядків.
        /// </summary>
        /// <param name="path"> Шлях до файлу</param>
        /// <returns></returns>
        public List<string> FindList(string path)
        {
            // Find must be set before calling, since Contains throws on null. The match is
            // case-sensitive.
            return FileFind(path).Where(s => s.Contains(Find)).ToList();
        }
        /// <summary>
        /// Побудова списку з файлу.
        /// </summary>
        /// <param name="path">Шлях до файлу.</param>
        /// <returns></returns>
        private static List<string> FileFind(string path)
        {
            List<string> rows = new List<string>();
            // The file must already exist because of FileMode.Open. It is decoded with the system
            // ANSI code page, not UTF-8.
            using (StreamReader stream = new StreamReader(File.Open(path, FileMode.Open), Encoding.Default))
            {
                while (!stream.EndOfStream)
                {
                    rows.Add(stream.ReadLine());
                }
            }

            return rows;
        }

    }

    class configClass
    {
        public configClass()
        {
        }
        public class config
        {

            public string Server
            {
                get;
                set;
            }
            public string ServerActive
            {
                get;
                set;
            }
        }
    }
    /// <summary>
    /// ИП для інсталяції програми Zabbix
    /// </summary>
    [PluginLicenseModuleId(31026201)]
    public sealed class Zabbix : IFrontPlugin
        {
            public Zabbix()
            {
                PluginContext.Log.Info("Initializing Zabbix Plugin");
                // An existing agent config file is taken to mean the agent is already installed,
                // so only the service is started. Otherwise a full install runs.
                if (File.Exists(InstallClass.ConfigPath))
                {
                    PluginContext.Log.Info("Используем старый конфиг.");
                    using (var zabbix = new System.ServiceProcess.ServiceController("Zabbix Agent"))
                    {
                        // ServiceController.Start throws InvalidOperationException on a service
                        // that is already running, so it is called only when the status differs.
                        if (zabbix.Status != System.ServiceProcess.ServiceControllerStatus.Running)
                        {
                            zabbix.Start();
                        }
                        // The plugin constructor waits up to 30 seconds for the service to report
                        // Running, then fails with a TimeoutException. This also covers a service
                        // that was already StartPending when checked.
                        zabbix.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                    }
                }
                else
                {
                    PluginContext.Log.Info("Идет установка агента Zabbix");
                    InstallClass installClass = new InstallClass();
                    installClass.Install();
                }
                
            }

        /// <summary>
        /// Leaves the agent service running when the plugin stops.
        /// </summary>
        public void Dispose()
            {
                PluginContext.Log.Info("Zabbix Plugin stopped");
            } 
        }
}
