// Stand-in for MvvmCross navigation (MvvmCross.Navigation.IMvxNavigationService and the presenter hook
// MvvmCross.Presenters.IMvxViewPresenter): builds view models through the container, prepares them,
// and asks the registered presenter to show or close their views; results come back through
// CloseCompletionSource.
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;

namespace MvvmCross.Presenters
{
    /// <summary>Shows and closes the view of a view model (MvvmCross.Forms registers one).</summary>
    public interface IMvxViewPresenter
    {
        Task<bool> Show(IMvxViewModel viewModel);

        Task<bool> Close(IMvxViewModel viewModel);
    }
}

namespace MvvmCross.Navigation
{
    public interface IMvxNavigationService
    {
        Task<bool> Navigate<TViewModel>(IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel;

        Task<bool> Navigate<TViewModel, TParameter>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter>;

        Task<TResult> Navigate<TViewModel, TResult>(IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModelResult<TResult>;

        Task<bool> Close(IMvxViewModel viewModel, CancellationToken cancellationToken = default);

        Task<bool> Close<TResult>(IMvxViewModelResult<TResult> viewModel, TResult result, CancellationToken cancellationToken = default);
    }

    public class MvxNavigationService : IMvxNavigationService
    {
        protected IMvxViewPresenter ViewPresenter => Mvx.IoCProvider.Resolve<IMvxViewPresenter>();

        public async Task<bool> Navigate<TViewModel>(IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel
        {
            var viewModel = Create<TViewModel>();
            viewModel.Prepare();
            return await Show(viewModel, cancellationToken).ConfigureAwait(false);
        }

        public async Task<bool> Navigate<TViewModel, TParameter>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter>
        {
            var viewModel = Create<TViewModel>();
            viewModel.Prepare();
            viewModel.Prepare(param);
            return await Show(viewModel, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>Shows the view model and waits until it is closed with a result (default when closed without one).</summary>
        public async Task<TResult> Navigate<TViewModel, TResult>(IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModelResult<TResult>
        {
            var viewModel = Create<TViewModel>();
            var closeCompletionSource = new TaskCompletionSource<object>();
            viewModel.CloseCompletionSource = closeCompletionSource;
            viewModel.Prepare();
            await Show(viewModel, cancellationToken).ConfigureAwait(false);
            try
            {
                return (TResult)await closeCompletionSource.Task.ConfigureAwait(false);
            }
            catch (System.Exception)
            {
                return default;
            }
        }

        public Task<bool> Close(IMvxViewModel viewModel, CancellationToken cancellationToken = default)
            => ViewPresenter.Close(viewModel);

        /// <summary>Closes the view, then hands the result to the navigation waiting for it.</summary>
        public async Task<bool> Close<TResult>(IMvxViewModelResult<TResult> viewModel, TResult result, CancellationToken cancellationToken = default)
        {
            var closeCompletionSource = viewModel.CloseCompletionSource;
            // Cleared first, so the view's destruction does not cancel the result it is about to get.
            viewModel.CloseCompletionSource = null;
            var closed = await Close(viewModel, cancellationToken).ConfigureAwait(false);
            if (closed)
                closeCompletionSource?.TrySetResult(result);
            else
                viewModel.CloseCompletionSource = closeCompletionSource;
            return closed;
        }

        private static TViewModel Create<TViewModel>() => (TViewModel)Mvx.IoCProvider.IoCConstruct(typeof(TViewModel));

        /// <summary>Starts the view model's Initialize (not awaited, as in MvvmCross), then presents it.</summary>
        private async Task<bool> Show(IMvxViewModel viewModel, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            _ = viewModel.Initialize();
            return await ViewPresenter.Show(viewModel).ConfigureAwait(false);
        }
    }
}
