// Stand-in for the .NET helpers that join tasks and Windows Runtime asynchronous operations, storage
// files and buffers.
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Storage;
using Windows.Storage.Streams;

namespace System
{
    public static class WindowsRuntimeSystemExtensions
    {
        public static IAsyncAction AsAsyncAction(this Task task) => new TaskAsyncInfo<object>(task);

        public static IAsyncOperation<TResult> AsAsyncOperation<TResult>(this Task<TResult> task) => new TaskAsyncInfo<TResult>(task);

        public static Task AsTask(this IAsyncAction action)
        {
            if (action is TaskAsyncInfo<object> info)
                return info.Task;
            var done = new TaskCompletionSource<object>();
            action.Completed = (a, status) => Complete(done, () => { a.GetResults(); return null; });
            return done.Task;
        }

        public static Task<TResult> AsTask<TResult>(this IAsyncOperation<TResult> operation)
        {
            if (operation is TaskAsyncInfo<TResult> info)
                return (Task<TResult>)info.Task;
            var done = new TaskCompletionSource<TResult>();
            operation.Completed = (o, status) => Complete(done, o.GetResults);
            return done.Task;
        }

        private static void Complete<T>(TaskCompletionSource<T> done, Func<T> results)
        {
            try { done.SetResult(results()); }
            catch (Exception e) { done.SetException(e); }
        }

        public static TaskAwaiter GetAwaiter(this IAsyncAction action) => action.AsTask().GetAwaiter();

        public static TaskAwaiter<TResult> GetAwaiter<TResult>(this IAsyncOperation<TResult> operation) => operation.AsTask().GetAwaiter();
    }
}

namespace System.Runtime.InteropServices.WindowsRuntime
{
    public static class AsyncInfo
    {
        /// <summary>
        /// The token passed here is never canceled. The platform's AsyncInfo.Run passes one that
        /// the operation's Cancel sets.
        /// </summary>
        public static IAsyncAction Run(Func<CancellationToken, Task> taskProvider) => taskProvider(CancellationToken.None).AsAsyncAction();

        public static IAsyncOperation<TResult> Run<TResult>(Func<CancellationToken, Task<TResult>> taskProvider) => taskProvider(CancellationToken.None).AsAsyncOperation();
    }

    public static class WindowsRuntimeBufferExtensions
    {
        /// <summary>
        /// Only this library's Buffer passes the cast, and any other IBuffer throws
        /// InvalidCastException. The platform's ToArray reads any buffer.
        /// </summary>
        public static byte[] ToArray(this IBuffer source) => (byte[])((global::Windows.Storage.Streams.Buffer)source).Bytes.Clone();
    }
}

namespace System.IO
{
    public static class WindowsRuntimeStorageExtensions
    {
        public static Task<Stream> OpenStreamForReadAsync(this IStorageFile file)
            => Task.FromResult<Stream>(File.OpenRead(file.Path));
    }
}
