// Stand-in for ComputerBeacon.Json's JsonArray (no registry serves that library): a JSON array
// (Add, Count, int indexer, enumerable); Newtonsoft.Json writes it as an array.
using System.Collections.Generic;

namespace ComputerBeacon.Json
{
    public class JsonArray : List<object>
    {
    }
}
