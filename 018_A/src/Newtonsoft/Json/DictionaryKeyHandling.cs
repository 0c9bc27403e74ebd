/*
 * Declares two dictionary key modes, Default as 0 and AsObjects as 1.
 */
namespace Newtonsoft.Json
{
    public enum DictionaryKeyHandling
    {
        Default = 0,
        AsObjects = 1
    }
}
