/*
 * Report whose header is filled with fixed literal values, so every instance serialises to the
 * same JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace api_weltenix_commons
{
    // Anonymous JSON generation.
    public class TestJSONObject : JSON_DataItem
    {
        public TestJSONObject()
        {
            // Replacing the base dictionary drops test_count, and all six values are strings.
            this.header = new Dictionary<string, object>()
            {
                { "REscanID",           "2b5c960c-340c-41b4-8120-1c81bd59800e" },
                { "scanDateTime",       "1518709055" },
                { "shopID",             "DealerID48329Shop092872" },
                { "VMRSCode",           "022002_056002_027BNH" },
                { "ArmaniaDTCs",        "P25A8 - Bulk P23F7 - CAS P0451 - CBA" },
                { "userDASH",           "1" }

            };

        }
    }
}
