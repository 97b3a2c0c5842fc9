/*
 * Lets a view model hand a result back to its caller, and cancels any pending result when the view
 * is finished without one.
 */
using System.Threading.Tasks;
using MvvmCross.ViewModels;

namespace FenleBex.Core.ViewModels
{
    /// <inheritdoc cref="BaseViewModel" />
    public abstract class BaseViewModelResult<TResult> : BaseViewModel, IMvxViewModelResult<TResult>
    {
        /// <summary>
        /// Complete the given task when the view is finished closing
        /// </summary>
        public TaskCompletionSource<object> CloseCompletionSource { get; set; }

        /// <inheritdoc />
        public override void ViewDestroy(bool viewFinishing = true)
        {
            // Cancels only when the view is really finishing and the task is still pending, so a
            // result already set, or an existing fault, is kept.
            if (viewFinishing
                && CloseCompletionSource?.Task.IsCompleted == false
                && !CloseCompletionSource.Task.IsFaulted)
            {
                CloseCompletionSource?.TrySetCanceled();
            }

            base.ViewDestroy(viewFinishing);
        }
    }
}
