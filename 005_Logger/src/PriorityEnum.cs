namespace Logger
{
    /// <summary>
    /// The priority a log entry is written with; callers pass its number (GetHashCode of the value).
    /// </summary>
    public enum PriorityEnum
    {
        P1 = 1,
        P2,
        P3,
        P4,
        ALWAYS,
        CRITICAL,
        Critical,
        Fatal,
        HIGH,
        High,
        HighPriority,
        important,
        ERROR,
        Error,
        Exception,
        exception,
        MEDIUM,
        Medium,
        MediumPriority,
        Info,
        Information,
        Log,
        Completed,
        string_data,
        NOTFORMAT,
        Low,
        LowPriority,
        DEBUG,
        Detailed,
        Verbose
    }
}
