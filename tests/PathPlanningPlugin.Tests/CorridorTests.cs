/*
 * Checks the corridor store in three ways: saving and reloading a file, refusing a file of another
 * kind, and the panel's corridor menu drawing a saved file's corridors on the map. Each test
 * builds the same two corridors with TwoCorridors. The menu test saves them into the host's data
 * folder under a unique name, picks that name from the panel's menu through Host, and reads the
 * routes back from the panel's corridor overlay.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PathPlanningPlugin.Corridors;
using Utilities;
using Xunit;

namespace PathPlanningPlugin.Tests
{
    public class CorridorTests
    {
        /// <summary>
        /// Points for ids 7 and 3 are pushed interleaved. The menu test expects the id 7 corridor,
        /// pushed first, as the first route, each holding its points in push order. So corridors
        /// keep their order of first appearance, not id order.
        /// </summary>
        static PathPlannerCorridor TwoCorridors()
        {
            var corridors = new PathPlannerCorridor();
            corridors.PushCorridorPointById(7, new PointLatLngAlt(51.715, 8.750, 80) { color = Color.Red });
            corridors.PushCorridorPointById(3, new PointLatLngAlt(51.716, 8.752, 90) { color = Color.FromArgb(255, 0, 128, 255) });
            corridors.PushCorridorPointById(7, new PointLatLngAlt(51.717, 8.754, 85) { color = Color.Red });
            corridors.PushCorridorPointById(3, new PointLatLngAlt(51.718, 8.756, 95) { color = Color.FromArgb(255, 0, 128, 255) });
            return corridors;
        }

        [Fact]
        public void CorridorMenuDrawsAFilesCorridorsAndNoneClearsThem()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "gdGCS");
            Directory.CreateDirectory(folder);
            // A fresh Guid keeps the name unique, so ClickItem finds exactly one menu item with it
            // and no earlier file is picked up; the file is deleted in finally.
            string name = "test-" + Guid.NewGuid().ToString("N") + ".corridor";
            Assert.True(TwoCorridors().SaveCorridorsToFile(Path.Combine(folder, name)));
            var panel = Host.OpenPanel();
            try
            {
                Host.Click(Host.Find<Button>(panel, "BTN_Corridor"));
                // The menu is read from the panel's private field by reflection, after the button
                // click has filled it from the folder.
                var menu = (ContextMenuStrip)typeof(PathPlanningUI).GetField("CorridorMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
                Host.ClickItem(menu, name);

                var routes = panel.corridorOverlay.Routes;
                Assert.Equal(2, routes.Count);
                // Route 0 holds the id 7 points (latitudes 51.715 and 51.717), and route 1 holds
                // the id 3 points (longitudes 8.752 and 8.756).
                Assert.Equal(new[] { 51.715, 51.717 }, routes[0].Points.Select(p => p.Lat));
                Assert.Equal(new[] { 8.752, 8.756 }, routes[1].Points.Select(p => p.Lng));
                // Colours are compared as ARGB values because Color equality also compares how a
                // colour was made, so Color.Red would not equal the same colour built from
                // numbers.
                Assert.Equal(Color.Red.ToArgb(), routes[0].Stroke.Color.ToArgb());
                Assert.Equal(Color.FromArgb(0, 128, 255).ToArgb(), routes[1].Stroke.Color.ToArgb());
                Assert.All(routes, r => Assert.Equal(5f, r.Stroke.Width));

                // The [None] item empties the corridor overlay.
                Host.ClickItem(menu, "[None]");
                Assert.Empty(panel.corridorOverlay.Routes);
            }
            finally
            {
                Host.Close(panel);
                File.Delete(Path.Combine(folder, name));
            }
        }

        [Fact]
        public void SavedCorridorsLoadBackWithTheirIdsPointsAndColours()
        {
            string file = Path.GetTempFileName();
            try
            {
                PathPlannerCorridor saved = TwoCorridors();
                Assert.True(saved.SaveCorridorsToFile(file));
                var loaded = new PathPlannerCorridor();
                Assert.True(loaded.LoadCorridorsFromFile(file));

                Assert.Equal(2, loaded.CorridorsCount);
                for (int i = 0; i < 2; i++)
                {
                    Corridor expected = saved.GetCorridorPath(i), actual = loaded.GetCorridorPath(i);
                    Assert.Equal(expected.ID, actual.ID);
                    // Points are projected to anonymous objects, which compare by value, so each
                    // point's position, altitude and colour must survive the file.
                    Assert.Equal(expected.CorridorPoints.Select(p => new { p.Lat, p.Lng, p.Alt, Color = p.color.ToArgb() }),
                        actual.CorridorPoints.Select(p => new { p.Lat, p.Lng, p.Alt, Color = p.color.ToArgb() }));
                    Assert.Equal(saved.GetCorridorColor(i).ToArgb(), loaded.GetCorridorColor(i).ToArgb());
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AFileThatIsNoCorridorPlanLoadsNothingAndIndexesOutsideThrow()
        {
            string file = Path.GetTempFileName();
            try
            {
                // Valid JSON whose fileType is not a corridor plan.
                File.WriteAllText(file, "{ \"fileType\": \"Mission\", \"version\": 1 }");
                PathPlannerCorridor corridors = TwoCorridors();
                // A refused load still leaves the store empty: the two corridors held before are
                // gone, and index 0 then throws IndexOutOfRangeException.
                Assert.False(corridors.LoadCorridorsFromFile(file));
                Assert.Equal(0, corridors.CorridorsCount);
                Assert.Throws<IndexOutOfRangeException>(() => corridors.GetCorridorColor(0));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
