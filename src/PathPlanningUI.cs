/*
 * Builds a docked WinForms panel that turns the current mission's first and last waypoints into a
 * planned route around geofences and replaces the mission with it. Text boxes and radio-style
 * check boxes write into private fields as the user edits them, and planning reads those fields
 * later. Pressing the plan button runs PlanMission on a worker thread with a 10 s limit; it feeds
 * geofences to RRTStar, then runs the raw path through ConvertToWaypoints,
 * CalculateWaypointsPadding and SampleMission in that order. A separate corridor menu loads
 * corridor files from the user's gdGCS folder and draws them on a map overlay that sits below the
 * other overlays.
 */
using System;
using System.Linq;
using PathPlanningPlugin.Algorithm;
using PathPlanningPlugin.Corridors;
using gdGCS.MissionStorage;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Utilities;
using DarkUI.Forms;

namespace PathPlanningPlugin
{
    public partial class PathPlanningUI : DarkUI.Docking.DarkToolWindow
    {
        /// <summary>
        /// Personal documents folder plus "gdGCS"; the corridor code below builds this same folder
        /// path itself.
        /// </summary>
        public string jsonPath = 
            System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) 
            + System.IO.Path.DirectorySeparatorChar + "gdGCS";

        /// <summary>
        /// Starts at the enum's default value. ToggleAircraftType runs at construction, so this
        /// field, not the designer's check marks, decides which aircraft box appears checked.
        /// </summary>
        private AIRCRAFT_TYPE m_aircraftType;
        private TERRAIN_TYPE m_terrainType = TERRAIN_TYPE.NORMAL;
        /// <summary>
        /// Also starts at the enum default and overrides the designer's initial check marks once
        /// ToggleFinishType runs.
        /// </summary>
        private MISSION_FINISH_TYPE m_finishType;

        private double m_maxAglParam = 120.0;
        private double m_minAglParam = 70.0;
        private double m_obstaclePadding = 30.0;
        /// <summary>
        /// Only an initial value. The NORMAL terrain preset, applied during construction, changes
        /// it to 60 (see ToggleTerrainMode).
        /// </summary>
        private int m_stepSize = 50;
        private int m_maxIterations = 1000;

        private PathPlannerCorridor corridor = new PathPlannerCorridor();
        public GMap.NET.WindowsForms.GMapOverlay corridorOverlay = new GMap.NET.WindowsForms.GMapOverlay("corridorOverlay");

        /// <summary>
        /// Order matters: HookEvents must run after InitializeComponent has created the controls,
        /// and the overlay is added to the map only after the menu is hooked.
        /// </summary>
        public PathPlanningUI()
        {
            InitializeComponent();
            Text = "Path Planner Tool";
            HookEvents();
            HookCorridorSelectMenu();
            CreateCorridorOverlay();
        }

