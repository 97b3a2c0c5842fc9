using System.Collections.Generic;
using System.Linq;

namespace FenleBex.Core.Models.VinInfo
{
    /// <summary>
    /// Decoded VIN data kept as an ordered list of key/value pairs rather than a dictionary, so a
    /// key may occur more than once.
    /// </summary>
    public class VinInfo : IVinInfo
    {
        /// <summary>
        /// VIN 码
        /// </summary>
        public string VIN { get; set; }

        /// <summary>
        /// VIN 信息
        /// </summary>
        public List<KeyValuePair<string, string>> Data { get; set; }

        /// <summary>
        /// 获取 Key 对应的 Value
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetValue(string key)
        {
            // Returns the value of the first pair whose key matches, compared with ordinal,
            // case-sensitive equality; null when Data is null or no key matches.
            var value = Data?.Where(p => p.Key == key).FirstOrDefault();
            return value?.Value;
        }
    }
}
