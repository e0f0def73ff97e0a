namespace PathPlanningPlugin
{
    partial class PathPlanningUI
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.BTN_Plan = new DarkUI.Controls.DarkButton();
            this.CB_Vtol = new DarkUI.Controls.DarkCheckBox();
            this.CB_Copter = new DarkUI.Controls.DarkCheckBox();
            this.darkLabel2 = new DarkUI.Controls.DarkLabel();
            this.darkLabel3 = new DarkUI.Controls.DarkLabel();
            this.TB_MaxAGL = new DarkUI.Controls.DarkTextBox();
            this.TB_MinAGL = new DarkUI.Controls.DarkTextBox();
            this.BTN_Terminate = new DarkUI.Controls.DarkButton();
            this.TB_StepSize = new DarkUI.Controls.DarkTextBox();
            this.darkLabel5 = new DarkUI.Controls.DarkLabel();
            this.darkLabel4 = new DarkUI.Controls.DarkLabel();
            this.TB_MaxIterations = new DarkUI.Controls.DarkTextBox();
            this.StatusGrid = new System.Windows.Forms.TableLayoutPanel();
            this.Terrain_Type = new DarkUI.Controls.DarkLabel();
            this.Last_WP = new DarkUI.Controls.DarkLabel();
            this.CB_TFlat = new DarkUI.Controls.DarkCheckBox();
            this.CB_TNormal = new DarkUI.Controls.DarkCheckBox();
            this.CB_TComplex = new DarkUI.Controls.DarkCheckBox();
            this.CB_TExtreme = new DarkUI.Controls.DarkCheckBox();
            this.CB_Simple_WP = new DarkUI.Controls.DarkCheckBox();
            this.CB_Land = new DarkUI.Controls.DarkCheckBox();
            this.CB_Loiter = new DarkUI.Controls.DarkCheckBox();
            this.CB_Go_Back = new DarkUI.Controls.DarkCheckBox();
            this.InputsContainer = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.TB_ObstaclePadding = new DarkUI.Controls.DarkTextBox();
            this.darkLabel1 = new DarkUI.Controls.DarkLabel();
            this.MainContainer = new System.Windows.Forms.Panel();
            this.TypeSettingsPanel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.SettingsCheckboxesContainer = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.BTN_Corridor = new DarkUI.Controls.DarkButton();
            this.CorridorMenu = new DarkUI.Controls.DarkContextMenu();
            this.StatusGrid.SuspendLayout();
            this.InputsContainer.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.MainContainer.SuspendLayout();
            this.TypeSettingsPanel.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SettingsCheckboxesContainer.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // BTN_Plan
            // 
            this.BTN_Plan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BTN_Plan.Location = new System.Drawing.Point(3, 3);
            this.BTN_Plan.Name = "BTN_Plan";
            this.BTN_Plan.Padding = new System.Windows.Forms.Padding(5);
            this.BTN_Plan.Size = new System.Drawing.Size(122, 22);
            this.BTN_Plan.TabIndex = 1;
            this.BTN_Plan.Text = "Get Path";
            this.BTN_Plan.Click += new System.EventHandler(this.BTN_Plan_Click);
            // 
            // CB_Vtol
            // 
            this.CB_Vtol.AutoSize = true;
            this.CB_Vtol.Checked = true;
            this.CB_Vtol.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB_Vtol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CB_Vtol.Location = new System.Drawing.Point(3, 30);
            this.CB_Vtol.Name = "CB_Vtol";
            this.CB_Vtol.Size = new System.Drawing.Size(122, 21);
            this.CB_Vtol.TabIndex = 2;
            this.CB_Vtol.Text = "VTOL";
            // 
            // CB_Copter
            // 
            this.CB_Copter.AutoSize = true;
            this.CB_Copter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CB_Copter.Location = new System.Drawing.Point(3, 57);
            this.CB_Copter.Name = "CB_Copter";
            this.CB_Copter.Size = new System.Drawing.Size(122, 22);
            this.CB_Copter.TabIndex = 3;
            this.CB_Copter.Text = "Copter";
            // 
            // darkLabel2
            // 
            this.darkLabel2.AutoSize = true;
            this.darkLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.darkLabel2.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.darkLabel2.Location = new System.Drawing.Point(3, 3);
            this.darkLabel2.Margin = new System.Windows.Forms.Padding(3);
            this.darkLabel2.Name = "darkLabel2";
            this.darkLabel2.Size = new System.Drawing.Size(122, 21);
            this.darkLabel2.TabIndex = 4;
            this.darkLabel2.Text = "Max AGL (m):";
            this.darkLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // darkLabel3
            // 
            this.darkLabel3.AutoSize = true;
            this.darkLabel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.darkLabel3.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.darkLabel3.Location = new System.Drawing.Point(3, 30);
            this.darkLabel3.Margin = new System.Windows.Forms.Padding(3);
            this.darkLabel3.Name = "darkLabel3";
            this.darkLabel3.Size = new System.Drawing.Size(122, 21);
            this.darkLabel3.TabIndex = 5;
            this.darkLabel3.Text = "Min AGL (m):";
            this.darkLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TB_MaxAGL
            // 
            this.TB_MaxAGL.BackColor = System.Drawing.Color.FromArgb(69, 73, 74);
            this.TB_MaxAGL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TB_MaxAGL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TB_MaxAGL.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.TB_MaxAGL.Location = new System.Drawing.Point(131, 3);
            this.TB_MaxAGL.Name = "TB_MaxAGL";
            this.TB_MaxAGL.Size = new System.Drawing.Size(122, 20);
            this.TB_MaxAGL.TabIndex = 6;
            this.TB_MaxAGL.Text = "120";
            // 
            // TB_MinAGL
            // 
            this.TB_MinAGL.BackColor = System.Drawing.Color.FromArgb(69, 73, 74);
            this.TB_MinAGL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TB_MinAGL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TB_MinAGL.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.TB_MinAGL.Location = new System.Drawing.Point(131, 30);
            this.TB_MinAGL.Name = "TB_MinAGL";
            this.TB_MinAGL.Size = new System.Drawing.Size(122, 20);
            this.TB_MinAGL.TabIndex = 7;
            this.TB_MinAGL.Text = "70";
            // 
            // BTN_Terminate
            // 
            this.BTN_Terminate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BTN_Terminate.Enabled = false;
            this.BTN_Terminate.Location = new System.Drawing.Point(131, 3);
            this.BTN_Terminate.Name = "BTN_Terminate";
            this.BTN_Terminate.Padding = new System.Windows.Forms.Padding(5);
            this.BTN_Terminate.Size = new System.Drawing.Size(122, 22);
            this.BTN_Terminate.TabIndex = 8;
            this.BTN_Terminate.Text = "Terminate";
            this.BTN_Terminate.Visible = false;
            // 
            // TB_StepSize
            // 
            this.TB_StepSize.BackColor = System.Drawing.Color.FromArgb(69, 73, 74);
            this.TB_StepSize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TB_StepSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TB_StepSize.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.TB_StepSize.Location = new System.Drawing.Point(131, 57);
            this.TB_StepSize.Name = "TB_StepSize";
            this.TB_StepSize.Size = new System.Drawing.Size(122, 20);
            this.TB_StepSize.TabIndex = 12;
            this.TB_StepSize.Text = "500";
            // 
            // darkLabel5
            // 
            this.darkLabel5.AutoSize = true;
            this.darkLabel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.darkLabel5.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.darkLabel5.Location = new System.Drawing.Point(3, 57);
            this.darkLabel5.Margin = new System.Windows.Forms.Padding(3);
            this.darkLabel5.Name = "darkLabel5";
            this.darkLabel5.Size = new System.Drawing.Size(122, 21);
            this.darkLabel5.TabIndex = 13;
            this.darkLabel5.Text = "Step size (m):";
            this.darkLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // darkLabel4
            // 
            this.darkLabel4.AutoSize = true;
            this.darkLabel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.darkLabel4.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.darkLabel4.Location = new System.Drawing.Point(3, 84);
            this.darkLabel4.Margin = new System.Windows.Forms.Padding(3);
            this.darkLabel4.Name = "darkLabel4";
            this.darkLabel4.Size = new System.Drawing.Size(122, 21);
            this.darkLabel4.TabIndex = 14;
            this.darkLabel4.Text = "Max iterations:";
            this.darkLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TB_MaxIterations
            // 
            this.TB_MaxIterations.BackColor = System.Drawing.Color.FromArgb(69, 73, 74);
            this.TB_MaxIterations.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TB_MaxIterations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TB_MaxIterations.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.TB_MaxIterations.Location = new System.Drawing.Point(131, 84);
            this.TB_MaxIterations.Name = "TB_MaxIterations";
            this.TB_MaxIterations.Size = new System.Drawing.Size(122, 20);
            this.TB_MaxIterations.TabIndex = 15;
            this.TB_MaxIterations.Text = "10000";
            // 
            // StatusGrid
            // 
            this.StatusGrid.ColumnCount = 2;
            this.StatusGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.StatusGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.StatusGrid.Controls.Add(this.Terrain_Type, 0, 0);
            this.StatusGrid.Controls.Add(this.Last_WP, 1, 0);
            this.StatusGrid.Controls.Add(this.CB_TFlat, 0, 2);
            this.StatusGrid.Controls.Add(this.CB_TNormal, 0, 3);
            this.StatusGrid.Controls.Add(this.CB_TComplex, 0, 4);
            this.StatusGrid.Controls.Add(this.CB_TExtreme, 0, 5);
            this.StatusGrid.Controls.Add(this.CB_Simple_WP, 1, 2);
            this.StatusGrid.Controls.Add(this.CB_Land, 1, 3);
            this.StatusGrid.Controls.Add(this.CB_Loiter, 1, 4);
            this.StatusGrid.Controls.Add(this.CB_Go_Back, 1, 5);
            this.StatusGrid.Dock = System.Windows.Forms.DockStyle.Top;
            this.StatusGrid.Location = new System.Drawing.Point(0, 0);
            this.StatusGrid.Name = "StatusGrid";
            this.StatusGrid.RowCount = 7;
            this.StatusGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.StatusGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 7F));
            this.StatusGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.StatusGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.StatusGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.StatusGrid.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.StatusGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.StatusGrid.Size = new System.Drawing.Size(256, 165);
            this.StatusGrid.TabIndex = 17;
            // 
            // Terrain_Type
            // 
            this.Terrain_Type.AutoSize = true;
            this.Terrain_Type.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Terrain_Type.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.Terrain_Type.Location = new System.Drawing.Point(3, 0);
            this.Terrain_Type.Name = "Terrain_Type";
            this.Terrain_Type.Size = new System.Drawing.Size(122, 27);
            this.Terrain_Type.TabIndex = 6;
            this.Terrain_Type.Text = "Terrain type:";
            this.Terrain_Type.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Last_WP
            // 
            this.Last_WP.AutoSize = true;
            this.Last_WP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Last_WP.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.Last_WP.Location = new System.Drawing.Point(131, 0);
            this.Last_WP.Name = "Last_WP";
            this.Last_WP.Size = new System.Drawing.Size(122, 27);
            this.Last_WP.TabIndex = 7;
            this.Last_WP.Text = "Last waypoint action:";
            this.Last_WP.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CB_TFlat
            // 
            this.CB_TFlat.AutoSize = true;
            this.CB_TFlat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CB_TFlat.Location = new System.Drawing.Point(3, 37);
            this.CB_TFlat.Name = "CB_TFlat";
            this.CB_TFlat.Size = new System.Drawing.Size(122, 21);
            this.CB_TFlat.TabIndex = 8;
            this.CB_TFlat.Text = "Flat";
            // 
            // CB_TNormal
            // 
            this.CB_TNormal.AutoSize = true;
            this.CB_TNormal.Checked = true;
            this.CB_TNormal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB_TNormal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CB_TNormal.Location = new System.Drawing.Point(3, 64);
            this.CB_TNormal.Name = "CB_TNormal";
            this.CB_TNormal.Size = new System.Drawing.Size(122, 21);
            this.CB_TNormal.TabIndex = 9;
            this.CB_TNormal.Text = "Normal";
            // 
            // CB_TComplex
            // 
            this.CB_TComplex.AutoSize = true;
            this.CB_TComplex.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CB_TComplex.Location = new System.Drawing.Point(3, 91);
            this.CB_TComplex.Name = "CB_TComplex";
            this.CB_TComplex.Size = new System.Drawing.Size(122, 21);
            this.CB_TComplex.TabIndex = 10;
            this.CB_TComplex.Text = "Complex";
            // 
            // CB_TExtreme
            // 
            this.CB_TExtreme.AutoSize = true;
            this.CB_TExtreme.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CB_TExtreme.Location = new System.Drawing.Point(3, 118);
            this.CB_TExtreme.Name = "CB_TExtreme";
            this.CB_TExtreme.Size = new System.Drawing.Size(122, 17);
            this.CB_TExtreme.TabIndex = 11;
            this.CB_TExtreme.Text = "Extreme";
            // 
            // CB_Simple_WP
            // 
            this.CB_Simple_WP.AutoSize = true;
            this.CB_Simple_WP.Checked = true;
            this.CB_Simple_WP.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB_Simple_WP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CB_Simple_WP.Location = new System.Drawing.Point(131, 37);
            this.CB_Simple_WP.Name = "CB_Simple_WP";
            this.CB_Simple_WP.Size = new System.Drawing.Size(122, 21);
            this.CB_Simple_WP.TabIndex = 12;
            this.CB_Simple_WP.Text = "Simple_WP";
            // 
            // CB_Land
            // 
            this.CB_Land.AutoSize = true;
            this.CB_Land.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CB_Land.Location = new System.Drawing.Point(131, 64);
            this.CB_Land.Name = "CB_Land";
            this.CB_Land.Size = new System.Drawing.Size(122, 21);
            this.CB_Land.TabIndex = 13;
            this.CB_Land.Text = "Land";
            // 
            // CB_Loiter
            // 
            this.CB_Loiter.AutoSize = true;
            this.CB_Loiter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CB_Loiter.Location = new System.Drawing.Point(131, 91);
            this.CB_Loiter.Name = "CB_Loiter";
            this.CB_Loiter.Size = new System.Drawing.Size(122, 21);
            this.CB_Loiter.TabIndex = 14;
            this.CB_Loiter.Text = "Loiter";
            // 
            // CB_Go_Back
            // 
            this.CB_Go_Back.AutoSize = true;
            this.CB_Go_Back.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CB_Go_Back.Location = new System.Drawing.Point(131, 118);
            this.CB_Go_Back.Name = "CB_Go_Back";
            this.CB_Go_Back.Size = new System.Drawing.Size(122, 17);
            this.CB_Go_Back.TabIndex = 15;
            this.CB_Go_Back.Text = "Go_Back";
            // 
            // InputsContainer
            // 
            this.InputsContainer.Controls.Add(this.tableLayoutPanel1);
            this.InputsContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.InputsContainer.Location = new System.Drawing.Point(3, 3);
            this.InputsContainer.Name = "InputsContainer";
            this.InputsContainer.Size = new System.Drawing.Size(256, 141);
            this.InputsContainer.TabIndex = 18;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.TB_ObstaclePadding, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.darkLabel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.darkLabel3, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.darkLabel5, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.TB_MaxIterations, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.darkLabel4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.TB_StepSize, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.TB_MaxAGL, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.TB_MinAGL, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.darkLabel1, 0, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(256, 138);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // TB_ObstaclePadding
            // 
            this.TB_ObstaclePadding.BackColor = System.Drawing.Color.FromArgb(69, 73, 74);
            this.TB_ObstaclePadding.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TB_ObstaclePadding.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TB_ObstaclePadding.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.TB_ObstaclePadding.Location = new System.Drawing.Point(131, 111);
            this.TB_ObstaclePadding.Name = "TB_ObstaclePadding";
            this.TB_ObstaclePadding.Size = new System.Drawing.Size(122, 20);
            this.TB_ObstaclePadding.TabIndex = 17;
            this.TB_ObstaclePadding.Text = "30";
            // 
            // darkLabel1
            // 
            this.darkLabel1.AutoSize = true;
            this.darkLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.darkLabel1.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.darkLabel1.Location = new System.Drawing.Point(3, 111);
            this.darkLabel1.Margin = new System.Windows.Forms.Padding(3);
            this.darkLabel1.Name = "darkLabel1";
            this.darkLabel1.Size = new System.Drawing.Size(122, 24);
            this.darkLabel1.TabIndex = 16;
            this.darkLabel1.Text = "Obstacle padding(m):";
            this.darkLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MainContainer
            // 
            this.MainContainer.Controls.Add(this.TypeSettingsPanel);
            this.MainContainer.Controls.Add(this.SettingsCheckboxesContainer);
            this.MainContainer.Controls.Add(this.InputsContainer);
            this.MainContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainContainer.Location = new System.Drawing.Point(0, 25);
            this.MainContainer.Name = "MainContainer";
            this.MainContainer.Padding = new System.Windows.Forms.Padding(3);
            this.MainContainer.Size = new System.Drawing.Size(262, 571);
            this.MainContainer.TabIndex = 19;
            // 
            // TypeSettingsPanel
            // 
            this.TypeSettingsPanel.Controls.Add(this.tableLayoutPanel3);
            this.TypeSettingsPanel.Controls.Add(this.StatusGrid);
            this.TypeSettingsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TypeSettingsPanel.Location = new System.Drawing.Point(3, 240);
            this.TypeSettingsPanel.Name = "TypeSettingsPanel";
            this.TypeSettingsPanel.Size = new System.Drawing.Size(256, 212);
            this.TypeSettingsPanel.TabIndex = 20;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.BTN_Plan, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.BTN_Terminate, 1, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 184);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(256, 28);
            this.tableLayoutPanel3.TabIndex = 18;
            // 
            // SettingsCheckboxesContainer
            // 
            this.SettingsCheckboxesContainer.Controls.Add(this.tableLayoutPanel2);
            this.SettingsCheckboxesContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.SettingsCheckboxesContainer.Location = new System.Drawing.Point(3, 144);
            this.SettingsCheckboxesContainer.Name = "SettingsCheckboxesContainer";
            this.SettingsCheckboxesContainer.Size = new System.Drawing.Size(256, 96);
            this.SettingsCheckboxesContainer.TabIndex = 19;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.BTN_Corridor, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.CB_Vtol, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.CB_Copter, 0, 2);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(256, 81);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // BTN_Corridor
            // 
            this.BTN_Corridor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BTN_Corridor.Location = new System.Drawing.Point(131, 57);
            this.BTN_Corridor.Name = "BTN_Corridor";
            this.BTN_Corridor.Padding = new System.Windows.Forms.Padding(5);
            this.BTN_Corridor.Size = new System.Drawing.Size(122, 22);
            this.BTN_Corridor.TabIndex = 17;
            this.BTN_Corridor.Text = "Corridor";
            // 
            // CorridorMenu
            // 
            this.CorridorMenu.BackColor = System.Drawing.Color.FromArgb(60, 63, 65);
            this.CorridorMenu.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.CorridorMenu.Name = "CorridorMenu";
            this.CorridorMenu.Size = new System.Drawing.Size(61, 4);
            // 
            // PathPlanningUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MainContainer);
            this.DefaultDockArea = DarkUI.Docking.DarkDockArea.Right;
            this.DockText = "PathPlanning";
            this.Name = "PathPlanningUI";
            this.SerializationKey = "PathPlanningPlugin";
            this.Size = new System.Drawing.Size(262, 596);
            this.StatusGrid.ResumeLayout(false);
            this.StatusGrid.PerformLayout();
            this.InputsContainer.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.MainContainer.ResumeLayout(false);
            this.TypeSettingsPanel.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.SettingsCheckboxesContainer.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DarkUI.Controls.DarkButton BTN_Plan;
        private DarkUI.Controls.DarkCheckBox CB_Vtol;
        private DarkUI.Controls.DarkCheckBox CB_Copter;
        private DarkUI.Controls.DarkLabel darkLabel2;
        private DarkUI.Controls.DarkLabel darkLabel3;
        private DarkUI.Controls.DarkTextBox TB_MaxAGL;
        private DarkUI.Controls.DarkTextBox TB_MinAGL;
        private DarkUI.Controls.DarkButton BTN_Terminate;
        private DarkUI.Controls.DarkTextBox TB_StepSize;
        private DarkUI.Controls.DarkLabel darkLabel5;
        private DarkUI.Controls.DarkLabel darkLabel4;
        private DarkUI.Controls.DarkTextBox TB_MaxIterations;
        private System.Windows.Forms.TableLayoutPanel StatusGrid;
        private DarkUI.Controls.DarkLabel Terrain_Type;
        private DarkUI.Controls.DarkLabel Last_WP;
        private DarkUI.Controls.DarkCheckBox CB_TFlat;
        private DarkUI.Controls.DarkCheckBox CB_TNormal;
        private DarkUI.Controls.DarkCheckBox CB_TComplex;
        private DarkUI.Controls.DarkCheckBox CB_TExtreme;
        private DarkUI.Controls.DarkCheckBox CB_Simple_WP;
        private DarkUI.Controls.DarkCheckBox CB_Land;
        private DarkUI.Controls.DarkCheckBox CB_Loiter;
        private DarkUI.Controls.DarkCheckBox CB_Go_Back;
        private System.Windows.Forms.Panel InputsContainer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel MainContainer;
        private System.Windows.Forms.Panel TypeSettingsPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Panel SettingsCheckboxesContainer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DarkUI.Controls.DarkButton BTN_Corridor;
        private DarkUI.Controls.DarkContextMenu CorridorMenu;
        private DarkUI.Controls.DarkTextBox TB_ObstaclePadding;
        private DarkUI.Controls.DarkLabel darkLabel1;
    }
}
