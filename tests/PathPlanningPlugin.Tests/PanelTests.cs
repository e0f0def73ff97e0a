/*
 * Checks the plugin's planning panel as the user sees it. Each test opens the panel through Host,
 * reads or changes controls found by name, and closes it in a finally block. That way a failing
 * assertion still releases the panel before the next test opens one.
 */
using System.Windows.Forms;
using Xunit;

namespace PathPlanningPlugin.Tests
{
    public class PanelTests
    {
        [Fact]
        public void RunOpensThePanelWithItsDefaultsAndCorridorOverlay()
        {
            var panel = Host.OpenPanel();
            try
            {
                Assert.Equal("120.00", Host.Find<TextBox>(panel, "TB_MaxAGL").Text);
                Assert.Equal("70.00", Host.Find<TextBox>(panel, "TB_MinAGL").Text);
                Assert.Equal("30.00", Host.Find<TextBox>(panel, "TB_ObstaclePadding").Text);
                Assert.Equal("1000", Host.Find<TextBox>(panel, "TB_MaxIterations").Text);
                Assert.Equal("60", Host.Find<TextBox>(panel, "TB_StepSize").Text);
                // Of the vehicle, terrain and action check boxes, only these three start ticked.
                // The message argument names the box when an assertion fails.
                foreach (string box in new[] { "CB_Copter", "CB_TNormal", "CB_Simple_WP" })
                    Assert.True(Host.Find<CheckBox>(panel, box).Checked, box);
                foreach (string box in new[] { "CB_Vtol", "CB_TFlat", "CB_TComplex", "CB_TExtreme", "CB_Land", "CB_Loiter", "CB_Go_Back" })
                    Assert.False(Host.Find<CheckBox>(panel, box).Checked, box);
                // The corridor overlay must be the map control's first overlay, and the same
                // object the panel holds.
                Assert.Same(panel.corridorOverlay, gdGCS.MainView._dockMap.GDMap.MapControl.Overlays[0]);
            }
            finally
            {
                Host.Close(panel);
            }
        }

        [Fact]
        public void BadAglTextRevertsAndTerrainBoxSetsItsStepPreset()
        {
            var panel = Host.OpenPanel();
            try
            {
                var maxAgl = Host.Find<TextBox>(panel, "TB_MaxAGL");
                maxAgl.Text = "150";
                // Text that is not a number must not stick: the box falls back to its last valid
                // value, 150.
                maxAgl.Text = "abc";
                Assert.Equal(150.0, double.Parse(maxAgl.Text));

                // Terrain boxes act as one choice: ticking Extreme sets the step size to 40 and
                // unticks the other three.
                Host.Click(Host.Find<CheckBox>(panel, "CB_TExtreme"));
                Assert.Equal("40", Host.Find<TextBox>(panel, "TB_StepSize").Text);
                Assert.True(Host.Find<CheckBox>(panel, "CB_TExtreme").Checked);
                foreach (string box in new[] { "CB_TFlat", "CB_TNormal", "CB_TComplex" })
                    Assert.False(Host.Find<CheckBox>(panel, box).Checked, box);
            }
            finally
            {
                Host.Close(panel);
            }
        }
    }
}
