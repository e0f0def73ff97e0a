/*
 * Drives Get Path on the panel through the shared host mission. Each test fills MainView.Mission
 * with waypoints and fences, opens the panel, presses the plan button and pumps the UI until the
 * mission is replaced or a wait runs out. The checks cover a route bent around an exclusion
 * circle, the finish options' first and last waypoints, a plan that throws, and a mission too
 * short to plan.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using gdGCS;
using gdGCS.MissionStorage;
using PathPlanningPlugin.Algorithm;
using Utilities;
using Xunit;

namespace PathPlanningPlugin.Tests
{
    public class GetPathTests
    {
        /// <summary>
        /// Start and Goal are plain waypoints (command 16). GetPath uses that command at index 0 to
        /// tell the input mission from a planned one.
        /// </summary>
        static readonly Locationwp Start = new Locationwp { id = 16, lat = 51.71500, lng = 8.75000, alt = 50 };
        static readonly Locationwp Goal = new Locationwp { id = 16, lat = 51.72136, lng = 8.76026, alt = 50 };
        /// <summary>
        /// Command 5004 is an exclusion circle of radius p1 = 150 m. Its centre is the midpoint of
        /// Start and Goal: (51.71500 + 51.72136) / 2 = 51.71818 and (8.75000 + 8.76026) / 2 =
        /// 8.75513, so the straight leg runs through it.
        /// </summary>
        static readonly Locationwp Circle = new Locationwp { id = 5004, lat = 51.71818, lng = 8.75513, p1 = 150 };

        static void SetMission(IEnumerable<Locationwp> waypoints, params Locationwp[] fences)
        {
            MainView.Mission.ClearWaypoints();
            MainView.Mission.AddWPRange(waypoints.ToList(), false);
            MainView.Mission.GetGeoFences().Clear();
            MainView.Mission.GetGeoFences().AddRange(fences.Select(f => new GeoFence { Waypoint = f }));
        }

        /// <summary>Presses Get Path and pumps the UI until the mission is replaced; returns it.</summary>
        static List<Locationwp> GetPath(PathPlanningUI panel, params string[] boxes)
        {
            // A click toggles a box, and a panel kept open between calls keeps its boxes. So the
            // boxes checked in a later call also depend on earlier calls.
            foreach (string box in boxes)
                Host.Click(Host.Find<CheckBox>(panel, box));
            Host.Click(Host.Find<Button>(panel, "BTN_Plan"));
            // A plan starts with a takeoff command, not 16. The wait allows 15 s and fails the
            // test if the mission is still unchanged.
            Assert.True(Host.PumpUntil(() => MainView.Mission.GetWaypoint(0).Waypoint.id != 16, 15000));
            return Enumerable.Range(0, MainView.Mission.WaypointCount).Select(i => MainView.Mission.GetWaypoint(i).Waypoint).ToList();
        }

        static void AssertAt(Locationwp expected, Locationwp actual)
        {
            // Six decimal places of a degree, about 0.1 m of latitude.
            Assert.Equal(expected.lat, actual.lat, 6);
            Assert.Equal(expected.lng, actual.lng, 6);
        }

        [Fact]
        public void GetPathReplacesTheMissionWithARouteAroundTheExclusionCircle()
        {
            SetMission(new[] { Start, Goal }, Circle);
            var panel = Host.OpenPanel();
            try
            {
                List<Locationwp> mission = GetPath(panel);

                Assert.True(mission.Count > 2);
                Assert.Equal((ushort)MAV_CMD.TAKEOFF, mission[0].id);
                AssertAt(Start, mission[0]);
                AssertAt(Goal, mission.Last());
                // Centre and legs are laid on one flat plane around Start. The 1 m slack allows
                // for the small gap between this approximation and the planner's own coordinates.
                Point2D centre = Geo.Metres(Start.lat, Start.lng, Circle.lat, Circle.lng);
                for (int i = 1; i < mission.Count; i++)
                {
                    Point2D a = Geo.Metres(Start.lat, Start.lng, mission[i - 1].lat, mission[i - 1].lng);
                    Point2D b = Geo.Metres(Start.lat, Start.lng, mission[i].lat, mission[i].lng);
                    Assert.True(Geo.SegmentDistance(centre, a, b) > Circle.p1 - 1, $"leg {i} crosses the circle");
                }
                // Waypoints between takeoff and goal are expected at 70 m, even though Start and
                // Goal are at 50 m.
                Assert.All(mission.Skip(1).Take(mission.Count - 2), wp => Assert.Equal(70f, wp.alt));
            }
            finally
            {
                Host.Close(panel);
            }
        }

        [Fact]
        public void FinishOptionsSetTheLastWaypoint()
        {
            var panel = Host.OpenPanel();
            try
            {
                SetMission(new[] { Start, Goal });
                // With CB_Land, the last waypoint becomes a LAND at altitude 0.
                Locationwp land = GetPath(panel, "CB_Land").Last();
                Assert.Equal((ushort)MAV_CMD.LAND, land.id);
                Assert.Equal(0f, land.alt);

                SetMission(new[] { Start, Goal });
                List<Locationwp> vtol = GetPath(panel, "CB_Vtol");
                Assert.Equal((ushort)MAV_CMD.VTOL_TAKEOFF, vtol[0].id);
                Assert.Equal((ushort)MAV_CMD.VTOL_LAND, vtol.Last().id);

                SetMission(new[] { Start, Goal });
                // The loiter finish stays at the goal as an unlimited loiter with p3 = 100.
                Locationwp loiter = GetPath(panel, "CB_Copter", "CB_Loiter").Last();
                Assert.Equal((ushort)MAV_CMD.LOITER_UNLIM, loiter.id);
                Assert.Equal(100f, loiter.p3);
                AssertAt(Goal, loiter);

                SetMission(new[] { Start, Goal });
                List<Locationwp> goBack = GetPath(panel, "CB_Go_Back");
                // Back to the takeoff entry at the first waypoint; thinning runs after the route is
                // mirrored, so its 140 degree rule may drop the turn back at the goal.
                Assert.True(goBack.Count > 2);
                // Locationwp is a struct, so Equal compares every field: the route must end on an
                // exact copy of its first entry.
                Assert.Equal(goBack[0], goBack.Last());
            }
            finally
            {
                Host.Close(panel);
            }
        }

        [Fact]
        public void AFailingPlanLeavesTheMissionAndGetPathReady()
        {
            // A polygon fence without its vertex list makes the plan throw on the worker thread.
            SetMission(new[] { Start, Goal });
            // With Bounds null, the polygon branch of the fence check throws at Bounds.Select.
            MainView.Mission.GetGeoFences().Add(new GeoFence { Waypoint = new Locationwp { id = 5002 }, Bounds = null });
            var panel = Host.OpenPanel();
            try
            {
                var plan = Host.Find<Button>(panel, "BTN_Plan");
                Host.Click(plan);
                // The test waits up to 5 s for the plan button to be enabled again; the mission
                // must then still be the two input waypoints.
                Assert.True(Host.PumpUntil(() => plan.Enabled, 5000));
                Assert.Equal(new[] { Start, Goal }, new[] { MainView.Mission.GetWaypoint(0).Waypoint, MainView.Mission.GetWaypoint(1).Waypoint });
            }
            finally
            {
                Host.Close(panel);
            }
        }

        [Fact]
        public void GetPathLeavesAOneWaypointMissionAsItWas()
        {
            SetMission(new[] { Start }, Circle);
            var panel = Host.OpenPanel();
            try
            {
                Host.Click(Host.Find<Button>(panel, "BTN_Plan"));
                // A condition that is never true makes this a plain 500 ms pump, time for a plan
                // to have been written had one started.
                Host.PumpUntil(() => false, 500);
                Assert.Equal(1, MainView.Mission.WaypointCount);
                Assert.Equal(Start, MainView.Mission.GetWaypoint(0).Waypoint);
            }
            finally
            {
                Host.Close(panel);
            }
        }
    }
}
