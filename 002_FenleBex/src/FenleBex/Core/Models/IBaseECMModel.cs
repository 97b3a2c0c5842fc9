/*
 * ECM origin shared by faults, components and parameters: the SAE standard, a one-byte ECM code
 * and its name.
 */
namespace FenleBex.Core.Models {
    public interface IBaseECMModel : IBaseModel {
        SAEStandard Standard {
            get;
        }

        byte ECMCode {
            get;
        }

        string ECMName {
            get;
        }
    }

    /// <summary>
    /// Explicit values 0 to 5. J1939 is 0, so an unset Standard reads as J1939.
    /// </summary>
    public enum SAEStandard {
        J1939 = 0,
        J1587 = 1,
        J2012 = 2,
        OBDII = 3,
        UDS = 4,
        WWH_OBD = 5
    }
}
