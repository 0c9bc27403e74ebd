/*
 * Hands out random integers using one Random per thread, each seeded once from a shared Random, so
 * threads never share an unsynchronized instance.
 */
using System;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.System;
using DB.Windows;
using ETWComponentNP;
using Windows.Devices.Enumeration.Pnp;
using Windows.System.Power;
using System.Net.NetworkInformation;
using Windows.Networking.Sockets;
using Logger;
using Windows.Networking;
using Windows.Storage;

namespace FenneTor.Util
{
    internal sealed class ThreadSafeRandom : IRandomNumberClass
    {
        [ThreadStatic] private static Random _local;

        private static readonly Random _random = new Random();

        public int Next(int minValue, int maxValue)
        {
            Random local = _local;
            if (local == null)
            {
                int seed;
                // The shared Random is not thread-safe, so seeding draws happen under its lock;
                // after this, each thread uses only its own instance.
                lock (_random)
                {
                    seed = _random.Next();
                }
                local = new Random(seed);
                _local = local;
            }
            return local.Next(minValue, maxValue);
        }
    }
}
