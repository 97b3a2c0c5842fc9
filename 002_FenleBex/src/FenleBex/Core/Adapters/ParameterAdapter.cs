/*
 * Builds a display row for a J1939 or J1587 parameter reading. Title, subtitle and header are
 * chosen by standard, and the value is formatted in metric or English units. Create reads the unit
 * preference from the settings service, resolved through MvvmCross IoC; the constructor takes it
 * directly.
 */
using MvvmCross;
using MvvmCross.ViewModels;
using FenleBex.Core.Models.Parameter;
using FenleBex.Core.Services.Interfaces;

namespace FenleBex.Core.Adapters
{
    public class ParameterAdapter : BaseAdapter<IParameter>
    {

        public string Value {
            get;
            protected set;
        }


        public string BinaryValue {
            get;
            protected set;
        }

        /// <summary>
        /// A null parameter leaves every property unset, which gives an empty row.
        /// </summary>
        public ParameterAdapter(IParameter parameter, bool bUseMetric) { 
            // Empty
            if(parameter == null) return;

            if(parameter.Standard == Models.SAEStandard.J1939) {
                J1939Parameter j1939 = parameter as J1939Parameter;
                Title = j1939.SPNName;
                Subtitle = $"PGN:  {j1939.PGN}   SPN:  {j1939.SPN}";
                Header = $"{j1939.Standard}   SRC:  {j1939.SRC}   ECM:  {j1939.ECMName}";
            }
            else {
                // Any standard other than J1939 is treated as J1587. The object must then really
                // be a J1587Parameter: otherwise the as-cast gives null and the next line throws.
                J1587Parameter j1587 = parameter as J1587Parameter;
                Title = j1587.PIDName;
                Subtitle = $"MID:  {j1587.MID}   PID:  {j1587.PID}";
                Header = $"{j1587.Standard}   MID:  {j1587.MID}   ECM:  {j1587.ECMName}";
            }
            
            // A reading with no English unit and a value of "-" means there is no data, and it
            // shows as "-" whatever the unit setting. Otherwise, for example, metric "12.5" with
            // "kPa" gives "12.5 kPa".
            if(parameter.EnglishUnit == "" && parameter.EnglishValueString == "-") {
                Value = "-";
            } else  {
                if(bUseMetric) {
                    Value = $"{parameter.MetricValueString} {parameter.MetricUnit}";
                } else {
                    Value = $"{parameter.EnglishValueString} {parameter.EnglishUnit}";
                }
            }

            // Both "-" and null binary values become an empty string.
            BinaryValue = (parameter.BinaryValue == "-") ? "" : parameter.BinaryValue ?? "";
            Source = parameter;
        }

        public static ParameterAdapter Create(IParameter parameter) {
            // The settings service is resolved on each call, so a changed unit setting applies to
            // every adapter created afterwards.
            ISettingsService settings = Mvx.IoCProvider.Resolve<ISettingsService>();
            return new ParameterAdapter(parameter, settings.UnitsShouldUseMetric);
        }
    } 
}
