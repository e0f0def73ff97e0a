// Stand-in for the DarkUI library: its controls are the plain WinForms controls they theme.
using System.Drawing;
using System.Windows.Forms;

namespace DarkUI.Controls
{
    public class DarkButton : Button
    {
        /// <summary>Kept, not applied: the themed button draws its text over its whole face.</summary>
        public new Padding Padding { get; set; }
    }

    public class DarkCheckBox : CheckBox { }
    public class DarkLabel : Label { }
    public class DarkTextBox : TextBox { }
    public class DarkContextMenu : ContextMenuStrip { }
}

namespace DarkUI.Docking
{
    public enum DarkDockArea { Right }

    public class DarkToolWindow : UserControl
    {
        public DarkToolWindow()
        {
            BackColor = Color.FromArgb(60, 63, 65);
            ForeColor = Color.FromArgb(220, 220, 220);
        }

        public string DockText { get; set; }
        public DarkDockArea DefaultDockArea { get; set; }
        public string SerializationKey { get; set; }
    }
}

namespace DarkUI.Forms
{
    public class DarkForm : Form { }
}
