// Stand-in for the host ground control station (gdGCS): the plug-in interface, the main view with
// its map and mission, and the mission store. The link to the vehicle is not rebuilt: writing the
// mission prints it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DarkUI.Docking;
using GMap.NET.WindowsForms;
using gdGCS.MissionStorage;
using Utilities;

namespace GDPlugin
{
    public interface IPlugin
    {
        DarkToolWindow pluginUI { get; set; }
        string Name { get; }
        string MenuPath { get; }
        void Run();
        void RunOnStart();
        void RunOnClose();
    }
}

namespace gdGCS
{
    public static class MainView
    {
        public static DockMap _dockMap = new DockMap();
        public static Mission Mission = new Mission();
    }

    public class DockMap
    {
        public GDMap GDMap { get; } = new GDMap();
    }

    public class GDMap
    {
        public GMapControl MapControl { get; } = new GMapControl();
    }
}

namespace gdGCS.MissionStorage
{
    public class MissionItem
    {
        public Locationwp Waypoint;
    }

    public class Mission
    {
        public enum Action { WRITE_PARTIAL_LIST }

        private readonly List<MissionItem> waypoints = new List<MissionItem>();
        private readonly List<GeoFence> geoFences = new List<GeoFence>();

        public int WaypointCount => waypoints.Count;
        public MissionItem GetWaypoint(int index) => waypoints[index];
        public MissionItem GetLastWaypoint() => waypoints[waypoints.Count - 1];
        public List<GeoFence> GetGeoFences() => geoFences;
        public void ClearWaypoints() => waypoints.Clear();

        public void AddWPRange(List<Locationwp> list, bool update)
        {
            waypoints.AddRange(list.Select(wp => new MissionItem { Waypoint = wp }));
        }

        /// <summary>Prints each waypoint that would be written to the vehicle from index on.</summary>
        public void ForceMissionUpdate(int index, Action action)
        {
            for (int i = index; i < waypoints.Count; i++)
            {
                Locationwp wp = waypoints[i].Waypoint;
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
                    "{0} WP {1}: cmd {2} lat {3:F7} lng {4:F7} alt {5:F1}", action, i, wp.id, wp.lat, wp.lng, wp.alt));
            }
        }
    }

    public class GeoFence
    {
        public enum MISSION_CMD : ushort
        {
            FENCE_POLYGON_VERTEX_INCLUSION = 5001,
            FENCE_POLYGON_VERTEX_EXCLUSION = 5002,
            FENCE_CIRCLE_INCLUSION = 5003,
            FENCE_CIRCLE_EXCLUSION = 5004,
        }

        public Locationwp Waypoint;
        public List<PointLatLngAlt> Bounds = new List<PointLatLngAlt>();

        /// <summary>
        /// True where the straight leg enters an exclusion fence or leaves an inclusion fence.
        /// Works in metres on a plane around the leg's start.
        /// </summary>
        public bool CheckGeofenceViolationVector(PointLatLngAlt from, PointLatLngAlt to)
        {
            double[] a = { 0, 0 };
            double[] b = Local(from, to);
            switch ((MISSION_CMD)Waypoint.id)
            {
                case MISSION_CMD.FENCE_CIRCLE_EXCLUSION:
                    return SegmentDistance(Local(from, Waypoint.toLatLonAlt()), a, b) <= Waypoint.p1;
                case MISSION_CMD.FENCE_CIRCLE_INCLUSION:
                    var centre = Waypoint.toLatLonAlt();
                    return centre.GetDistance(from) > Waypoint.p1 || centre.GetDistance(to) > Waypoint.p1;
                case MISSION_CMD.FENCE_POLYGON_VERTEX_EXCLUSION:
                case MISSION_CMD.FENCE_POLYGON_VERTEX_INCLUSION:
                    List<double[]> poly = Bounds.Select(p => Local(from, p)).ToList();
                    bool aInside = Inside(poly, a), bInside = Inside(poly, b);
                    if ((MISSION_CMD)Waypoint.id == MISSION_CMD.FENCE_POLYGON_VERTEX_INCLUSION)
                        return !aInside || !bInside;
                    if (aInside || bInside)
                        return true;
                    for (int i = 0, j = poly.Count - 1; i < poly.Count; j = i++)
                    {
                        if (Cross(poly[j], poly[i], a) * Cross(poly[j], poly[i], b) < 0
                            && Cross(a, b, poly[j]) * Cross(a, b, poly[i]) < 0)
                            return true;
                    }
                    return false;
            }
            return false;
        }

        private static double[] Local(PointLatLngAlt origin, PointLatLngAlt p)
        {
            double d = origin.GetDistance(p);
            double bearing = origin.GetBearing(p) * Math.PI / 180;
            return new[] { d * Math.Sin(bearing), d * Math.Cos(bearing) };
        }

        private static double Cross(double[] o, double[] p, double[] q)
        {
            return (p[0] - o[0]) * (q[1] - o[1]) - (p[1] - o[1]) * (q[0] - o[0]);
        }

        private static double SegmentDistance(double[] p, double[] a, double[] b)
        {
            double dx = b[0] - a[0], dy = b[1] - a[1];
            double len2 = dx * dx + dy * dy;
            double t = len2 == 0 ? 0 : Math.Max(0, Math.Min(1, ((p[0] - a[0]) * dx + (p[1] - a[1]) * dy) / len2));
            return Math.Sqrt(Math.Pow(a[0] + t * dx - p[0], 2) + Math.Pow(a[1] + t * dy - p[1], 2));
        }

        private static bool Inside(List<double[]> poly, double[] p)
        {
            bool c = false;
            for (int i = 0, j = poly.Count - 1; i < poly.Count; j = i++)
            {
                if ((poly[i][1] > p[1]) != (poly[j][1] > p[1])
                    && p[0] < (poly[j][0] - poly[i][0]) * (p[1] - poly[i][1]) / (poly[j][1] - poly[i][1]) + poly[i][0])
                    c = !c;
            }
            return c;
        }
    }
}
