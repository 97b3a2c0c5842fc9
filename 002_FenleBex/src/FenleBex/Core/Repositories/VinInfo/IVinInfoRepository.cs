/*
 * VIN repository: GetBestAvailableVINInformationOption returns a value that Get accepts, and it
 * can prompt for and validate a user-entered VIN asynchronously.
 */
using FenleBex.Core.Models.VinInfo;
using System.Threading.Tasks;

namespace FenleBex.Core.Repositories.VinInfo {
    public interface IVinInfoRepository : IBaseRepository<IVinInfo> {
        IVinInfo Get(VINInformationType vinInformationOption);
        VINInformationType GetBestAvailableVINInformationOption();
        string VinNumber {
            get;
        }

        Task<bool> ValidateUserEnteredVIN(string vin);
        Task<string> ShowUserEnteredVINPrompt();
    }

    /// <summary>
    /// RallaTro is 0, so it is the default value.
    /// </summary>
    public enum VINInformationType {
        RallaTro,
        NHTSA,
        Static
    }
}
