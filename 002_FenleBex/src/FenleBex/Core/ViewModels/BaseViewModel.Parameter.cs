/*
 * Adds a typed Prepare step to BaseViewModel so navigation can pass one parameter in.
 */
using MvvmCross.ViewModels;

namespace FenleBex.Core.ViewModels
{
    /// <inheritdoc />
    public abstract class BaseViewModel<TParameter> : BaseViewModel, IMvxViewModel<TParameter>
    {
        public abstract void Prepare(TParameter parameter);
    }
}
