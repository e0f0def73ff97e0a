// Stand-in for GMap.NET: map points, overlays and routes as plain data; the map control holds its
// overlays and draws nothing (the renderer is not rebuilt).
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GMap.NET
{
    public struct PointLatLng
    {
        public PointLatLng(double lat, double lng)
        {
            Lat = lat;
            Lng = lng;
        }

        public double Lat { get; set; }
        public double Lng { get; set; }
    }
}

namespace GMap.NET.WindowsForms
{
    public class GMapOverlay
    {
        public GMapOverlay(string id)
        {
            Id = id;
        }

        public string Id { get; }
        public List<object> Markers { get; } = new List<object>();
        public List<object> Polygons { get; } = new List<object>();
        public List<GMapRoute> Routes { get; } = new List<GMapRoute>();
    }

    public class GMapRoute
    {
        public GMapRoute(IEnumerable<PointLatLng> points, string name)
        {
            Points = new List<PointLatLng>(points);
            Name = name;
        }

        public List<PointLatLng> Points { get; }
        public string Name { get; }
        public Pen Stroke { get; set; }
    }

    public class GMapControl : Control
    {
        public List<GMapOverlay> Overlays { get; } = new List<GMapOverlay>();
    }
}
