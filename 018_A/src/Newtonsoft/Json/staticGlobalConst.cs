/*
 * Holds two public, writable static timeout settings that any code can change at runtime.
 */
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Newtonsoft.Json;
using System.Net.NetworkInformation;

namespace Newtonsoft.Json
{
    public static class staticGlobalConst{
        /// <summary>
        /// Value is in milliseconds, since 6000 equals six seconds.
        /// </summary>
        public static int timeoutInterval = 6000; // 6 sec
        public static int kbpsSpeedForTimeout = 5; // 5 kbps
    }





}