        /// <summary>
        /// Boxes are filled from the fields before any TextChanged handler is attached, so these
        /// writes leave the fields unchanged and replace the designer's default texts.
        /// </summary>
        void HookEvents()
        {
            TB_MaxAGL.Text = m_maxAglParam.ToString("0.00");
            TB_MinAGL.Text = m_minAglParam.ToString("0.00");
            TB_ObstaclePadding.Text = m_obstaclePadding.ToString("0.00");
            TB_StepSize.Text = m_stepSize.ToString();
            TB_MaxIterations.Text = m_maxIterations.ToString();

            // On text that does not parse, including an empty box, the box falls back to the last
            // valid value. That write raises TextChanged again, and this time it parses, so the
            // field keeps its old value.
            TB_MaxAGL.TextChanged += (s, e) =>
            {
                if (double.TryParse((s as System.Windows.Forms.TextBox).Text, out double result))
                    m_maxAglParam = result;
                else
                    (s as System.Windows.Forms.TextBox).Text = m_maxAglParam.ToString("0.00");
            };
            TB_MinAGL.TextChanged += (s, e) =>
            {
                if (double.TryParse((s as System.Windows.Forms.TextBox).Text, out double result))
                    m_minAglParam = result;
                else
                    (s as System.Windows.Forms.TextBox).Text = m_minAglParam.ToString("0.00");
            };
            TB_ObstaclePadding.TextChanged += (s, e) =>
            {
                if (double.TryParse((s as System.Windows.Forms.TextBox).Text, out double result))
                    m_obstaclePadding = result;
                else
                    (s as System.Windows.Forms.TextBox).Text = m_obstaclePadding.ToString("0.00");
            };
            // int.TryParse writes 0 to the out field when the text does not parse, so an empty or
            // non-numeric box sets step size or iterations to 0 rather than keeping the previous
            // value.
            TB_StepSize.TextChanged += (s, e) => { int.TryParse((s as System.Windows.Forms.TextBox).Text, out m_stepSize); };
            TB_MaxIterations.TextChanged += (s, e) => { int.TryParse((s as System.Windows.Forms.TextBox).Text, out m_maxIterations); };

            // The check boxes act as radio groups: each Click handler stores the choice and then
            // redraws every box in its group from that field. Clicking the box that is already
            // checked therefore leaves it checked.
            ToggleAircraftType();
            CB_Vtol.Click += (s, e) =>
            {
                m_aircraftType = AIRCRAFT_TYPE.VTOL;
                ToggleAircraftType();
            };
            CB_Copter.Click += (s, e) =>
            {
                m_aircraftType = AIRCRAFT_TYPE.COPTER;
                ToggleAircraftType();
            };
            // Runs after the TB_StepSize handler is attached, so the preset written here reaches
            // m_stepSize: with NORMAL, the box shows 60 and m_stepSize becomes 60.
            ToggleTerrainMode();
            CB_TFlat.Click += (s, e) =>
            {
                m_terrainType = TERRAIN_TYPE.FLAT;
                ToggleTerrainMode();
            };
            CB_TNormal.Click += (s, e) =>
            {
                m_terrainType = TERRAIN_TYPE.NORMAL;
                ToggleTerrainMode();
            };
            CB_TComplex.Click += (s, e) =>
            {
                m_terrainType = TERRAIN_TYPE.COMPLEX;
                ToggleTerrainMode();
            };
            CB_TExtreme.Click += (s, e) =>
            {
                m_terrainType = TERRAIN_TYPE.EXTREME;
                ToggleTerrainMode();
            };
            ToggleFinishType();
            CB_Simple_WP.Click += (s, e) =>
            {
                m_finishType = MISSION_FINISH_TYPE.SIMPLE_WP;
                ToggleFinishType();
            };
            CB_Land.Click += (s, e) =>
            {
                m_finishType = MISSION_FINISH_TYPE.LAND;
                ToggleFinishType();
            };
            CB_Loiter.Click += (s, e) =>
            {
                m_finishType = MISSION_FINISH_TYPE.LOITER;
                ToggleFinishType();
            };
            CB_Go_Back.Click += (s, e) =>
            {
                m_finishType = MISSION_FINISH_TYPE.GO_BACK;
                ToggleFinishType();
            };
        }

