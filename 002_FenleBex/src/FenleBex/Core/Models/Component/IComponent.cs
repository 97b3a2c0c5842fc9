/*
 * Identifies one vehicle component through read-only strings (VIN, make, model, serial, unit and
 * software), plus the ECM fields inherited from IBaseECMModel.
 */
namespace FenleBex.Core.Models.Component {
    public interface IComponent : IBaseECMModel {
        string VIN {
            get;
        }

        string Make {
            get;
        }

        string Model {
            get;
        }

        string SerialNumber {
            get;
        }

        string UnitNumber {
            get;
        }

        string SoftwareID {
            get;
        }
    }
}
