/*
 * Fault repository that adds summary counts, PGN-keyed generic DTC type lookups, DTC clearing and
 * OpenDieselRepairForFaultAsync for a single fault.
 */
namespace FenleBex.Core.Repositories.Fault {
    using FenleBex.Core.Models.Fault;

    public interface IFaultRepository : IBaseRepository<IFault> {
        /// <summary>
        /// All results come back through out parameters. The counts are bytes, so each one stops at
        /// 255.
        /// </summary>
        void GetIndividualDTCCounts(out byte MIL, out byte RSL, out byte AWL, out byte PL, out bool TABS);
        void GetJ1939DTCCounts(out byte Permanent, out byte ActiveMilOn, out byte InactiveMilOn, out byte AllPending,
            out byte Pending);
        int GetGenericDTCTypeDM(uint ulPGN);
        string GetGenericDTCTypeDGDStyle(uint ulPGN);
        string GetGenericDTCTypeDGDStyleDescription(uint ulPGN);
        void RequestClearDTCs();
        void OpenDieselRepairForFaultAsync(IFault source);
    }
}
