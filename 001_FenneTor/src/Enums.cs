/*
 * Enumerations for connection kind, crash dump kind and build quality. The public ConnectionType
 * and CrashEventData repeat ConnectionKind's and CrashDumpKind's names and values.
 */
namespace FenneTor
{
    enum ConnectionKind
    {
        NetworkUnavailable = 0,
        Sim = 1,
        Wifi = 2,
    }

    enum CrashDumpKind
    {
        SYSTEM = 0,
        APPLICATION = 1,
        KERNEL = 2,
        FULL_DUMP = 3,
    }

    enum BuildQuality
    {
        Low = 0,
        High = 1,
        Production = 2,
    }

    public enum ConnectionType
    {
        NetworkUnavailable = 0,
        Sim = 1,
        Wifi = 2,
    }

    public enum CrashEventData
    {
        SYSTEM = 0,
        APPLICATION = 1,
        KERNEL = 2,
        FULL_DUMP = 3,
    }
}
