// Stand-in for ComputerBeacon.Json's JsonObject (no registry serves that library): a JSON object
// whose string indexer reads null for a missing key; ToString gives the JSON text via Newtonsoft.Json.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ComputerBeacon.Json
{
    public class JsonObject : Dictionary<string, object>
    {
        public new object this[string key]
        {
            get
            {
                object value;
                return TryGetValue(key, out value) ? value : null;
            }

            set { base[key] = value; }
        }

        public override string ToString()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
