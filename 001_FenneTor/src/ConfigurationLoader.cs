/*
 * Reads a configuration file named Configure.xml from the pictures library and pulls two settings
 * out of it. A caller first calls IfXMLFileIsPresent to get the file, or null if it is not there,
 * and then passes a non-null file to GettingXMLStorageFile. That method returns a dictionary
 * holding whichever of the two settings the XML contains. Both methods run their work on the
 * thread pool and wrap the task as a WinRT async operation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Logger;
using System.Net.Http;
using Windows.Foundation;
using Windows.System.Power;
using Windows.Storage;
using Windows.Data.Xml.Dom;
using System.Net.NetworkInformation;
using Windows.Networking.Connectivity;
using Windows.Storage.Streams;
using Newtonsoft.Json;
using Windows.UI.Core;
using FenneTor.Util;

namespace FenneTor
{
    public sealed class ConfigurationLoader : IConfigurationSettingsClass
    {
        #region Variable

        AppSettingsManager _settingManager;

        #endregion

        /// <summary>
        /// Looks the file up by the exact name "Configure.xml". A missing file is logged and yields
        /// null rather than an exception, so callers must check for null before passing the result
        /// on.
        /// </summary>
        public IAsyncOperation<StorageFile> IfXMLFileIsPresent()
        {
            return Task.Run(async () =>
            {
                StorageFile _storageFile = null;
                try
                {
                    _storageFile = await Logger.DAKnownFolderUtil.DAKnownFolders.PicturesLibrary.GetFileAsync("Configure.xml");
                    Logs.WriteLine(PriorityEnum.High.GetHashCode(), "Configuration.xml file found.");
                }
                catch (System.IO.FileNotFoundException e)
                {
                    Logs.WriteLine(PriorityEnum.High.GetHashCode(), "Configuration.xml file not found.");
                    return null;
                }

                return _storageFile;
            }).AsAsyncOperation();
        }

        /// <summary>
        /// The file must not be null. Malformed XML makes XDocument.Parse throw, which faults the
        /// returned operation.
        /// </summary>
        public IAsyncOperation<IDictionary<string, string>> GettingXMLStorageFile(StorageFile _storageFile)
        {
            return Task.Run(async () =>
            {
                var ConfigSetting = new Dictionary<string, string>();
                var text = await FileIO.ReadTextAsync(_storageFile);
                //Load Xml from string
                XDocument doc = XDocument.Parse(text, LoadOptions.PreserveWhitespace);
                // The text is parsed once as an XDocument and re-serialized into a WinRT
                // XmlDocument so that GetElementsByTagName can search every depth of the tree by
                // element name.
                XmlDocument xmlreader = new XmlDocument();
                xmlreader.LoadXml(doc.ToString());

                //Fetch values based on XML element name
                var Upload_Over_Wifi = xmlreader.GetElementsByTagName("Upload_Over_Wifi");
                if (Upload_Over_Wifi.Count > 0)
                {
                    // Only the first matching element is used, and the break stops the loop.
                    // Without it, a second Upload_Over_Wifi element would make Dictionary.Add
                    // throw on the duplicate key.
                    foreach (var _nodes in Upload_Over_Wifi)
                    {
                        ConfigSetting.Add("Upload_Over_Wifi", _nodes.InnerText);
                        break;
                    }
                }

                var _xmlNodeDA_Sync = xmlreader.GetElementsByTagName("DA_Sync");
                if (_xmlNodeDA_Sync.Count > 0)
                {
                    foreach (var _nodes in _xmlNodeDA_Sync)
                    {
                        ConfigSetting.Add("DA_Sync", _nodes.InnerText);
                        break;
                    }
                }

                // A key is present only when its element exists, so a file with neither element
                // gives an empty dictionary.
                return (IDictionary<string, string>)ConfigSetting;
            }).AsAsyncOperation();
        }
    }
}
