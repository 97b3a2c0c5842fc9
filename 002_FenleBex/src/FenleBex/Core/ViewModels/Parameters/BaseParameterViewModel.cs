/*
 * Shared base for the parameter list screens. It resolves the parameter repository, turns the
 * IParameter sequence from the subclass hook into adapters, filters them, groups them by header
 * and wraps each group for display. Subclasses pick the source and may narrow the filter.
 * Selecting an item navigates to the details screen with the adapter's source parameter.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenleBex.Core.Adapters;
using FenleBex.Core.Models.Parameter;
using FenleBex.Core.Repositories.Parameter;
using MvvmCross;
using MvvmCross.Commands;

namespace FenleBex.Core.ViewModels.Parameters
{
    public abstract class BaseParameterViewModel : BaseListViewModel<IParameterRepository, SimpleGroupAdapter<ParameterAdapter>>
    {
        IMvxAsyncCommand<ParameterAdapter> _parameterSelectedCommand;

        public BaseParameterViewModel()
        {
            // Resolved through the IoC provider, so every subclass gets the repository without
            // taking constructor arguments.
            Repository = Mvx.IoCProvider.Resolve<IParameterRepository>();

            ParameterSelectedCommand =
                new MvxAsyncCommand<ParameterAdapter>(OnParameterSelected);
        }

        public IMvxAsyncCommand<ParameterAdapter> ParameterSelectedCommand
        {
            get => _parameterSelectedCommand;
            private set => _parameterSelectedCommand = value;
        }

        /// <summary>
        /// If OnReloadParameters returns null, the ?. makes the whole result null rather than an
        /// empty sequence. Otherwise the LINQ chain is lazy, so FilterParameterAdapter sees
        /// whatever filter state exists when the result is enumerated.
        /// </summary>
        protected override IEnumerable<SimpleGroupAdapter<ParameterAdapter>> OnReloadDataSource() =>
            OnReloadParameters()?.Select(ParameterAdapter.Create)
                                .Where(FilterParameterAdapter)
                                .GroupBy(BaseAdapter.GroupHeader)
                                .Select(SimpleGroupAdapter<ParameterAdapter>.Create);

        protected abstract IEnumerable<IParameter> OnReloadParameters();

        /// <summary>
        /// Keeps every adapter by default; overrides return false to hide an entry.
        /// </summary>
        protected virtual bool FilterParameterAdapter(ParameterAdapter adapter) => true;

        Task OnParameterSelected(ParameterAdapter adapter) =>
            NavigationService.Navigate<ParameterDetailsViewModel,
                IParameter>(adapter.Source);
    }
}
