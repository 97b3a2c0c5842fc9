/*
 * Builds the three display strings for one parameter's detail screen. Prepare stores the parameter
 * and, by its runtime type, fills the title, body and detail text from the J1939 or J1587 fields.
 * Any other IParameter type leaves all three unset. The value line comes from GetUnitValue, which
 * picks metric or English units from the settings service.
 */
using FenleBex.Core.Models.Parameter;
using FenleBex.Core.Services.Interfaces;
using MvvmCross;

namespace FenleBex.Core.ViewModels.Parameters
{
    public class ParameterDetailsViewModel : BaseViewModel<IParameter>
    {
        readonly ISettingsService _settingsService;
        IParameter _parameter;
        string _parameterTitle;
        string _parameterBodyText;
        string _parameterDetailText;

        public ParameterDetailsViewModel(ISettingsService settingsService) => _settingsService = settingsService;

        public override void Prepare(IParameter parameter)
        {
            _parameter = parameter;

            // Type patterns pick the formatter; a parameter matching neither case falls out of the
            // switch with no text set.
            switch (parameter)
            {
                case J1939Parameter source:
                    SetJ1939Info(source);
                    break;
                case J1587Parameter source:
                    SetJ1587Info(source);
                    break;
            }
        }

        public string ParameterTitle
        {
            get => _parameterTitle;
            set => _parameterTitle = value;
        }

        public string ParameterBodyText
        {
            get => _parameterBodyText;
            set => _parameterBodyText = value;
        }

        public string ParameterDetailText
        {
            get => _parameterDetailText;
            set => _parameterDetailText = value;
        }

        void SetJ1939Info(J1939Parameter source)
        {
            ParameterTitle = $"{source.SRC} - {source.ECMName}";

            // A null name becomes an empty string, so the body is never null for these two types.
            ParameterBodyText = source.SPNName ?? "";

            // Four lines: PGN with its description, SPN with its description, the unit-formatted
            // value, and the raw binary value.
            ParameterDetailText = $"{source.PGN} - {source.PGNDescription}\n" +
                                  $"{source.SPN} - {source.SPNDescription}\n" +
                                  $"Value: {GetUnitValue(source)}\n" +
                                  $"Binary: {source.BinaryValue}";
        }

        void SetJ1587Info(J1587Parameter source)
        {
            ParameterTitle = $"{source.MID} - {source.ECMName}";

            ParameterBodyText = source.PIDName ?? "";

            // Same four-line layout as the J1939 case, using PID and SID in place of PGN and SPN.
            ParameterDetailText = $"{source.PID} - {source.PIDDescription}\n" +
                                  $"{source.SID} - {source.SIDDescription}\n" +
                                  $"Value: {GetUnitValue(source)}\n" +
                                  $"Binary: {source.BinaryValue}";
        }

        /// <summary>
        /// A BIT unit with English value "1" shows "On" whatever the unit setting is. Anything
        /// else, including a BIT of "0", becomes value plus unit. For example, with metric on,
        /// "12.5" and "km" give "12.5 km".
        /// </summary>
        string GetUnitValue(IParameter parameter)
        {
            if (parameter.EnglishUnit == "BIT" && parameter.EnglishValueString == "1")
            {
                return "On";
            }

            return _settingsService.UnitsShouldUseMetric
                ? parameter.MetricValueString + " " + parameter.MetricUnit
                : parameter.EnglishValueString + " " + parameter.EnglishUnit;
        }
    }
}
