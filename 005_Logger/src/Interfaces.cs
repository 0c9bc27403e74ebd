namespace Logger
{
    /// <summary>The Windows Runtime interface of the Logs class; callers use the class itself.</summary>
    public interface ILogsClass
    {
    }

    /// <summary>The Windows Runtime interfaces of LogFileConstant's instance and static members.</summary>
    public interface ILogFileConstantClass
    {
    }

    public interface ILogFileConstantStatic
    {
    }

    /// <summary>The Windows Runtime interfaces of Dispatcherx's instance and static members.</summary>
    internal interface IDispatcherxClass
    {
    }

    internal interface IDispatcherxStatic
    {
    }
}
