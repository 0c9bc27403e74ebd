/*
 * Declares two primitive array modes, Default as 0 and AsBytes as 1.
 */
namespace Newtonsoft.Json
{
    public enum PrimitiveArrayHandling
    {
        Default = 0,
        AsBytes = 1
    }
}
