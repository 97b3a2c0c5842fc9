/*
 * VIN details as an ordered key-value list, which, unlike a dictionary, can hold the same key
 * twice.
 */
using System.Collections.Generic;

namespace FenleBex.Core.Models.VinInfo {
    public interface IVinInfo : IBaseModel {
        string VIN {
            get;
        }

        List<KeyValuePair<string, string>> Data {
            get;
        }

        string GetValue(string key);
    }
}
