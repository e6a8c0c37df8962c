// Stand-in for Windows.Foundation's async shapes (IAsyncOperation, IAsyncAction, AsTask, await)
// over System.Threading.Tasks. Not the Windows Runtime.
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Windows.Foundation;

namespace Windows.Foundation
{
    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);

    public interface IAsyncAction
    {
        Task Task { get; }
    }

    public interface IAsyncOperation<TResult>
    {
        Task<TResult> Task { get; }
    }

    internal class AsyncAction : IAsyncAction
    {
        public AsyncAction(Task task) { Task = task; }
        public Task Task { get; }
    }

    internal class AsyncOperation<TResult> : IAsyncOperation<TResult>
    {
        public AsyncOperation(Task<TResult> task) { Task = task; }
        public Task<TResult> Task { get; }
    }

    internal static class Async
    {
        public static IAsyncAction Done() => new AsyncAction(System.Threading.Tasks.Task.CompletedTask);
        public static IAsyncOperation<T> From<T>(T value) => new AsyncOperation<T>(System.Threading.Tasks.Task.FromResult(value));
        public static IAsyncOperation<T> Run<T>(System.Func<T> work)
        {
            // Runs the work at once on the calling thread, not asynchronously as Windows Runtime
            // operations do. An exception from it becomes a faulted task, so it surfaces only on
            // await or Result, not at the call.
            try { return From(work()); }
            catch (System.Exception e) { return new AsyncOperation<T>(System.Threading.Tasks.Task.FromException<T>(e)); }
        }
    }
}

namespace System
{
    public static class WindowsRuntimeSystemExtensions
    {
        public static Task AsTask(this IAsyncAction action) => action.Task;
        public static Task<TResult> AsTask<TResult>(this IAsyncOperation<TResult> operation) => operation.Task;
        public static TaskAwaiter GetAwaiter(this IAsyncAction action) => action.Task.GetAwaiter();
        public static TaskAwaiter<TResult> GetAwaiter<TResult>(this IAsyncOperation<TResult> operation) => operation.Task.GetAwaiter();
    }
}
