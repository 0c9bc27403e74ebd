/*
 * Looks up the file named by DABT_StringResources.CONFIG_FILE in the app package's install folder
 * and returns it as an IAsyncOperation for Windows Runtime callers.
 */
using Newtonsoft.Json;

using System;

using System.Runtime.InteropServices.WindowsRuntime;



using Communication;
using DB.Database_Operation_Layer;
using DB.DTO.Events;
using Logger;
using FenneTor.Device_Operation_Layer;
using FenneTor.Util;
using SharedWindowsRuntimeComponent;
using Windows.ApplicationModel;
using Windows.Foundation;
using Windows.Storage;
using Windows.Storage.Streams;
using FenneTor.Dto.EventStructure;
using ETWComponentRT;
using Windows.Storage.Search;

namespace FenneTor
{
    public sealed class ConfigurationSettings
    {

        public IAsyncOperation<StorageFile> IfXMLFileIsPresent()
        {
            return AsyncInfo.Run(async (token) =>
            {
                try
                {
                    StorageFolder installFolder = Package.Current.InstalledLocation;
                    StorageFile sampleFile = await installFolder.GetFileAsync(DABT_StringResources.CONFIG_FILE);
                    return sampleFile;
                }
                catch (Exception e)
                {
                    // A missing file or any other lookup error is logged by message only and
                    // becomes a null result, so callers must check for null rather than catch.
                    Logs.WriteLine(PriorityEnum.High.GetHashCode(), e.Message);
                }
                return null;
            });
        }

    }

}
