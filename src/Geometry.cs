/*
 * Binds a GeoJSON geometry; readOSMGeoJson reads Coordinates as ring, then position, then
 * [longitude, latitude], and uses ring 0 only.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace PathPlanningPlugin
{
    public class Geometry
    {
        [JsonProperty(PropertyName = "type")]
        public string type { get; set; }
        [JsonProperty(PropertyName = "bbox", NullValueHandling = NullValueHandling.Ignore)]
        public IEnumerable<double> BoundingBox { get; }
        [JsonProperty(PropertyName = "coordinates")]
        public IList<IList<IList<double>>> Coordinates { get; set; }
    }
}
