/*
 * Builds a fixed list of fault-type entries for display and provides a command that opens an
 * external web page. The constructor calls SetupDataSource, which creates the collection and then
 * appends one entry per generic type string followed by one entry per manufacturer ID, in array
 * order. Manufacturer entries take their title, icon suffix and subtitle wording from the fault
 * repository. The learn-more command tries to open the page in a browser and falls back to an
 * alert showing the address.
 */
using FenleBex.Core.Adapters;
using FenleBex.Core.Repositories.Fault;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms.Internals;

namespace FenleBex.Core.ViewModels.Faults
{
    public class DTCTypesViewModel : BaseViewModel
    {
        private readonly IFaultRepository _repository;

        /// <summary>
        /// These entries come first, in this order; each string is both the title and, prefixed
        /// with "ic_" and lowercased, the icon name, so "Manufacturer" gives "ic_manufacturer".
        /// </summary>
        private static readonly string[] _genericTypeStringValues = new string[]
        {
            "Generic",
            "Manufacturer"
        };

        /// <summary>
        /// Each ID yields one entry, appended after the generic ones in this order; a repeated ID
        /// would produce a repeated row.
        /// </summary>
        private static readonly uint[] _manufacturerIds = new uint[] { 
            0xFECA,
            0xFECB,
            0xFECF,
            0xFED4,
            0xFDB5,
            0xFD82,
            0xFD80,
            0x9F00,
            0xFD5F,
            0xFD5E,
            0xFD5D,
            0xFD5C,
            0xFD5B,
            0xFD5A,
            0xFD59,
            0xFD58,
            0xFD57,
            0xFD56,
            0xFD55,
            0xFD54,
            0xFCD1,
            0xFCD2
        };

        private MvxObservableCollection<FaultAdapter> _dataSource;
        public MvxObservableCollection<FaultAdapter> DataSource
        {
            get => _dataSource;
            private set => _dataSource = value;
        }

        private MvxAsyncCommand _learnMoreCommand;
        public MvxAsyncCommand LearnMoreCommand
        {
            get => _learnMoreCommand;
            private set => _learnMoreCommand = value;
        }

        public DTCTypesViewModel(IFaultRepository repository)
        {
            _repository = repository;
            this.LearnMoreCommand = new Helpers.EvranoAsyncCommand(LearnMoreCommandActionAsync);
            // This must come after _repository is assigned, because the manufacturer entries query
            // it.
            SetupDataSource();
        }

        private void SetupDataSource()
        {
            // The helpers add through the backing field, so this assignment must happen before
            // them or Add would hit a null collection.
            this.DataSource = new MvxObservableCollection<FaultAdapter>();
            _genericTypeStringValues.ForEach(stringValue => SetupGenericDataSource(stringValue));
            _manufacturerIds.ForEach(manufacturer => SetupManufacturerDataSource(manufacturer));
        }

        private void SetupGenericDataSource(string stringValue)
        {
            var adapter = new FaultAdapter
            {
                Title = stringValue,
                Icon = ("ic_" + stringValue).ToLower(),
                Subtitle = "Consult the repair manual for descriptions of how these faults affect your engine’s performance"
            };
            _dataSource.Add(adapter);
        }

        private void SetupManufacturerDataSource(uint manufacturerId)
        {
            // The repository description fills the title and is inserted into the subtitle
            // sentence; the icon is "ic_dm" plus the repository value as text, so a value of 1
            // gives "ic_dm1".
            var adapter = new FaultAdapter
            {
                Title = _repository.GetGenericDTCTypeDGDStyleDescription(manufacturerId),
                Icon = "ic_dm" + _repository.GetGenericDTCTypeDM(manufacturerId).ToString(),
                Subtitle = string.Format("Consult the repair manual for {0} descriptions of how these faults affect your engine’s performance", _repository.GetGenericDTCTypeDGDStyleDescription(manufacturerId))
            };
            _dataSource.Add(adapter);
        }

        private async Task LearnMoreCommandActionAsync()
        {
            var uri = "https://www.dieselduramax.com/dtcdescriptions";
            // TryOpenAsync returns false when nothing on the device can open the address, and only
            // then is the address shown in an alert.
            if (!(await Launcher.TryOpenAsync(new Uri(uri)).ConfigureAwait(false)))
                await UserDialogs.AlertAsync($"No web browser present. Visit {uri}").ConfigureAwait(false);
        }
    }
}
