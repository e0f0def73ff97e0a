/*
 * Pairs a feature id with its polygon vertices as latitude/longitude points.
 */
using System.Collections.Generic;
using GMap.NET;

namespace PathPlanningPlugin
{
    public struct DataEntry
    {
        public string id;
        public List<PointLatLng> Polygon;

    }
}
