namespace FenneTor.Enum
{
    /// <summary>What a live tile entry shows; the database keeps the entries by these numbers.</summary>
    public enum LiveTileEnum
    {
        STORAGE,
        BUG,
        BUILDRATING,
        APPCRASH,
        DEVICECRASH,
        BATTERYLIFE
    }
}
