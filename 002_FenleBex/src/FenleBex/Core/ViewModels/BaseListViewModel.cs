/*
 * Reloads a list view model's data over and over while its view is on screen. When the view is
 * appearing, a short placeholder task is assigned, and the property setter shows the loading
 * indicator for it. Once the view has appeared, ReloadDataSource runs at once and then on a Device
 * timer every DataSourceReloadInterval. The timer stops when the view starts disappearing. The
 * first generic layer fills an observable DataSource from OnReloadDataSource, which runs off the
 * UI thread, and the second only adds a repository property.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Xamarin.Forms;

namespace FenleBex.Core.ViewModels
{
    public abstract class BaseListViewModel : BaseViewModel
    {
        /// <summary>
        /// Not null only while a timer loop is running, which is how StartReloadingDataSource tells
        /// that a loop has already started.
        /// </summary>
        private CancellationTokenSource reloadCancellationSource;
        private TimeSpan dataSourceReloadInterval;
        private bool shouldShowLoadingActivityIndicator;
        private Task dataSourceReloadTask;

        protected abstract void ReloadDataSource();

        public BaseListViewModel()
            : base()
        {
            // Defaults are a reload every three seconds with the indicator shown; a zero interval
            // gives a single reload and no timer.
            DataSourceReloadInterval = TimeSpan.FromSeconds(3);
            ShouldShowLoadingActivityIndicator = true;
        }

        #region Overrides
        public override void ViewAppearing()
        {
            base.ViewAppearing();

            // Assigning this task runs the property setter, which keeps the loading indicator
            // visible for about 500 ms while the view appears.
            DataSourceReloadTask = Task.Delay(500);
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();

            StartReloadingDataSource();
        }

        public override void ViewDisappearing()
        {
            base.ViewDisappearing();

            CancelReloadingDataSource();
        }
        #endregion

        #region Properties
        protected TimeSpan DataSourceReloadInterval
        {
            get { return dataSourceReloadInterval; }
            set { dataSourceReloadInterval = value; }
        }

        protected bool ShouldShowLoadingActivityIndicator
        {
            get { return shouldShowLoadingActivityIndicator; }
            set { shouldShowLoadingActivityIndicator = value; }
        }

        protected Task DataSourceReloadTask
        {
            get { return dataSourceReloadTask; }
            set
            {
                // The field is stored before the helper runs because the helper reads the task
                // back through the property.
                dataSourceReloadTask = value;
                RunReloadIndicatorAsync();
            }
        }
        #endregion

        private async void RunReloadIndicatorAsync()
        {
            if (ShouldShowLoadingActivityIndicator && DataSourceReloadTask != null)
            {
                UserDialogs.ShowLoading();
                // ConfigureAwait(true) resumes on the captured context, so HideLoading runs there
                // once the task finishes.
                await DataSourceReloadTask.ConfigureAwait(true);

                UserDialogs.HideLoading();
            }
        }

        private void StartReloadingDataSource()
        {
            // Repeated appearances do not stack timers. With a zero interval the field stays null,
            // so each appearance reloads once more.
            if (reloadCancellationSource != null)
            {
                return;
            }

            ReloadDataSource();

            if (DataSourceReloadInterval.TotalSeconds != 0d)
            {
                Interlocked.Exchange(ref reloadCancellationSource, new CancellationTokenSource());
                // The timer checks this captured source rather than the field, so cancelling it
                // ends only its own loop, even if a later start stores a new source.
                var cancellationTokenSource = reloadCancellationSource;

                Device.StartTimer(DataSourceReloadInterval, () =>
                {
                    if (cancellationTokenSource.IsCancellationRequested)
                    {
                        // Returning false makes Device.StartTimer stop calling back; true keeps
                        // the timer repeating.
                        return false;
                    }

                    ReloadDataSource();
                    return true;
                });
            }
        }

        protected void CancelReloadingDataSource()
        {
            if (reloadCancellationSource != null)
            {
                // Exchange reads the old source and clears the field in one step, so a later start
                // can begin a new loop.
                var cancellationTokenSource = Interlocked.Exchange(ref reloadCancellationSource, null);
                cancellationTokenSource?.Cancel();
            }
        }
    }

    /// <summary>
    /// The base view model for lists that need to display values.
    /// </summary>
    /// <typeparam name="TAdapter">The type of the object to display.</typeparam>
    public abstract class BaseListViewModel<TAdapter> : BaseListViewModel
        where TAdapter : Adapters.IBaseAdapter
    {
        private MvvmCross.ViewModels.MvxObservableCollection<TAdapter> _dataSource;

        protected abstract System.Collections.Generic.IEnumerable<TAdapter> OnReloadDataSource();

        public BaseListViewModel()
            : base()
        {
            DataSource = new MvvmCross.ViewModels.MvxObservableCollection<TAdapter>();
        }

        #region Properties
        public MvvmCross.ViewModels.MvxObservableCollection<TAdapter> DataSource
        {
            get { return _dataSource; }
            protected set { _dataSource = value; }
        }
        #endregion

        protected override async void ReloadDataSource()
        {
            // The reload runs on a thread-pool thread, and the await returns to the captured
            // context before the bound collection changes.
            var dataSource = await Task.Run(OnReloadDataSource).ConfigureAwait(true);
            // A null or empty result clears the list. Count walks the sequence once, and
            // ReplaceWith walks it again.
            if (dataSource != null && System.Linq.Enumerable.Count(dataSource) > 0)
            {
                DataSource.ReplaceWith(dataSource);
            }
            else
            {
                DataSource.Clear();
            }
        }
    }

    /// <summary>
    /// The base view model for lists that need to display values from a repository.
    /// </summary>
    /// <typeparam name="TRepository">The type of the repository.</typeparam>
    /// <typeparam name="TAdapter">The type of the object to display.</typeparam>
    public abstract class BaseListViewModel<TRepository, TAdapter> : BaseListViewModel<TAdapter>
        where TRepository : Repositories.IBaseRepository
        where TAdapter : Adapters.IBaseAdapter
    {
        private TRepository repository;

        public BaseListViewModel()
            : base()
        {
            // Nothing
        }

        public BaseListViewModel(TRepository repository)
            : base()
        {
            Repository = repository;
        }

        protected TRepository Repository
        {
            get { return repository; }
            set { repository = value; }
        }
    }
}