        void ToggleAircraftType()
        {
            CB_Copter.Checked = false;
            CB_Vtol.Checked = false;

            switch (m_aircraftType)
            {
                case AIRCRAFT_TYPE.COPTER:
                    CB_Copter.Checked = true;
                    break;
                case AIRCRAFT_TYPE.VTOL:
                    CB_Vtol.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Besides updating the check marks, each terrain choice overwrites the step size, so a
        /// value typed by hand is lost when a terrain box is clicked. Presets: FLAT 100, NORMAL 60,
        /// COMPLEX 50, EXTREME 40. An unmatched value writes the current m_stepSize back.
        /// </summary>
        void ToggleTerrainMode()
        {
            CB_TFlat.Checked = false;
            CB_TNormal.Checked = false;
            CB_TComplex.Checked = false;
            CB_TExtreme.Checked = false;

            int presetStepSize = m_stepSize;
            switch (m_terrainType)
            {
                case TERRAIN_TYPE.FLAT:
                    CB_TFlat.Checked = true;
                    presetStepSize = 100;
                    break;
                case TERRAIN_TYPE.NORMAL:
                    CB_TNormal.Checked = true;
                    presetStepSize = 60;
                    break;
                case TERRAIN_TYPE.COMPLEX:
                    CB_TComplex.Checked = true;
                    presetStepSize = 50;
                    break;
                case TERRAIN_TYPE.EXTREME:
                    CB_TExtreme.Checked = true;
                    presetStepSize = 40;
                    break;
            }
            // Setting Text raises TextChanged, which parses the preset into m_stepSize.
            TB_StepSize.Text = presetStepSize.ToString();
        }

        void ToggleFinishType()
        {
            CB_Simple_WP.Checked = false;
            CB_Land.Checked = false;
            CB_Loiter.Checked = false;
            CB_Go_Back.Checked = false;

            switch (m_finishType)
            {
                case MISSION_FINISH_TYPE.SIMPLE_WP:
                    CB_Simple_WP.Checked = true;
                    break;
                case MISSION_FINISH_TYPE.LAND:
                    CB_Land.Checked = true;
                    break;
                case MISSION_FINISH_TYPE.LOITER:
                    CB_Loiter.Checked = true;
                    break;
                case MISSION_FINISH_TYPE.GO_BACK:
                    CB_Go_Back.Checked = true;
                    break;
            }
        }

        #region Corridor

        void HookCorridorSelectMenu()
        {
            CorridorMenu.ItemClicked += CorridorMenu_ItemClicked;
            BTN_Corridor.Click += BTN_Corridor_Click;
        }

        /// <summary>
        /// The menu is rebuilt on every click so it lists corridor files added since the last
        /// click. It opens at the button's bottom-left corner, converted to screen coordinates.
        /// </summary>
        private void BTN_Corridor_Click(object sender, EventArgs e)
        {
            InitCorridorMenu();

            var btn = (DarkUI.Controls.DarkButton)sender;
            System.Drawing.Point p = new System.Drawing.Point(0, btn.Height);
            p = btn.PointToScreen(p);
            CorridorMenu.Show(p);
        }

        /// <summary>
        /// The "[None]" entry clears all loaded corridors. Any other entry is taken as a file name
        /// in the gdGCS folder and loaded. Either way the overlay is redrawn afterwards.
        /// </summary>
        private void CorridorMenu_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            System.Windows.Forms.ToolStripItem item = e.ClickedItem;

            if (item.Text.Contains("[None]"))
                corridor.Clear();
            else
            {
                string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal)
                    + System.IO.Path.DirectorySeparatorChar
                    + "gdGCS" + System.IO.Path.DirectorySeparatorChar + item.Text;
                corridor.LoadCorridorsFromFile(path);
            }
            UpdateCorridor();
        }

