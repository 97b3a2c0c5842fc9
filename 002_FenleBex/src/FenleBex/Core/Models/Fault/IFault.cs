/*
 * One fault record. Status is free text, not DTCStatus, and Count is unsigned.
 */
namespace FenleBex.Core.Models.Fault {
    public interface IFault : IBaseECMModel {
        string Type {
            get;
        }

        uint Count {
            get;
        }

        string Status {
            get;
        }

        string Description {
            get;
        }
    }
}
