/*
 * Exercises the RRT* planner and the shapes it avoids. The path tests put a circle obstacle midway
 * between start and goal and check the returned point list. A shape test checks containment for a
 * concave polygon and a circle.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using PathPlanningPlugin.Algorithm;
using Xunit;

namespace PathPlanningPlugin.Tests
{
    public class PlannerTests
    {
        [Theory]
        [InlineData(700, 700)]
        [InlineData(1000, 0)] // start and goal share Y: the way around leaves their box
        public void PlanPathGoesAroundACircleBetweenStartAndGoal(double goalX, double goalY)
        {
            var start = new Point2D(0, 0);
            var goal = new Point2D(goalX, goalY);
            // The circle sits on the straight line's midpoint, for example (350, 350) for goal
            // (700, 700), so a direct two-point path would cross it.
            var circle = new Circle(new Point2D(goalX / 2, goalY / 2), 150);

            List<Point2D> path = new RRTStar(60, 0.1, 100, 1000)
                .PlanPath(start, goal, new List<IShape> { circle }, CancellationToken.None);

            Assert.True(path.Count > 2);
            Assert.Equal(start, path[0]);
            Assert.Equal(goal, path[path.Count - 1]);
            for (int i = 1; i < path.Count; i++)
                Assert.True(Geo.SegmentDistance(circle.Position, path[i - 1], path[i]) > circle.Radius - 0.5);
        }

        [Fact]
        public void CancelledPlanGivesTheStraightLine()
        {
            var obstacles = new List<IShape> { new Circle(new Point2D(350, 350), 150) };
            // The token is cancelled before planning starts, and the result is just start and
            // goal, even though that line crosses the circle.
            List<Point2D> path = new RRTStar().PlanPath(new Point2D(0, 0), new Point2D(700, 700), obstacles, new CancellationToken(true));

            Assert.Equal(new[] { new Point2D(0, 0), new Point2D(700, 700) }, path);
        }

        [Fact]
        public void ShapesContainTheirInsideAndRim()
        {
            // A U shape open to the top: its notch between x 1 and 2 is outside.
            var u = new Polygon(new List<Point2D>
            {
                new Point2D(0, 0), new Point2D(3, 0), new Point2D(3, 3), new Point2D(2, 3),
                new Point2D(2, 1), new Point2D(1, 1), new Point2D(1, 3), new Point2D(0, 3),
            });
            Assert.True(u.Contains(0.5, 2));
            Assert.True(u.Contains(2.5, 2));
            Assert.True(u.Contains(1.5, 0.5));
            // (1.5, 2) lies in the notch, while (1.5, 0.5) lies in the bar below it.
            Assert.False(u.Contains(1.5, 2));
            Assert.False(u.Contains(4, 1));

            var circle = new Circle(new Point2D(10, 10), 5);
            // (15, 10) is exactly 5 from the centre, so the rim counts as inside.
            Assert.True(circle.Contains(15, 10));
            Assert.False(circle.Contains(15.01, 10));
        }
    }
}