        /// <summary>
        /// Lists only files ending in .corridor directly in the gdGCS folder. Directory.GetFiles
        /// throws if that folder does not exist.
        /// </summary>
        private void InitCorridorMenu()
        {
            CorridorMenu.Items.Clear();
            CorridorMenu.Items.Add("[None]");

            string[] cfiles = System.IO.Directory.GetFiles(
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal)
                + System.IO.Path.DirectorySeparatorChar
                + "gdGCS" + System.IO.Path.DirectorySeparatorChar, "*.corridor");
            foreach (string cfile in cfiles)
            {
                // Path.GetFileName keeps just the file name for the menu text on any platform.
                var file = System.IO.Path.GetFileName(cfile);
                CorridorMenu.Items.Add(file);
            }
        }

        void CreateCorridorOverlay()
        {
            // The Contains check prevents inserting the overlay twice. Inserting at index 0 places
            // it first in the map's overlay list, so other overlays draw over the corridors.
            if (!gdGCS.MainView._dockMap.GDMap.MapControl.Overlays.Contains(corridorOverlay))
                gdGCS.MainView._dockMap.GDMap.MapControl.Overlays.Insert(0, corridorOverlay);
        }

        /// <summary>
        /// Clears markers, polygons and routes before redrawing, so the overlay only ever holds the
        /// currently loaded corridors: one 5-px route per corridor, in that corridor's colour.
        /// </summary>
        void UpdateCorridor()
        {
            corridorOverlay.Markers.Clear();
            corridorOverlay.Polygons.Clear();
            corridorOverlay.Routes.Clear();

            for (int i = 0; i < corridor.CorridorsCount; i++)
            {
                var route = new GMap.NET.WindowsForms.GMapRoute(corridor.GetCorridorPath(i).ToPLL(), $"CorridorNr.{i}");
                var color = corridor.GetCorridorColor(i);
                route.Stroke = new System.Drawing.Pen(color, 5);
                corridorOverlay.Routes.Add(route);
            }
        }

        #endregion

        #region Plan

        bool _taskRunning = false;
        /// <summary>
        /// The setter does nothing unless the value changes. Otherwise it marshals the button
        /// update to the UI thread with Invoke, which waits until the update has run. The plan
        /// button stays disabled while a plan is in progress, and TaskRunning also blocks re-entry
        /// in the click handler.
        /// </summary>
        private bool TaskRunning
        {
            get { return _taskRunning; }
            set
            {
                if (_taskRunning != value)
                {
                    _taskRunning = value;
                    this.Invoke((System.Windows.Forms.MethodInvoker)delegate
                    {
                        BTN_Plan.Enabled = !_taskRunning;
                    });
                }
            }
        }

        private async void BTN_Plan_Click(object sender, EventArgs e)
        {
            int timeout = 10000;
            if (TaskRunning)
                return;
            // Planning needs both a start and a goal waypoint. PlanMission repeats this check
            // because it runs later, on a worker thread, against the live mission.
            if (gdGCS.MainView.Mission.WaypointCount < 2)
                return;

            var cts = new CancellationTokenSource();
            CancellationToken token = cts.Token;
            TaskRunning = true;

            // PlanMission reads the mission, the geofences and the UI-backed fields from the
            // worker thread, using whatever values they hold while it runs.
            Task<List<Locationwp>> planTask = Task.Run(() => {
                return PlanMission(token);
            });

            // The plan gets 10 s. On timeout the token is cancelled and the late result is never
            // applied. The existing mission is replaced only when a non-empty result arrives in
            // time; a plan that throws leaves it as it was.
            if (await Task.WhenAny(planTask, Task.Delay(timeout)) == planTask && planTask.Status == TaskStatus.RanToCompletion)
            {
                var result = planTask.Result;
                if (result.Count > 0)
                {
                    gdGCS.MainView.Mission.ClearWaypoints();
                    gdGCS.MainView.Mission.AddWPRange(result, true);
                    gdGCS.MainView.Mission.ForceMissionUpdate(0, Mission.Action.WRITE_PARTIAL_LIST);
                }
            }
            else
            {
                cts.Cancel();
            }

            // Cancelling a second time after the timeout branch has already done so has no further
            // effect. After a successful plan, this call signals a token that is no longer
            // observed.
            cts.Cancel();
            TaskRunning = false;
        }

        /// <summary>
        /// Returns an empty list when there is nothing to plan or the planner yields no path. In
        /// that case the click handler leaves the mission unchanged.
        /// </summary>
        private List<Locationwp> PlanMission(CancellationToken cancellationToken)
        {
            if (gdGCS.MainView.Mission.WaypointCount < 2)
                return new List<Locationwp>();

            // Start and goal from mission waypoints
            Locationwp start_waypoint = gdGCS.MainView.Mission.GetWaypoint(0).Waypoint;
            Locationwp goal_waypoint = gdGCS.MainView.Mission.GetLastWaypoint().Waypoint;

            PointLatLngAlt start = start_waypoint.toLatLonAlt();
            PointLatLngAlt goal = goal_waypoint.toLatLonAlt();

            // Planning works in flat UTM metres. Start and goal are converted separately, and
            // ConvertToWaypoints converts results back using the start's zone.
            double[] startUTM = start.ToUTM();
            double[] goalUTM = goal.ToUTM();
            List<IShape> environment = new List<IShape>();

            // Convert geofences to IShapes
            foreach (gdGCS.MissionStorage.GeoFence fence in gdGCS.MainView.Mission.GetGeoFences())
            {
                switch (fence.Waypoint.id)
                {
                    // Inclusion Polygon
                    case ((ushort)gdGCS.MissionStorage.GeoFence.MISSION_CMD.FENCE_POLYGON_VERTEX_INCLUSION):
                    // Exclusion Polygon
                    case ((ushort)gdGCS.MissionStorage.GeoFence.MISSION_CMD.FENCE_POLYGON_VERTEX_EXCLUSION):
                        List<Point2D> points = new List<Point2D>();

                        foreach (var vertex in fence.Bounds)
                        {
                            double[] point = vertex.ToUTM();
                            // Only exclusion polygons keep their vertices. For an inclusion
                            // polygon this condition drops every vertex, and an empty Polygon is
                            // still added to the environment.
                            if (fence.Waypoint.id != ((ushort)gdGCS.MissionStorage.GeoFence.MISSION_CMD.FENCE_POLYGON_VERTEX_INCLUSION))
                                points.Add(new Point2D(point[0], point[1]));
                        }
                        IShape polygon = new Polygon(points);
                        environment.Add(polygon);
                        break;

                    // Inclusion Circle
                    case ((ushort)gdGCS.MissionStorage.GeoFence.MISSION_CMD.FENCE_CIRCLE_INCLUSION):
                    // Exclusion Circle
                    case ((ushort)gdGCS.MissionStorage.GeoFence.MISSION_CMD.FENCE_CIRCLE_EXCLUSION):
                        double[] center = fence.Waypoint.toLatLonAlt().ToUTM();
                        // The fence's p1 parameter is used as the circle radius in metres. Only
                        // exclusion circles become obstacles; inclusion circles and any other
                        // fence ids add nothing.
                        double radius = fence.Waypoint.p1;

                        if (fence.Waypoint.id != ((ushort)gdGCS.MissionStorage.GeoFence.MISSION_CMD.FENCE_CIRCLE_INCLUSION))
                        {
                            Circle circle = new Circle(new Point2D(center[0], center[1]), radius);
                            environment.Add(circle);
                        }
                        break;
                }
            }

            // Plan path
            RRTStar search = new RRTStar(stepSize: m_stepSize, goalBias: 0.1, minDistToGoal: 100, maxIterations: m_maxIterations);
            List<Point2D> rawPath = search.PlanPath(new Point2D(startUTM[0], startUTM[1]), new Point2D(goalUTM[0], goalUTM[1]), environment, cancellationToken);
            // Convert path to waypoints
            List<Locationwp> waypoints = ConvertToWaypoints(rawPath, start, goal);
            // Push waypoints away from circular exclusion geofences
            List<Locationwp> paddedWaypoints = CalculateWaypointsPadding(waypoints, m_obstaclePadding);
            // Skip waypoints if there is direct path to a waypoint
            return SampleMission(paddedWaypoints);
        }

        /// <summary>
        /// Maps each planned UTM point to a waypoint. Every point is converted back using the start
        /// point's UTM zone. Index 0 becomes a takeoff, the last index becomes the finish action,
        /// and every point between is a plain waypoint.
        /// </summary>
        List<Locationwp> ConvertToWaypoints(List<Point2D> plan, PointLatLngAlt start, PointLatLngAlt goal)
        {
            List<Locationwp> wps = new List<Locationwp>();
            if (plan == null)
                return wps;
            // convert to waypoints
            double start_terrain_alt = srtm.getAltitude(start.Lat, start.Lng, 16).alt; // MSL to Start WP Terrain Alt

            // A one-point plan yields only the takeoff, because i == 0 is tested before the finish
            // case. A null plan yields an empty list.
            for (var i = 0; i < plan.Count; i++)
            {
                Point2D xy = plan[i];
                var lla = new PointLatLngAlt(new utmpos(xy.X, xy.Y, new utmpos(start).zone));
                Locationwp waypoint = new Locationwp { id = (ushort)MAV_CMD.WAYPOINT, lat = lla.Lat, lng = lla.Lng, alt = (float)start.Alt, frame = (byte)MAV_FRAME.GLOBAL_RELATIVE_ALT };
                if (i == 0)
                {
                    waypoint.id = (m_aircraftType == AIRCRAFT_TYPE.COPTER) ? (ushort)MAV_CMD.TAKEOFF : (ushort)MAV_CMD.VTOL_TAKEOFF;
                    waypoint.p2 = (float)MAV_FRAME.GLOBAL_RELATIVE_ALT;
                    waypoint.alt = (float)start.Alt;
                    wps.Add(waypoint);
                }
                else if (i == plan.Count - 1) // finish wp
                {
                    switch (m_finishType)
                    {
                        case MISSION_FINISH_TYPE.LOITER:
                            waypoint.id = (ushort)MAV_CMD.LOITER_UNLIM;
                            waypoint.p1 = 0;
                            waypoint.p2 = float.NaN; // Empty
                            waypoint.p3 = 100; // Radius, positive for clockwise
                            waypoint.p4 = float.NaN; // Leave loiter circle at heading N/A
                            // Same relative-altitude rule as for intermediate points; see the
                            // worked example there.
                            waypoint.alt = (float)(srtm.getAltitude(waypoint.lat, waypoint.lng, 16).alt + m_minAglParam - start_terrain_alt);
                            break;
                        case MISSION_FINISH_TYPE.LAND:
                            waypoint.id = (m_aircraftType == AIRCRAFT_TYPE.COPTER) ? (ushort)MAV_CMD.LAND : (ushort)MAV_CMD.VTOL_LAND;
                            // Landing uses altitude 0, not a terrain-relative value.
                            waypoint.alt = 0;
                            break;
                        case MISSION_FINISH_TYPE.SIMPLE_WP:
                        case MISSION_FINISH_TYPE.GO_BACK:
                        default: // Simple_WP
                            waypoint.id = (ushort)MAV_CMD.WAYPOINT;
                            waypoint.alt = (float)(srtm.getAltitude(waypoint.lat, waypoint.lng, 16).alt + m_minAglParam - start_terrain_alt);
                            break;
                    }
                    wps.Add(waypoint);
                }
                else
                {
                    // Example: terrain 350 m here, 300 m under the start and min AGL 70 gives 350
                    // + 70 - 300 = 120 m relative to home, which puts the waypoint 70 m above the
                    // local ground.
                    waypoint.alt = (float)(srtm.getAltitude(waypoint.lat, waypoint.lng, 16).alt + m_minAglParam - start_terrain_alt);
                    wps.Add(waypoint);
                }
            }
            // Add Go_Back waypoint
            if (m_finishType == MISSION_FINISH_TYPE.GO_BACK)
            {
                // index is fixed before the loop, so the appended items do not extend it. For [T,
                // A, B, G]: index 3 adds wps[2], then wps[1], then wps[0], giving [T, A, B, G, B,
                // A, T]. The takeoff waypoint is copied back as the last entry.
                int index = wps.Count - 1;
                while (index > 0)
                {
                    Locationwp wp = wps[--index];
                    wps.Add(wp);
                }
            }
            return wps;
        }

        /// <summary>
        /// For each waypoint and each exclusion circle, this measures the distance from the
        /// circle's edge and pushes the point straight out from the centre until it is
        /// obstaclePadding metres beyond the edge. Polygons and inclusion circles are ignored, and
        /// altitude is not recomputed.
        /// </summary>
        List<Locationwp> CalculateWaypointsPadding(List<Locationwp> waypoints, double obstaclePadding)
        {
            List<Locationwp> wplist = new List<Locationwp>();
            // Find Geofences
            foreach (var waypoint in waypoints)
            {
                Locationwp newLoc = waypoint;
                var mission_position = waypoint.toLatLonAlt();
                foreach (var fence in gdGCS.MainView.Mission.GetGeoFences())
                {
                    switch (fence.Waypoint.id)
                    {
                        case ((ushort)gdGCS.MissionStorage.GeoFence.MISSION_CMD.FENCE_POLYGON_VERTEX_INCLUSION):
                        case ((ushort)gdGCS.MissionStorage.GeoFence.MISSION_CMD.FENCE_POLYGON_VERTEX_EXCLUSION):
                            break;
                        // For exclusion circle geofences we can make path distance wider from border
                        case ((ushort)gdGCS.MissionStorage.GeoFence.MISSION_CMD.FENCE_CIRCLE_EXCLUSION):
                            var fence_center = fence.Waypoint.toLatLonAlt();
                            var fence_radius = fence.Waypoint.p1;
                            // Negative when the waypoint lies inside the circle, so a point inside
                            // is moved out past the border as well.
                            var diff = fence_center.GetDistance(mission_position) - fence_radius;
                            if (diff < obstaclePadding)
                            {
                                // Example: radius 200 m, waypoint 210 m from the centre, padding
                                // 30 gives diff 10. The point moves 20 m along the centre-to-point
                                // bearing, ending 230 m from the centre.
                                var additionalDist = obstaclePadding - diff;
                                var bearing = fence_center.GetBearing(mission_position);
                                // Each shift starts from the original position, not from newLoc.
                                // When several circles are close, the last matching fence decides
                                // the final position.
                                PointLatLngAlt newPoint = mission_position.newpos(bearing, additionalDist);
                                newLoc.lat = newPoint.Lat;
                                newLoc.lng = newPoint.Lng;
                            }
                            break;
                    }
                }
                wplist.Add(newLoc);
            }

            return wplist;
        }

        /// <summary>
        /// Removes middle waypoints where a direct hop from the previous to the next point crosses
        /// no geofence. The first and last entries are never removed, because only index i - 1 (at
        /// least 1) is ever deleted.
        /// </summary>
        List<Locationwp> SampleMission(List<Locationwp> points)
        {
            if (points.Count < 3)
                return points;

            List<Locationwp> pointsCopy = new List<Locationwp>(points);
            for (int i = 2; i < pointsCopy.Count; i++)
            {
                Locationwp wp1 = pointsCopy[i - 2];
                Locationwp wp2 = pointsCopy[i - 1];
                Locationwp wp3 = pointsCopy[i];

                // By the triangle inequality the direct distance never exceeds the two-leg
                // distance. So the length test mainly excludes exactly collinear triples, and the
                // angle test does the real selection.
                double lenWillBe = Math.Abs(wp1.toLatLonAlt().GetDistance(wp2.toLatLonAlt()) + wp3.toLatLonAlt().GetDistance(wp2.toLatLonAlt()));
                double lenCouldBe = Math.Abs(wp1.toLatLonAlt().GetDistance(wp3.toLatLonAlt()));
                // Angle at wp2 between the directions to wp1 and wp3, folded into 0–180. Example:
                // bearings 350 and 30 give |320 % 360| = 320, folded to 180 - 140 = 40. Near 180
                // means almost straight. Only corners sharper than 140° are candidates for
                // removal.
                double ang = Math.Abs((wp2.toLatLonAlt().GetBearing(wp1.toLatLonAlt()) - wp2.toLatLonAlt().GetBearing(wp3.toLatLonAlt())) % 360);
                if (ang > 180) ang = 180 - (ang - 180);

                if (lenCouldBe < lenWillBe && ang < 140)
                {
                    bool intersects = false;
                    foreach (var fence in gdGCS.MainView.Mission.GetGeoFences())
                    {
                        // The direct segment from wp1 to wp3 is checked against every geofence, of
                        // any kind.
                        if (fence.CheckGeofenceViolationVector(wp1.toLatLonAlt(), wp3.toLatLonAlt()))
                            intersects = true;
                    }
                    if (!intersects)
                    {
                        pointsCopy.RemoveAt(i - 1);
                        // After a removal the scan restarts from the beginning (the loop increment
                        // makes i = 2), so earlier triples are re-checked against the shortened
                        // list.
                        i = 1;
                    }

                }
            }
            return pointsCopy;
        }

        #endregion

    }
}
