using System;

namespace PathPlanningPlugin.Algorithm
{
    /// <summary>
    /// A point in the planner's plane, in UTM metres.
    /// </summary>
    public struct Point2D
    {
        public double X { get; }
        public double Y { get; }

        public Point2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// The vector from b to a.
        /// </summary>
        public static Vector2D operator -(Point2D a, Point2D b)
        {
            return new Vector2D(a.X - b.X, a.Y - b.Y);
        }
    }

    public struct Vector2D
    {
        public double X { get; }
        public double Y { get; }

        public Vector2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double Magnitude => Math.Sqrt(X * X + Y * Y);

        public Vector2D Normalized()
        {
            return new Vector2D(X / Magnitude, Y / Magnitude);
        }
    }
}
