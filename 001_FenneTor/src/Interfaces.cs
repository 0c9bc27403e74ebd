// The Windows Runtime interfaces the agent's classes declare, each in its class's namespace; callers
// use the classes themselves.

namespace FenneTor
{
    /// <summary>
    /// Declares no members, so a class naming it has nothing to implement; it and the six
    /// interfaces after it are public.
    /// </summary>
    public interface IAppServiceListnerClass
    {
    }

    public interface IBackground30MinsTaskClass
    {
    }

    public interface IBackground60MinsTaskClass
    {
    }

    public interface IUpdateTileManagerClass
    {
    }

    public interface ITileUpdateClass
    {
    }

    public interface IConfigurationSettingsClass
    {
    }

    public interface ISettingManagerClass
    {
    }

    /// <summary>
    /// Internal, unlike the seven above, so only this assembly can refer to it.
    /// </summary>
    internal interface INetworkUsageManagerClass
    {
    }
}

namespace FenneTor.Util
{
    /// <summary>
    /// The one public interface outside the FenneTor namespace; every other one from here down is
    /// internal.
    /// </summary>
    public interface IOperationStatusClass
    {
    }

    internal interface IRandomNumberClass
    {
    }

    internal interface IStorageFolderUtilClass
    {
    }

    internal interface ICommonClass
    {
    }
}

namespace FenneTor.Etw
{
    internal interface IBugReportManagerClass
    {
    }

    internal interface IBugReportManagerStatic
    {
    }
}

namespace FenneTor.Dto
{
    internal interface IDeviceDetailsClass
    {
    }

    internal interface IBatteryDetailsClass
    {
    }
}

namespace FenneTor.Dto.Device
{
    internal interface IDeviceHealthClass
    {
    }

    internal interface IDeviceHealthDtoClass
    {
    }
}

// Named by using directives only.
namespace DB.Windows
{
}

namespace ETWComponentNP
{
}
