/*
 * Shows a vehicle's diagnostic faults as grouped lists together with warning lamp counts. A reload
 * asks IFaultRepository for lamp counts, which are applied on the main thread, and for all faults.
 * Each fault is wrapped in a FaultAdapter, grouped by BaseAdapter.GroupHeader, and the groups are
 * ordered. The constructor wires the commands: navigate to DTC types, clear faults with alerts and
 * a loading indicator, open fault details on tap, and open diesel repair on long tap. IsProMode
 * writes straight through to the settings service and triggers a reload.
 */
using System.Linq;
using FenleBex.Core.Adapters;
using FenleBex.Core.Repositories.Fault;
using FenleBex.Core.Helpers;
using System.Threading.Tasks;
using FenleBex.Core.Services.Interfaces;
using MvvmCross.Commands;
using Xamarin.Forms;
using Acr.UserDialogs;
using FenleBex.Core.Models.Fault;
using FenleBex.Core.ResourceFiles.Resx;
using System.Collections.Generic;

namespace FenleBex.Core.ViewModels.Faults
{
    public class FaultsViewModel : BaseListViewModel<IFaultRepository, SimpleGroupAdapter<FaultAdapter>>
    {

        private readonly ISettingsService _settingsService;

        public FaultsViewModel(IFaultRepository repository, ISettingsService settingsService) : base(repository)
        {
            _settingsService = settingsService;

            ShowDTCTypesViewModelCommand = new EvranoAsyncCommand(async () => await NavigationService.Navigate<DTCTypesViewModel>());
            ClearFaultsCommand = new EvranoAsyncCommand(async () => await CommandClearFaults());
            FaultSelectedCommand = new MvxAsyncCommand<FaultAdapter>(CommandFaultSelected);
            FaultLongTapCommand = new MvxCommand<FaultAdapter>(OnFaultLongTapped);
        }

        /// <summary>
        /// The first alert offers no cancel, so the clear always goes ahead once it is dismissed.
        /// The loading indicator covers both the clear request and the reload, which run
        /// synchronously one after the other. The final alert uses ConfigureAwait(false), and
        /// nothing runs after it that would need the original context.
        /// </summary>
        async Task CommandClearFaults()
        {
            await UserDialogs.AlertAsync(new AlertConfig
            {
                Title = AppResources.FaultsScreen_Alert_ClearFaults_Title,
                Message = AppResources.FaultsScreen_Alert_ClearFaults_Message
            });

            UserDialogs.ShowLoading();
            Repository.RequestClearDTCs();
            ReloadDataSource();
            UserDialogs.HideLoading();

            await UserDialogs.AlertAsync(new AlertConfig
            {
                Message = AppResources.FaultsScreen_Alert_ClearFaults_Success_Message
            }).ConfigureAwait(false);
        }

        private byte _lightCountMIL;
        public byte LightCountMIL
        {
            get => _lightCountMIL;
            set => SetProperty(ref _lightCountMIL, value);
        }

        private byte _lightCountRSL;
        public byte LightCountRSL
        {
            get => _lightCountRSL;
            set => SetProperty(ref _lightCountRSL, value);
        }

        private byte _lightCountAWL;
        public byte LightCountAWL
        {
            get => _lightCountAWL;
            set => SetProperty(ref _lightCountAWL, value);
        }

        private byte _lightCountPL;
        public byte LightCountPL
        {
            get => _lightCountPL;
            set => SetProperty(ref _lightCountPL, value);
        }

        private string _lightCountTABS;
        public string LightCountTABS
        {
            get => _lightCountTABS;
            set => SetProperty(ref _lightCountTABS, value);
        }

        /// <summary>
        /// There is no backing field: the getter reads the settings service each time. Every set
        /// reloads the list, even when the value has not changed.
        /// </summary>
        public bool IsProMode
        {
            get => _settingsService.IsProMode;
            set
            {
                _settingsService.IsProMode = value;
                ReloadDataSource();
            }
        }

        public IMvxCommand<FaultAdapter> FaultSelectedCommand
        {
            get => _faultSelectedCommand;
            private set => _faultSelectedCommand = value;
        }

        public IMvxCommand<FaultAdapter> FaultLongTapCommand
        {
            get => _faultLongTapCommand;
            private set => _faultLongTapCommand = value;
        }

        public IMvxAsyncCommand ShowDTCTypesViewModelCommand
        {
            get => _showDTCTypesViewModelCommand;
            private set => _showDTCTypesViewModelCommand = value;
        }

        public IMvxAsyncCommand ClearFaultsCommand
        {
            get => _clearFaultsCommand;
            private set => _clearFaultsCommand = value;
        }

        /// <summary>
        /// Lamp statuses are refreshed before the fault query, so they still update when no faults
        /// are returned. A null or empty result gives null rather than an empty sequence. For
        /// example, faults under two distinct headers become two SimpleGroupAdapter groups, ordered
        /// by FaultAdapter.GroupSortOrder.
        /// </summary>
        protected override IEnumerable<SimpleGroupAdapter<FaultAdapter>> OnReloadDataSource()
        {
            ReloadWarningLampStatuses();

            var faults = Repository.GetAll();
            // Count() walks the sequence once, and the projection below walks it again.
            if ((faults == null) || (faults.Count() == 0))
                return null;

            return faults
                .Select(FaultAdapter.Create)
                .GroupBy(BaseAdapter.GroupHeader)
                .Select(SimpleGroupAdapter<FaultAdapter>.Create)
                .OrderBy(FaultAdapter.GroupSortOrder);
        }

        protected void ReloadWarningLampStatuses()
        {
            // The repository reports four lamp counts as bytes and TABS only as a flag.
            Repository.GetIndividualDTCCounts(out byte lampMIL, out byte lampRSL, out byte lampAWL, out byte lampPL, out bool lampTABS);

            // The values are captured into locals before dispatch, so the properties are set later
            // on the main thread, after this method has returned.
            Device.BeginInvokeOnMainThread(() =>
            {
                LightCountMIL = lampMIL;
                LightCountRSL = lampRSL;
                LightCountAWL = lampAWL;
                LightCountPL = lampPL;
                // The TABS flag becomes text: true shows the ErrorTripme resource and false shows
                // ErrorOk.
                LightCountTABS = lampTABS ? AppResources.ErrorTripme : AppResources.ErrorOk;
            });
        }

        private Task CommandFaultSelected(FaultAdapter fault)
        {
           // Navigation receives the wrapped IFault, not the adapter; a null fault reaches
           // fault.Source directly, whereas the long tap handler returns early on null.
           return NavigationService.Navigate<FaultDetailsViewModel, IFault>(fault.Source);
        }

        private IMvxCommand<FaultAdapter> _faultSelectedCommand;
        private IMvxCommand<FaultAdapter> _faultLongTapCommand;
        private IMvxAsyncCommand _showDTCTypesViewModelCommand;
        private IMvxAsyncCommand _clearFaultsCommand;

        private void OnFaultLongTapped(FaultAdapter fault)
        {
            if (fault == null)
                return;

            // The returned task is not awaited, so the handler returns at once and this method
            // does not observe the outcome.
            Repository.OpenDieselRepairForFaultAsync(fault.Source);
        }
    }
}
