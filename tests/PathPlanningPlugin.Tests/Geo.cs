using System;
using PathPlanningPlugin.Algorithm;

namespace PathPlanningPlugin.Tests
{
    static class Geo
    {
        /// <summary>Distance from p to the segment a-b.</summary>
        public static double SegmentDistance(Point2D p, Point2D a, Point2D b)
        {
            Vector2D ab = b - a, ap = p - a;
            double t = Math.Max(0, Math.Min(1, (ap.X * ab.X + ap.Y * ab.Y) / (ab.X * ab.X + ab.Y * ab.Y)));
            return (p - new Point2D(a.X + t * ab.X, a.Y + t * ab.Y)).Magnitude;
        }

        /// <summary>lat/lng as metres east and north of (lat0, lng0), on a plane good for a few km.</summary>
        public static Point2D Metres(double lat0, double lng0, double lat, double lng)
        {
            const double metresPerDegree = 6371008.8 * Math.PI / 180;
            return new Point2D((lng - lng0) * metresPerDegree * Math.Cos(lat0 * Math.PI / 180), (lat - lat0) * metresPerDegree);
        }
    }
}
