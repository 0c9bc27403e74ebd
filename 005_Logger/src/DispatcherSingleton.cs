/*
 * Lazily wraps the CoreDispatcher of the first thread that has a CoreWindow in one shared
 * instance, so callers on any thread can reach that dispatcher and check whether they are on its
 * thread.
 */
namespace Logger
{
    using global::System;
    using global::Windows.Foundation.Metadata;
    using global::Windows.UI.Core;

    [MarshalingBehavior(MarshalingType.Agile)]
    [Static(typeof(IDispatcherxStatic), 16777216u)]
    [Threading(ThreadingModel.Both)]
    [Version(16777216u)]
    internal sealed class Dispatcherx : IDispatcherxClass
    {
        public static Dispatcherx Current
        {
            get
            {
                // The lock stops two threads from each building an instance; once set, _current is
                // never replaced.
                lock (_instanceSynch)
                {
                    if (_current == null)
                    {
                        var window = CoreWindow.GetForCurrentThread();
                        // On a thread without a CoreWindow nothing is cached and null is returned,
                        // so a later call from a UI thread can still create the instance.
                        if (window is not null)
                        {
                            var dispatcher = window.Dispatcher;
                            if (dispatcher is not null)
                            {
                                _current = new Dispatcherx(dispatcher);
                            }
                        }
                    }
                }

                return _current;
            }
        }

        public CoreDispatcher Dispatcher
        {
            get
            {
                return _dispatcher;
            }
        }

        public bool HasAccess
        {
            get
            {
                // True only when the calling thread is the dispatcher's thread.
                return Dispatcher.HasThreadAccess;
            }
        }

        private Dispatcherx(CoreDispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        private static Dispatcherx _current;

        private static object _instanceSynch = new object();

        private readonly CoreDispatcher _dispatcher;
    }
}
