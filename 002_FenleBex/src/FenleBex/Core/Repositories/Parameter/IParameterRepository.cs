using System.Collections.Generic;
using FenleBex.Core.Models.Parameter;

namespace FenleBex.Core.Repositories.Parameter {
    /// <summary>
    /// Live readings grouped as the screens show them.
    /// </summary>
    public interface IParameterRepository : IBaseRepository<IParameter> {
        IEnumerable<IParameter> GetTotalVehicleParameters();
        IEnumerable<IParameter> GetTotalTripParameters();
        IEnumerable<IParameter> GetJ1939Parameters();
        IEnumerable<IParameter> GetJ1587Parameters();
        IEnumerable<IParameter> GetAftertreatmentParameters();

        /// <summary>
        /// Returns all parameter values for a specified PGN/SPN
        /// </summary>
        /// <param name="PGN"></param>
        /// <param name="SPN"></param>
        /// <returns></returns>
        IParameter GetJ1939ParameterByPGNSPN(uint PGN, uint SPN);
    }
}
