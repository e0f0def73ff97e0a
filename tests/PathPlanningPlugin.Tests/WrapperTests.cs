/*
 * Checks the planner wrapper's point lists. Waypoints added in order come back as parallel
 * latitude, longitude and altitude lists. A fresh GetInstance call starts from an empty planner.
 */
using System;
using System.IO;
using Xunit;

namespace PathPlanningPlugin.Tests
{
    public class WrapperTests : IDisposable
    {
        /// <summary>
        /// Captured per test instance, since xUnit builds one for each test, so Dispose can restore
        /// the working directory whatever a test changed.
        /// </summary>
        readonly string previous = Directory.GetCurrentDirectory();

        public void Dispose()
        {
            Directory.SetCurrentDirectory(previous);
        }

        [Fact]
        public void PlannedPointsAreTheWaypointsInOrder()
        {
            PathPlannerWrapper planner = PathPlannerWrapper.GetInstance();
            planner.addWaypoint(51.715, 8.750, 50);
            planner.addWaypoint(51.718, 8.755, 70);
            // The fence sits between the waypoints but must not appear among the points.
            planner.addFence(51.716, 8.752, 0, 5004, 150, false);
            planner.addWaypoint(51.721, 8.760, 60);
            planner.getPoints();

            Assert.Equal(new[] { 51.715, 51.718, 51.721 }, planner.lats);
            Assert.Equal(new[] { 8.750, 8.755, 8.760 }, planner.lngs);
            Assert.Equal(new[] { 50.0, 70.0, 60.0 }, planner.alts);
        }

        [Fact]
        public void GetInstanceCleansThePlanner()
        {
            PathPlannerWrapper.GetInstance().addWaypoint(51.715, 8.750, 50);

            PathPlannerWrapper planner = PathPlannerWrapper.GetInstance();
            planner.getPoints();

            Assert.Empty(planner.lats);
            Assert.Empty(planner.alts);
        }
    }
}
