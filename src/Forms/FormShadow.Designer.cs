namespace OBLARIA.Forms
{
    partial class FormShadow
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cLabelColor = new OBLARIA.Components.AeroLabel();
            this.tableLayoutPanel1 = new OBLARIA.Components.AeroTableLayoutPanel();
            this.cBtnColor = new OBLARIA.Components.ButtonColor();
            this.cLabelOpacity = new OBLARIA.Components.AeroLabel();
            this.cSpinAngle = new OBLARIA.Components.AeroSpinEdit();
            this.cCheckShadow = new OBLARIA.Components.AeroCheckBox();
            this.cTrackOpacity = new OBLARIA.Components.AeroTrackBar();
            this.cTrackBlur = new OBLARIA.Components.AeroTrackBar();
            this.cTrackAngle = new OBLARIA.Components.AeroTrackBar();
            this.cLabelOffset = new OBLARIA.Components.AeroLabel();
            this.cTrackOffset = new OBLARIA.Components.AeroTrackBar();
            this.cSpinOffset = new OBLARIA.Components.AeroSpinEdit();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cLabelAngle = new OBLARIA.Components.AeroLabel();
            this.cSpinOpacity = new OBLARIA.Components.AeroSpinEdit();
            this.cLabelBlur = new OBLARIA.Components.AeroLabel();
            this.cSpinBlur = new OBLARIA.Components.AeroSpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.cLabelColor)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cBtnColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cLabelOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cSpinAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cCheckShadow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cTrackOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cTrackBlur)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cTrackAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cLabelOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cTrackOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cSpinOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cLabelAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cSpinOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cLabelBlur)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cSpinBlur)).BeginInit();
            this.SuspendLayout();
            // 
            // cLabelColor
            // 
            this.cLabelColor.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cLabelColor.bAero = false;
            this.cLabelColor.Location = new System.Drawing.Point(81, 135);
            this.cLabelColor.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.cLabelColor.Name = "cLabelColor";
            this.cLabelColor.Padding = new System.Windows.Forms.Padding(2);
            this.cLabelColor.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.cLabelColor.RootElement.Padding = new System.Windows.Forms.Padding(2);
            this.cLabelColor.Size = new System.Drawing.Size(40, 20);
            this.cLabelColor.TabIndex = 60;
            this.cLabelColor.Text = "Color:";
            this.cLabelColor.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cLabelColor.TextWrap = false;
            this.cLabelColor.ThemeName = "ThemeMain";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.bDoubleBuffered = false;
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.cBtnColor, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.cLabelOpacity, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.cSpinAngle, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.cCheckShadow, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cTrackOpacity, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.cTrackBlur, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.cTrackAngle, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.cLabelOffset, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cTrackOffset, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.cSpinOffset, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.pictureBox1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLabelAngle, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.cSpinOpacity, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.cLabelBlur, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.cLabelColor, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.cSpinBlur, 2, 3);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(5);
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(403, 163);
            this.tableLayoutPanel1.TabIndex = 63;
            // 
            // cBtnColor
            // 
            this.cBtnColor.bAero = false;
            this.cBtnColor.color = System.Drawing.Color.FromArgb(255, 0, 0);
            this.tableLayoutPanel1.SetColumnSpan(this.cBtnColor, 2);
            this.cBtnColor.DesignSize = new System.Drawing.Size(80, 20);
            this.cBtnColor.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.cBtnColor.EnableKeyMap = true;
            this.cBtnColor.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cBtnColor.Location = new System.Drawing.Point(121, 135);
            this.cBtnColor.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.cBtnColor.MinimumSize = new System.Drawing.Size(80, 20);
            this.cBtnColor.Name = "cBtnColor";
            this.cBtnColor.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.cBtnColor.RootElement.MinSize = new System.Drawing.Size(80, 20);
            this.cBtnColor.Size = new System.Drawing.Size(80, 20);
            this.cBtnColor.TabIndex = 64;
            this.cBtnColor.ThemeName = "ThemeMain";
            // 
            // cLabelOpacity
            // 
            this.cLabelOpacity.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cLabelOpacity.bAero = false;
            this.tableLayoutPanel1.SetColumnSpan(this.cLabelOpacity, 2);
            this.cLabelOpacity.Location = new System.Drawing.Point(38, 109);
            this.cLabelOpacity.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.cLabelOpacity.Name = "cLabelOpacity";
            this.cLabelOpacity.Padding = new System.Windows.Forms.Padding(2);
            this.cLabelOpacity.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.cLabelOpacity.RootElement.Padding = new System.Windows.Forms.Padding(2);
            this.cLabelOpacity.Size = new System.Drawing.Size(83, 20);
            this.cLabelOpacity.TabIndex = 54;
            this.cLabelOpacity.Text = "Transparency:";
            this.cLabelOpacity.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cLabelOpacity.TextWrap = false;
            this.cLabelOpacity.ThemeName = "ThemeMain";
            // 
            // cSpinAngle
            // 
            this.cSpinAngle.DesignSize = new System.Drawing.Size(43, 20);
            this.cSpinAngle.Location = new System.Drawing.Point(121, 57);
            this.cSpinAngle.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.cSpinAngle.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.cSpinAngle.MaxLength = 3;
            this.cSpinAngle.MinimumSize = new System.Drawing.Size(43, 20);
            this.cSpinAngle.Name = "cSpinAngle";
            this.cSpinAngle.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.FitToAvailableSize;
            this.cSpinAngle.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.cSpinAngle.RootElement.MinSize = new System.Drawing.Size(43, 20);
            this.cSpinAngle.RootElement.StretchVertically = true;
            this.cSpinAngle.ShowBorder = true;
            this.cSpinAngle.Size = new System.Drawing.Size(43, 20);
            this.cSpinAngle.TabIndex = 64;
            this.cSpinAngle.TabStop = false;
            this.cSpinAngle.TextAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.cSpinAngle.ThemeName = "ThemeMain";
            // 
            // cCheckShadow
            // 
            this.cCheckShadow.AutoSize = false;
            this.cCheckShadow.BackColor = System.Drawing.Color.Transparent;
            this.cCheckShadow.bHideCheckBox = false;
            this.cCheckShadow.bHideDivider = false;
            this.tableLayoutPanel1.SetColumnSpan(this.cCheckShadow, 4);
            this.cCheckShadow.DesignSize = new System.Drawing.Size(20, 20);
            this.cCheckShadow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cCheckShadow.EnableKeyMap = true;
            this.cCheckShadow.ForeColor = System.Drawing.Color.FromArgb(5, 5, 5);
            this.cCheckShadow.Location = new System.Drawing.Point(8, 8);
            this.cCheckShadow.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.cCheckShadow.MinimumSize = new System.Drawing.Size(20, 20);
            this.cCheckShadow.Name = "cCheckShadow";
            this.cCheckShadow.Padding = new System.Windows.Forms.Padding(2);
            this.cCheckShadow.RootElement.ForeColor = System.Drawing.Color.FromArgb(5, 5, 5);
            this.cCheckShadow.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.cCheckShadow.RootElement.MinSize = new System.Drawing.Size(20, 20);
            this.cCheckShadow.RootElement.Padding = new System.Windows.Forms.Padding(2);
            this.cCheckShadow.Size = new System.Drawing.Size(387, 20);
            this.cCheckShadow.TabIndex = 0;
            this.cCheckShadow.Text = "Shadow:";
            this.cCheckShadow.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cCheckShadow.ThemeName = "ThemeMain";
            this.cCheckShadow.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            // 
            // cTrackOpacity
            // 
            this.cTrackOpacity.bAero = false;
            this.cTrackOpacity.DesignSize = new System.Drawing.Size(225, 20);
            this.cTrackOpacity.Location = new System.Drawing.Point(170, 109);
            this.cTrackOpacity.Maximum = 100;
            this.cTrackOpacity.MinimumSize = new System.Drawing.Size(225, 20);
            this.cTrackOpacity.Name = "cTrackOpacity";
            this.cTrackOpacity.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.cTrackOpacity.RootElement.MinSize = new System.Drawing.Size(225, 20);
            this.cTrackOpacity.ShowTicks = false;
            this.cTrackOpacity.Size = new System.Drawing.Size(225, 20);
            this.cTrackOpacity.SlideAreaWidth = 1;
            this.cTrackOpacity.SliderAreaColor1 = System.Drawing.Color.FromArgb(116, 150, 194);
            this.cTrackOpacity.SliderAreaColor2 = System.Drawing.Color.FromArgb(116, 150, 194);
            this.cTrackOpacity.SliderAreaGradientAngle = 90F;
            this.cTrackOpacity.TabIndex = 51;
            this.cTrackOpacity.TabStop = false;
            this.cTrackOpacity.ThemeName = "BradavikTheme";
            this.cTrackOpacity.TickFrequency = 25;
            this.cTrackOpacity.TicksColor = System.Drawing.Color.FromArgb(116, 150, 194);
            // 
            // cTrackBlur
            // 
            this.cTrackBlur.bAero = false;
            this.cTrackBlur.DesignSize = new System.Drawing.Size(225, 20);
            this.cTrackBlur.Location = new System.Drawing.Point(170, 83);
            this.cTrackBlur.Maximum = 100;
            this.cTrackBlur.MinimumSize = new System.Drawing.Size(225, 20);
            this.cTrackBlur.Name = "cTrackBlur";
            this.cTrackBlur.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.cTrackBlur.RootElement.MinSize = new System.Drawing.Size(225, 20);
            this.cTrackBlur.ShowTicks = false;
            this.cTrackBlur.Size = new System.Drawing.Size(225, 20);
            this.cTrackBlur.SlideAreaWidth = 1;
            this.cTrackBlur.SliderAreaColor1 = System.Drawing.Color.FromArgb(116, 150, 194);
            this.cTrackBlur.SliderAreaColor2 = System.Drawing.Color.FromArgb(116, 150, 194);
            this.cTrackBlur.SliderAreaGradientAngle = 90F;
            this.cTrackBlur.TabIndex = 57;
            this.cTrackBlur.TabStop = false;
            this.cTrackBlur.ThemeName = "BradavikTheme";
            this.cTrackBlur.TickFrequency = 25;
            this.cTrackBlur.TicksColor = System.Drawing.Color.FromArgb(116, 150, 194);
            // 
            // cTrackAngle
            // 
            this.cTrackAngle.bAero = false;
            this.cTrackAngle.DesignSize = new System.Drawing.Size(225, 20);
            this.cTrackAngle.Location = new System.Drawing.Point(170, 57);
            this.cTrackAngle.Maximum = 360;
            this.cTrackAngle.MinimumSize = new System.Drawing.Size(225, 20);
            this.cTrackAngle.Name = "cTrackAngle";
            this.cTrackAngle.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.cTrackAngle.RootElement.MinSize = new System.Drawing.Size(225, 20);
            this.cTrackAngle.ShowTicks = false;
            this.cTrackAngle.Size = new System.Drawing.Size(225, 20);
            this.cTrackAngle.SlideAreaWidth = 1;
            this.cTrackAngle.SliderAreaColor1 = System.Drawing.Color.FromArgb(116, 150, 194);
            this.cTrackAngle.SliderAreaColor2 = System.Drawing.Color.FromArgb(116, 150, 194);
            this.cTrackAngle.SliderAreaGradientAngle = 90F;
            this.cTrackAngle.TabIndex = 61;
            this.cTrackAngle.TabStop = false;
            this.cTrackAngle.ThemeName = "BradavikTheme";
            this.cTrackAngle.TickFrequency = 25;
            this.cTrackAngle.TicksColor = System.Drawing.Color.FromArgb(116, 150, 194);
            // 
            // cLabelOffset
            // 
            this.cLabelOffset.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cLabelOffset.bAero = false;
            this.cLabelOffset.Location = new System.Drawing.Point(64, 31);
            this.cLabelOffset.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.cLabelOffset.Name = "cLabelOffset";
            this.cLabelOffset.Padding = new System.Windows.Forms.Padding(2);
            this.cLabelOffset.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.cLabelOffset.RootElement.Padding = new System.Windows.Forms.Padding(2);
            this.cLabelOffset.Size = new System.Drawing.Size(57, 20);
            this.cLabelOffset.TabIndex = 50;
            this.cLabelOffset.Text = "Distance:";
            this.cLabelOffset.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cLabelOffset.TextWrap = false;
            this.cLabelOffset.ThemeName = "ThemeMain";
            // 
            // cTrackOffset
            // 
            this.cTrackOffset.bAero = false;
            this.cTrackOffset.DesignSize = new System.Drawing.Size(225, 20);
            this.cTrackOffset.Location = new System.Drawing.Point(170, 31);
            this.cTrackOffset.Maximum = 100;
            this.cTrackOffset.MinimumSize = new System.Drawing.Size(225, 20);
            this.cTrackOffset.Name = "cTrackOffset";
            this.cTrackOffset.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.cTrackOffset.RootElement.MinSize = new System.Drawing.Size(225, 20);
            this.cTrackOffset.ShowTicks = false;
            this.cTrackOffset.Size = new System.Drawing.Size(225, 20);
            this.cTrackOffset.SlideAreaWidth = 1;
            this.cTrackOffset.SliderAreaColor1 = System.Drawing.Color.FromArgb(116, 150, 194);
            this.cTrackOffset.SliderAreaColor2 = System.Drawing.Color.FromArgb(116, 150, 194);
            this.cTrackOffset.SliderAreaGradientAngle = 90F;
            this.cTrackOffset.TabIndex = 55;
            this.cTrackOffset.TabStop = false;
            this.cTrackOffset.ThemeName = "BradavikTheme";
            this.cTrackOffset.TicksColor = System.Drawing.Color.FromArgb(116, 150, 194);
            // 
            // cSpinOffset
            // 
            this.cSpinOffset.DesignSize = new System.Drawing.Size(43, 20);
            this.cSpinOffset.Location = new System.Drawing.Point(121, 31);
            this.cSpinOffset.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.cSpinOffset.MaxLength = 3;
            this.cSpinOffset.MinimumSize = new System.Drawing.Size(43, 20);
            this.cSpinOffset.Name = "cSpinOffset";
            this.cSpinOffset.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.FitToAvailableSize;
            this.cSpinOffset.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.cSpinOffset.RootElement.MinSize = new System.Drawing.Size(43, 20);
            this.cSpinOffset.RootElement.Padding = new System.Windows.Forms.Padding(0);
            this.cSpinOffset.RootElement.StretchVertically = true;
            this.cSpinOffset.ShowBorder = true;
            this.cSpinOffset.Size = new System.Drawing.Size(43, 20);
            this.cSpinOffset.TabIndex = 1;
            this.cSpinOffset.TabStop = false;
            this.cSpinOffset.TextAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.cSpinOffset.ThemeName = "ThemeMain";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::OBLARIA.Properties.Resources.iconShadows;
            this.pictureBox1.InitialImage = global::OBLARIA.Properties.Resources.iconShadows;
            this.pictureBox1.Location = new System.Drawing.Point(11, 31);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.tableLayoutPanel1.SetRowSpan(this.pictureBox1, 3);
            this.pictureBox1.Size = new System.Drawing.Size(44, 44);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 62;
            this.pictureBox1.TabStop = false;
            // 
            // cLabelAngle
            // 
            this.cLabelAngle.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cLabelAngle.bAero = false;
            this.cLabelAngle.Location = new System.Drawing.Point(79, 57);
            this.cLabelAngle.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.cLabelAngle.Name = "cLabelAngle";
            this.cLabelAngle.Padding = new System.Windows.Forms.Padding(2);
            this.cLabelAngle.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.cLabelAngle.RootElement.Padding = new System.Windows.Forms.Padding(2);
            this.cLabelAngle.Size = new System.Drawing.Size(42, 20);
            this.cLabelAngle.TabIndex = 52;
            this.cLabelAngle.Text = "Angle:";
            this.cLabelAngle.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cLabelAngle.TextWrap = false;
            this.cLabelAngle.ThemeName = "ThemeMain";
            // 
            // cSpinOpacity
            // 
            this.cSpinOpacity.DesignSize = new System.Drawing.Size(43, 20);
            this.cSpinOpacity.Location = new System.Drawing.Point(121, 109);
            this.cSpinOpacity.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.cSpinOpacity.MaxLength = 3;
            this.cSpinOpacity.MinimumSize = new System.Drawing.Size(43, 20);
            this.cSpinOpacity.Name = "cSpinOpacity";
            this.cSpinOpacity.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.FitToAvailableSize;
            this.cSpinOpacity.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.cSpinOpacity.RootElement.MinSize = new System.Drawing.Size(43, 20);
            this.cSpinOpacity.RootElement.Padding = new System.Windows.Forms.Padding(0);
            this.cSpinOpacity.RootElement.StretchVertically = true;
            this.cSpinOpacity.ShowBorder = true;
            this.cSpinOpacity.Size = new System.Drawing.Size(43, 20);
            this.cSpinOpacity.TabIndex = 4;
            this.cSpinOpacity.TabStop = false;
            this.cSpinOpacity.TextAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.cSpinOpacity.ThemeName = "ThemeMain";
            // 
            // cLabelBlur
            // 
            this.cLabelBlur.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cLabelBlur.bAero = false;
            this.cLabelBlur.Location = new System.Drawing.Point(86, 83);
            this.cLabelBlur.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.cLabelBlur.Name = "cLabelBlur";
            this.cLabelBlur.Padding = new System.Windows.Forms.Padding(2);
            this.cLabelBlur.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.cLabelBlur.RootElement.Padding = new System.Windows.Forms.Padding(2);
            this.cLabelBlur.Size = new System.Drawing.Size(35, 20);
            this.cLabelBlur.TabIndex = 53;
            this.cLabelBlur.Text = "Size:";
            this.cLabelBlur.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cLabelBlur.TextWrap = false;
            this.cLabelBlur.ThemeName = "ThemeMain";
            // 
            // cSpinBlur
            // 
            this.cSpinBlur.DesignSize = new System.Drawing.Size(43, 20);
            this.cSpinBlur.Location = new System.Drawing.Point(121, 83);
            this.cSpinBlur.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.cSpinBlur.MaxLength = 3;
            this.cSpinBlur.MinimumSize = new System.Drawing.Size(43, 20);
            this.cSpinBlur.Name = "cSpinBlur";
            this.cSpinBlur.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.FitToAvailableSize;
            this.cSpinBlur.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.cSpinBlur.RootElement.MinSize = new System.Drawing.Size(43, 20);
            this.cSpinBlur.RootElement.Padding = new System.Windows.Forms.Padding(0);
            this.cSpinBlur.RootElement.StretchVertically = true;
            this.cSpinBlur.ShowBorder = true;
            this.cSpinBlur.Size = new System.Drawing.Size(43, 20);
            this.cSpinBlur.TabIndex = 3;
            this.cSpinBlur.TabStop = false;
            this.cSpinBlur.TextAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.cSpinBlur.ThemeName = "ThemeMain";
            // 
            // FormShadow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(407, 168);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormShadow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Shadow";
            this.ThemeName = "ThemeForm";
            ((System.ComponentModel.ISupportInitialize)(this.cLabelColor)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cBtnColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cLabelOpacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cSpinAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cCheckShadow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cTrackOpacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cTrackBlur)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cTrackAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cLabelOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cTrackOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cSpinOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cLabelAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cSpinOpacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cLabelBlur)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cSpinBlur)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private OBLARIA.Components.AeroCheckBox cCheckShadow;
        private OBLARIA.Components.AeroLabel cLabelOffset;
        private OBLARIA.Components.AeroLabel cLabelOpacity;
        private OBLARIA.Components.AeroSpinEdit cSpinOpacity;
        private OBLARIA.Components.AeroSpinEdit cSpinBlur;
        private OBLARIA.Components.AeroSpinEdit cSpinOffset;
        private OBLARIA.Components.AeroLabel cLabelBlur;
        private OBLARIA.Components.AeroLabel cLabelColor;
        private System.Windows.Forms.PictureBox pictureBox1;
        private OBLARIA.Components.AeroTableLayoutPanel tableLayoutPanel1;
        private OBLARIA.Components.AeroSpinEdit cSpinAngle;
        private OBLARIA.Components.ButtonColor cBtnColor;
        private OBLARIA.Components.AeroTrackBar cTrackOpacity;
        private OBLARIA.Components.AeroTrackBar cTrackBlur;
        private OBLARIA.Components.AeroTrackBar cTrackOffset;
        private OBLARIA.Components.AeroTrackBar cTrackAngle;
        private OBLARIA.Components.AeroLabel cLabelAngle;
    }
}
