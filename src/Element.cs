/*
 * Holds only a feature's type and id, so readOSMGeoJson can test the id before binding the whole
 * feature.
 */
namespace PathPlanningPlugin
{
    public class Element
    {
        public string type { get; set; }
        public string id { get; set; }
    }
}
