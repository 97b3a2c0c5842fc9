namespace FenleBex.Core.Models.Parameter {
    /// <summary>
    /// One live reading, given in both metric and English units.
    /// </summary>
    public interface IParameter : IBaseECMModel {
        /// <summary>
        /// Metric value as a formatted string.
        /// </summary>
        string MetricValueString {
            get;
        }

        /// <summary>
        /// Metric value as double for sorting.
        /// </summary>
        double MetricValue {
            get;
        }

        /// <summary>
        /// Unit text that goes with MetricValueString.
        /// </summary>
        string MetricUnit {
            get;
        }

        /// <summary>
        /// English value as a formatted string.
        /// </summary>
        string EnglishValueString {
            get;
        }

        /// <summary>
        /// English value as double for sorting.
        /// </summary>
        double EnglishValue {
            get;
        }

        string EnglishUnit {
            get;
        }

        /// <summary>
        /// Raw bits as text, for values that are flags, not numbers.
        /// </summary>
        string BinaryValue {
            get;
        }
    }
}
