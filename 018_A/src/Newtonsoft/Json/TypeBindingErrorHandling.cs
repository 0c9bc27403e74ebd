/*
 * Declares a flags enum where Off means no bits and On sets bit one.
 */
namespace Newtonsoft.Json
{
    using System;

    [Flags]
    public enum TypeBindingErrorHandling
    {
        Off = 0,
        On = 1
    }
}
