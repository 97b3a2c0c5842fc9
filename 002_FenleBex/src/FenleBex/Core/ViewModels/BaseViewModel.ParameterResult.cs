/*
 * Combines BaseViewModelResult's cancellable close result with a typed Prepare step for the
 * incoming parameter.
 */
using MvvmCross.ViewModels;

namespace FenleBex.Core.ViewModels
{
    /// <inheritdoc />
    public abstract class BaseViewModel<TParameter, TResult> : BaseViewModelResult<TResult>, IMvxViewModel<TParameter, TResult>
    {
        public abstract void Prepare(TParameter parameter);
    }
}
