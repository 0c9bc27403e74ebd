// Stand-in for Windows.Foundation: asynchronous operations carried by .NET tasks (Completed fires also
// when it is set after the operation ended), the value set and property set collections, and the
// metadata attributes Windows Runtime components carry.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Windows.Foundation
{
    public enum AsyncStatus { Started, Completed, Canceled, Error }

    public delegate void AsyncActionCompletedHandler(IAsyncAction asyncInfo, AsyncStatus asyncStatus);

    public delegate void AsyncOperationCompletedHandler<TResult>(IAsyncOperation<TResult> asyncInfo, AsyncStatus asyncStatus);

    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);

    public interface IAsyncInfo
    {
        /// <summary>
        /// Only Status is declared here. The platform's IAsyncInfo also has Id, ErrorCode, Cancel
        /// and Close.
        /// </summary>
        AsyncStatus Status { get; }
    }

    public interface IAsyncAction : IAsyncInfo
    {
        AsyncActionCompletedHandler Completed { get; set; }
        void GetResults();
    }

    public interface IAsyncOperation<TResult> : IAsyncInfo
    {
        AsyncOperationCompletedHandler<TResult> Completed { get; set; }
        TResult GetResults();
    }

    /// <summary>An asynchronous action or operation over a task.</summary>
    internal class TaskAsyncInfo<TResult> : IAsyncAction, IAsyncOperation<TResult>
    {
        private AsyncActionCompletedHandler actionCompleted;
        private AsyncOperationCompletedHandler<TResult> operationCompleted;

        public TaskAsyncInfo(Task task) { Task = task; }

        public Task Task { get; }

        public AsyncStatus Status => Task.IsCanceled ? AsyncStatus.Canceled : Task.IsFaulted ? AsyncStatus.Error : Task.IsCompleted ? AsyncStatus.Completed : AsyncStatus.Started;

        AsyncActionCompletedHandler IAsyncAction.Completed
        {
            get => actionCompleted;
            // Here Completed can be set again, and each handler that is set runs. The Windows
            // Runtime lets it be set only once and throws on a second assignment.
            set { actionCompleted = value; WhenDone(() => value(this, Status)); }
        }

        AsyncOperationCompletedHandler<TResult> IAsyncOperation<TResult>.Completed
        {
            get => operationCompleted;
            set { operationCompleted = value; WhenDone(() => value(this, Status)); }
        }

        /// <summary>Runs at once when the task has ended, else when it ends.</summary>
        private void WhenDone(Action action) => Task.ContinueWith(_ => action(), TaskContinuationOptions.ExecuteSynchronously);

        /// <summary>
        /// GetResults here waits for the task to end. The Windows Runtime throws when GetResults is
        /// called before the operation has finished.
        /// </summary>
        void IAsyncAction.GetResults() => Task.GetAwaiter().GetResult();

        TResult IAsyncOperation<TResult>.GetResults() => ((Task<TResult>)Task).GetAwaiter().GetResult();
    }
}

namespace Windows.Foundation.Collections
{
    public interface IPropertySet : IDictionary<string, object>
    {
    }

    /// <summary>The message of an app service request or response.</summary>
    public sealed class ValueSet : Dictionary<string, object>, IPropertySet
    {
    }
}

namespace Windows.Foundation.Metadata
{
    public enum MarshalingType { None = 1, Agile = 2, Standard = 3, InvalidMarshaling = 0 }

    public enum ThreadingModel { STA = 1, MTA = 2, Both = 3, InvalidThreading = 0 }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class MarshalingBehaviorAttribute : Attribute
    {
        public MarshalingBehaviorAttribute(MarshalingType behavior) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ThreadingAttribute : Attribute
    {
        public ThreadingAttribute(ThreadingModel model) { }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class VersionAttribute : Attribute
    {
        public VersionAttribute(uint version) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ActivatableAttribute : Attribute
    {
        public ActivatableAttribute(uint version) { }
        public ActivatableAttribute(Type type, uint version) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class StaticAttribute : Attribute
    {
        public StaticAttribute(Type type, uint version) { }
    }
}
