using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DarkUI.Forms;

namespace PathPlanningPlugin.Tests
{
    /// <summary>Joins the plug-in as the host does: Run(), then the panel docked in a window.</summary>
    static class Host
    {
        public static PathPlanningUI OpenPanel()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var plugin = new PathPlanning();
            plugin.Run();
            var form = new DarkForm();
            plugin.pluginUI.Dock = DockStyle.Right;
            form.Controls.Add(plugin.pluginUI);
            form.Show();
            Application.DoEvents();
            return (PathPlanningUI)plugin.pluginUI;
        }

        public static T Find<T>(Control panel, string name) where T : Control
        {
            return (T)panel.Controls.Find(name, true)[0];
        }

        /// <summary>A user's click: the control's own click handling, as a mouse click raises it.</summary>
        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>A user's click on a menu's item, as the menu reports it.</summary>
        public static void ClickItem(ToolStrip menu, string text)
        {
            ToolStripItem item = menu.Items.Cast<ToolStripItem>().Single(i => i.Text == text);
            typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(menu, new object[] { new ToolStripItemClickedEventArgs(item) });
        }

        public static bool PumpUntil(Func<bool> done, int milliseconds)
        {
            DateTime deadline = DateTime.Now.AddMilliseconds(milliseconds);
            while (!done() && DateTime.Now < deadline)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return done();
        }

        public static void Close(Control panel)
        {
            panel.FindForm().Close();
            Application.DoEvents();
        }
    }
}
