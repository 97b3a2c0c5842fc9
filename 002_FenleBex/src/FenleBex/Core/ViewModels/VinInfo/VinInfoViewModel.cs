/*
 * Lists VIN details for the selected information source as text rows, and lets the user type a VIN
 * by hand. Changing the source reloads the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenleBex.Core.Adapters;
using FenleBex.Core.Helpers;
using FenleBex.Core.Repositories.VinInfo;
using MvvmCross.Commands;

namespace FenleBex.Core.ViewModels.VinInfo
{
    /// <inheritdoc />
    public class VinInfoViewModel : BaseListViewModel<IVinInfoRepository, SimpleTextAdapter>
    {
        public VinInfoViewModel(IVinInfoRepository repository) : base(repository)
        {
            // Goes through the property setter, so the list is first reloaded here, during
            // construction.
            this.VINInformationOption = repository.GetBestAvailableVINInformationOption();

            // Options are the enum's names in declaration order, as strings.
            this.VINInformationOptions = new List<string>(Enum.GetNames(typeof(VINInformationType)));

            this.EnterVINManuallyCommand = new EvranoAsyncCommand(this.EnterVinManuallyAsync);
        }

        public List<string> VINInformationOptions { get; }

        public VINInformationType VINInformationOption
        {
            get => this._vINInformationOption;
            set
            {
                // SetProperty's result is ignored, so setting the same value still reloads.
                this.SetProperty(ref this._vINInformationOption, value);
                this.ReloadDataSource();
            }
        }

        private VINInformationType _vINInformationOption;

        public IMvxAsyncCommand EnterVINManuallyCommand
        {
            get => this._asyncCommand;
            private set => this._asyncCommand = value;
        }

        private IMvxAsyncCommand _asyncCommand;

        /// <inheritdoc />
        protected override IEnumerable<SimpleTextAdapter> OnReloadDataSource()
        {
            var result = this.Repository.Get(this.VINInformationOption);
            // No result or an empty data set yields null rather than an empty sequence.
            if (result == null
                || result.Data.Count == 0)
            {
                return null;
            }

            // Drops blank values and the literal "Not Applicable"; for example, Make "Ford", Trim
            // "" and Body "Not Applicable" give one row, Make.
            return result.Data.FindAll(
                    d => !string.IsNullOrEmpty(d.Value)
                         && d.Value != "Not Applicable")
                .Select(d => new SimpleTextAdapter(d.Key, d.Value));
        }

        private async Task EnterVinManuallyAsync()
        {
            // ConfigureAwait(false) lets the code after the prompt run off the calling context.
            string resultedName = await Repository.ShowUserEnteredVINPrompt().ConfigureAwait(false);
            // A cancelled or blank entry leaves the stored VIN unchanged.
            if (string.IsNullOrEmpty(resultedName))
            {
                return;
            }

            this.BleService.GlobalSettings.szUserEnteredVIN = resultedName;
        }
    }
}
