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
    }
}
