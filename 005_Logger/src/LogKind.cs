/*
 * Kinds of log entry; Logs passes the int value as the priority.
 */
namespace Logger
{
    internal enum LogKind
    {
        Exception = 1,
        Normal = 2,
        EntryPoint = 3,
        ExitPoint = 4
    }
}
