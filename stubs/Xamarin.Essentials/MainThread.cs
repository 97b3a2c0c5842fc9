// Stand-in for Xamarin.Essentials.MainThread: there is no UI thread off-device, so work runs inline on
// the calling thread.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class MainThread
    {
        public static bool IsMainThread => true;

        public static void BeginInvokeOnMainThread(Action action) => action();

        public static Task InvokeOnMainThreadAsync(Action action)
        {
            action();
            return Task.CompletedTask;
        }

        public static Task<T> InvokeOnMainThreadAsync<T>(Func<T> func) => Task.FromResult(func());

        public static Task InvokeOnMainThreadAsync(Func<Task> funcTask) => funcTask();

        public static Task<T> InvokeOnMainThreadAsync<T>(Func<Task<T>> funcTask) => funcTask();
    }
}
