/*
 * Implements the host's plugin contract for a path-planning widget: Run builds the dockable tool
 * window and keys it, while the start and close hooks do nothing.
 */
using GDPlugin;
using DarkUI.Docking;

namespace PathPlanningPlugin
{
    public class PathPlanning : IPlugin
    {
        public DarkToolWindow pluginUI { get; set; }
        public string Name => "Path Planner Tool";

        public string InsertAfter => "";
        public string MenuPath => "View/Path Planner Tool";

        public string gcsVersion => "1.5.0.x";
        public bool isWidget => true;
        public bool isLicenseValidated { get; set; } = false;

        public void Run()
        {
            pluginUI = new PathPlanningUI();
            // pluginUI stays null until Run is called, and each call replaces it with a new window
            // carrying this key.
            pluginUI.SerializationKey = "PathPlanningPlugin";
        }

        public void RunOnClose()
        {
        }

        public void RunOnStart()
        {
        }
    }
}
