namespace SharedWindowsRuntimeComponent
{
    // The Windows Runtime interfaces the component's classes declare; callers use the classes.

    public interface IAppCPUUsageModelClass
    {
    }

    public interface IAppJsonForCPUUsageModelClass
    {
    }

    public interface IAppNetworkUsageModelClass
    {
    }

    public interface IDeviceNetworkUsageModelClass
    {
    }

    public interface ISharedDataModelClass
    {
    }

    public interface IAppUsageClass
    {
    }

    public interface IAppNetworkUsageManagerClass
    {
    }

    public interface IAppRAMUsageManagerClass
    {
    }
}
