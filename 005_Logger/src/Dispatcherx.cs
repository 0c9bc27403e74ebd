/*
 * Current hands out a new, memberless Dispatcherx on every read.
 */
using Windows.UI.Core;
using Windows.ApplicationModel.Core;

namespace Logger
{
    public sealed class Dispatcherx
    {
        public static Dispatcherx Current => new Dispatcherx();
    }
}
