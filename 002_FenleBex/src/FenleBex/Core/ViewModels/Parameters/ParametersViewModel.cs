/*
 * Searchable list of all J1939 and J1587 parameters, J1939 first. Changing FilterText reruns the
 * load and keeps only adapters whose title or subtitle contains the text.
 */
using System.Collections.Generic;
using FenleBex.Core.Adapters;
using FenleBex.Core.Models.Parameter;

namespace FenleBex.Core.ViewModels.Parameters
{
    public class ParametersViewModel : BaseParameterViewModel
    {
        string _filterText;

        public string FilterText
        {
            get => _filterText;
            set
            {
                // The equality check skips the reload when the same text is set again. SetProperty
                // stores the new text before ReloadDataSource, so the filter reads it.
                if (_filterText != value)
                {
                    SetProperty(ref _filterText, value);
                    ReloadDataSource();
                }
            }
        }

        protected override IEnumerable<IParameter> OnReloadParameters()
        {
            var allParameters = new List<IParameter>();

            allParameters.AddRange(Repository.GetJ1939Parameters());
            allParameters.AddRange(Repository.GetJ1587Parameters());

            return allParameters;
        }

        protected override bool FilterParameterAdapter(ParameterAdapter adapter)
        {
            // A null or empty filter shows every parameter.
            if (string.IsNullOrEmpty(_filterText))
            {
                return true;
            }

            // Case-insensitive substring test on either field; for example, "rpm" matches a title
            // "Engine RPM".
            return adapter.Title.IndexOf(_filterText, System.StringComparison.OrdinalIgnoreCase) >= 0 ||
                   adapter.Subtitle.IndexOf(_filterText, System.StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
