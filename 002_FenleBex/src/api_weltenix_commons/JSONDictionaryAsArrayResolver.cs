/*
 * Makes Json.NET treat every type that implements IDictionary or IDictionary<,> as an array, so
 * its entries are serialized as list elements instead of object properties.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace api_weltenix_commons
{
    public class JSONDictionaryAsArrayResolver : DefaultContractResolver
    {
        protected override JsonContract CreateContract(Type objectType)
        {
            if (objectType.GetInterfaces().Any(i => i == typeof(IDictionary) || (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IDictionary<,>))))
            {
                return base.CreateArrayContract(objectType);
            }

            // Types without a dictionary interface keep the default contract.
            return base.CreateContract(objectType);
        }
    }
}
