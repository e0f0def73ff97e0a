/*
 * Binds one GeoJSON feature object, mapping its type, geometry and string-valued properties to the
 * JSON keys named in the attributes.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace PathPlanningPlugin
{
    public class Feature
    {
        [JsonProperty(PropertyName = "type")]
        public string type { get; set; }
        [JsonProperty(PropertyName = "geometry")]
        public Geometry Geometry { get; set; }
        [JsonProperty(PropertyName = "properties")]
        public IDictionary<string, string> Properties { get; set; }
    }
}
