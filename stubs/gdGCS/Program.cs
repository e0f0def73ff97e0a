// Stand-in for the host's start: a window with the map and a menu bar that loads the plug-ins
// from the plug-ins folder and, given a mission file, the mission a user would have drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DarkUI.Forms;
using GDPlugin;
using gdGCS.MissionStorage;
using Newtonsoft.Json;
using Utilities;

namespace gdGCS
{
    public static class Program
    {
        private class MissionFile
        {
            public List<Locationwp> Waypoints = new List<Locationwp>();
            public List<GeoFence> GeoFences = new List<GeoFence>();
        }

        [STAThread]
        public static void Main(string[] args)
        {
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "gdGCS"));
            if (args.Length > 0)
            {
                var file = JsonConvert.DeserializeObject<MissionFile>(File.ReadAllText(args[0]));
                MainView.Mission.AddWPRange(file.Waypoints, false);
                MainView.Mission.GetGeoFences().AddRange(file.GeoFences);
            }

            var form = new DarkForm { Text = "gdGCS", Width = 1000, Height = 700 };
            var map = MainView._dockMap.GDMap.MapControl;
            map.Dock = DockStyle.Fill;
            var menu = new MenuStrip();
            form.Controls.Add(map);
            form.Controls.Add(menu);
            form.MainMenuStrip = menu;

            Assembly assembly = Assembly.LoadFrom(Path.Combine(Settings.GetUserPluginsDirectory(), "PathPlanningPlugin.dll"));
            foreach (Type type in assembly.GetTypes().Where(t => typeof(IPlugin).IsAssignableFrom(t) && !t.IsAbstract))
            {
                var plugin = (IPlugin)Activator.CreateInstance(type);
                plugin.RunOnStart();
                string[] path = plugin.MenuPath.Split(new[] { '/' }, 2);
                var top = menu.Items.OfType<ToolStripMenuItem>().FirstOrDefault(m => m.Text == path[0])
                    ?? (ToolStripMenuItem)menu.Items.Add(path[0]);
                top.DropDownItems.Add(path[1], null, (s, e) =>
                {
                    form.Controls.Remove(plugin.pluginUI);
                    plugin.Run();
                    plugin.pluginUI.Dock = DockStyle.Right;
                    form.Controls.Add(plugin.pluginUI);
                    map.BringToFront();
                    menu.SendToBack();
                });
                form.FormClosed += (s, e) => plugin.RunOnClose();
            }

            Application.Run(form);
        }
    }
}
