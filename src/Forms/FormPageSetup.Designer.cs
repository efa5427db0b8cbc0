namespace OBLARIA.Forms
{
    partial class FormPageSetup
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.cCboPageSize = new OBLARIA.Components.AeroCombo();
            this.tableLayoutPanel1 = new OBLARIA.Components.AeroTableLayoutPanel();
            this.cRadioPortrait = new OBLARIA.Components.AeroRadioButton();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cRadioLandscape = new OBLARIA.Components.AeroRadioButton();
            this.cDivPageSize = new OBLARIA.Components.AeroCheckBox();
            this.aeroCheckboxDivider1 = new OBLARIA.Components.AeroCheckBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.aeroLabel2 = new OBLARIA.Components.AeroLabel();
            this.cSpinWidth = new OBLARIA.Components.AeroSpinEdit();
            this.aeroLabel3 = new OBLARIA.Components.AeroLabel();
            this.cSpinHeight = new OBLARIA.Components.AeroSpinEdit();
            this.cCboUnits = new OBLARIA.Components.AeroCombo();
            ((System.ComponentModel.ISupportInitialize)(this.cCboPageSize)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cRadioPortrait)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cRadioLandscape)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cDivPageSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aeroCheckboxDivider1)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aeroLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cSpinWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aeroLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cSpinHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cCboUnits)).BeginInit();
            this.SuspendLayout();
            // 
            // cCboPageSize
            // 
            this.cCboPageSize.AutoSize = false;
            this.cCboPageSize.bFixedWidth = false;
            this.cCboPageSize.DesignSize = new System.Drawing.Size(20, 20);
            this.cCboPageSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cCboPageSize.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cCboPageSize.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cCboPageSize.DropDownWidth = 150;
            this.cCboPageSize.FormatString = "{0}";
            this.cCboPageSize.Location = new System.Drawing.Point(64, 31);
            this.cCboPageSize.MaxDropDownItems = 50;
            this.cCboPageSize.MinimumSize = new System.Drawing.Size(20, 20);
            this.cCboPageSize.Name = "cCboPageSize";
            this.cCboPageSize.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.cCboPageSize.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.cCboPageSize.RootElement.MinSize = new System.Drawing.Size(20, 20);
            this.cCboPageSize.Size = new System.Drawing.Size(280, 20);
            this.cCboPageSize.TabIndex = 0;
            this.cCboPageSize.TabStop = false;
            this.cCboPageSize.ThemeName = "ThemeMain";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.bDoubleBuffered = false;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.cRadioPortrait, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.pictureBox2, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.pictureBox1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cRadioLandscape, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.cDivPageSize, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.aeroCheckboxDivider1, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cCboPageSize, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 1, 2);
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
            this.tableLayoutPanel1.Size = new System.Drawing.Size(352, 161);
            this.tableLayoutPanel1.TabIndex = 16;
            // 
            // cRadioPortrait
            // 
            this.cRadioPortrait.AutoSize = true;
            this.cRadioPortrait.bAero = false;
            this.cRadioPortrait.Location = new System.Drawing.Point(62, 107);
            this.cRadioPortrait.Margin = new System.Windows.Forms.Padding(1);
            this.cRadioPortrait.Name = "cRadioPortrait";
            this.cRadioPortrait.Padding = new System.Windows.Forms.Padding(2);
            this.cRadioPortrait.RootElement.Padding = new System.Windows.Forms.Padding(2);
            this.cRadioPortrait.Size = new System.Drawing.Size(61, 22);
            this.cRadioPortrait.TabIndex = 0;
            this.cRadioPortrait.Text = "Portrait";
            this.cRadioPortrait.ThemeName = "ThemeMain";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::OBLARIA.Properties.Resources.iconOrientation;
            this.pictureBox2.Location = new System.Drawing.Point(11, 109);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.tableLayoutPanel1.SetRowSpan(this.pictureBox2, 2);
            this.pictureBox2.Size = new System.Drawing.Size(44, 44);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 9;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::OBLARIA.Properties.Resources.iconPageSize;
            this.pictureBox1.Location = new System.Drawing.Point(11, 31);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.tableLayoutPanel1.SetRowSpan(this.pictureBox1, 2);
            this.pictureBox1.Size = new System.Drawing.Size(44, 44);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 10;
            this.pictureBox1.TabStop = false;
            // 
            // cRadioLandscape
            // 
            this.cRadioLandscape.AutoSize = true;
            this.cRadioLandscape.bAero = false;
            this.cRadioLandscape.Dock = System.Windows.Forms.DockStyle.Top;
            this.cRadioLandscape.Location = new System.Drawing.Point(62, 131);
            this.cRadioLandscape.Margin = new System.Windows.Forms.Padding(1);
            this.cRadioLandscape.Name = "cRadioLandscape";
            this.cRadioLandscape.Padding = new System.Windows.Forms.Padding(2);
            this.cRadioLandscape.RootElement.Padding = new System.Windows.Forms.Padding(2);
            this.cRadioLandscape.Size = new System.Drawing.Size(77, 22);
            this.cRadioLandscape.TabIndex = 1;
            this.cRadioLandscape.Text = "Landscape";
            this.cRadioLandscape.ThemeName = "ThemeMain";
            // 
            // cDivPageSize
            // 
            this.cDivPageSize.AutoSize = false;
            this.cDivPageSize.BackColor = System.Drawing.Color.Transparent;
            this.cDivPageSize.bHideCheckBox = true;
            this.cDivPageSize.bHideDivider = false;
            this.tableLayoutPanel1.SetColumnSpan(this.cDivPageSize, 2);
            this.cDivPageSize.DesignSize = new System.Drawing.Size(20, 20);
            this.cDivPageSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cDivPageSize.Location = new System.Drawing.Point(5, 8);
            this.cDivPageSize.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.cDivPageSize.MinimumSize = new System.Drawing.Size(20, 20);
            this.cDivPageSize.Name = "cDivPageSize";
            this.cDivPageSize.Padding = new System.Windows.Forms.Padding(2);
            this.cDivPageSize.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.cDivPageSize.RootElement.MinSize = new System.Drawing.Size(20, 20);
            this.cDivPageSize.RootElement.Padding = new System.Windows.Forms.Padding(2);
            this.cDivPageSize.Size = new System.Drawing.Size(339, 20);
            this.cDivPageSize.TabIndex = 1;
            this.cDivPageSize.Text = "Page Size:";
            this.cDivPageSize.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cDivPageSize.ThemeName = "ThemeMain";
            ((Telerik.WinControls.UI.RadCheckBoxElement)(this.cDivPageSize.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadCheckBoxElement)(this.cDivPageSize.GetChildAt(0))).Text = "Page Size:";
            ((Telerik.WinControls.UI.RadCheckBoxElement)(this.cDivPageSize.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(2);
            ((Telerik.WinControls.UI.RadCheckBoxElement)(this.cDivPageSize.GetChildAt(0))).StretchHorizontally = false;
            ((Telerik.WinControls.UI.RadCheckBoxElement)(this.cDivPageSize.GetChildAt(0))).StretchVertically = false;
            // 
            // aeroCheckboxDivider1
            // 
            this.aeroCheckboxDivider1.AutoSize = false;
            this.aeroCheckboxDivider1.BackColor = System.Drawing.Color.Transparent;
            this.aeroCheckboxDivider1.bHideCheckBox = true;
            this.aeroCheckboxDivider1.bHideDivider = false;
            this.tableLayoutPanel1.SetColumnSpan(this.aeroCheckboxDivider1, 2);
            this.aeroCheckboxDivider1.DesignSize = new System.Drawing.Size(20, 20);
            this.aeroCheckboxDivider1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aeroCheckboxDivider1.Location = new System.Drawing.Point(5, 86);
            this.aeroCheckboxDivider1.Margin = new System.Windows.Forms.Padding(0, 6, 3, 0);
            this.aeroCheckboxDivider1.MinimumSize = new System.Drawing.Size(20, 20);
            this.aeroCheckboxDivider1.Name = "aeroCheckboxDivider1";
            this.aeroCheckboxDivider1.Padding = new System.Windows.Forms.Padding(2);
            this.aeroCheckboxDivider1.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.aeroCheckboxDivider1.RootElement.MinSize = new System.Drawing.Size(20, 20);
            this.aeroCheckboxDivider1.RootElement.Padding = new System.Windows.Forms.Padding(2);
            this.aeroCheckboxDivider1.Size = new System.Drawing.Size(339, 20);
            this.aeroCheckboxDivider1.TabIndex = 3;
            this.aeroCheckboxDivider1.Text = "Orientation:";
            this.aeroCheckboxDivider1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.aeroCheckboxDivider1.ThemeName = "ThemeMain";
            ((Telerik.WinControls.UI.RadCheckBoxElement)(this.aeroCheckboxDivider1.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadCheckBoxElement)(this.aeroCheckboxDivider1.GetChildAt(0))).Text = "Orientation:";
            ((Telerik.WinControls.UI.RadCheckBoxElement)(this.aeroCheckboxDivider1.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(2);
            ((Telerik.WinControls.UI.RadCheckBoxElement)(this.aeroCheckboxDivider1.GetChildAt(0))).StretchHorizontally = false;
            ((Telerik.WinControls.UI.RadCheckBoxElement)(this.aeroCheckboxDivider1.GetChildAt(0))).StretchVertically = false;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.aeroLabel2);
            this.flowLayoutPanel1.Controls.Add(this.cSpinWidth);
            this.flowLayoutPanel1.Controls.Add(this.aeroLabel3);
            this.flowLayoutPanel1.Controls.Add(this.cSpinHeight);
            this.flowLayoutPanel1.Controls.Add(this.cCboUnits);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(61, 54);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(286, 26);
            this.flowLayoutPanel1.TabIndex = 11;
            // 
            // aeroLabel2
            // 
            this.aeroLabel2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.aeroLabel2.bAero = false;
            this.aeroLabel2.Location = new System.Drawing.Point(3, 3);
            this.aeroLabel2.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.aeroLabel2.Name = "aeroLabel2";
            this.aeroLabel2.Padding = new System.Windows.Forms.Padding(2);
            this.aeroLabel2.RootElement.Padding = new System.Windows.Forms.Padding(2);
            this.aeroLabel2.Size = new System.Drawing.Size(39, 20);
            this.aeroLabel2.TabIndex = 7;
            this.aeroLabel2.Text = "Width";
            this.aeroLabel2.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.aeroLabel2.TextWrap = false;
            this.aeroLabel2.ThemeName = "ThemeMain";
            // 
            // cSpinWidth
            // 
            this.cSpinWidth.DecimalPlaces = 3;
            this.cSpinWidth.DesignSize = new System.Drawing.Size(60, 20);
            this.cSpinWidth.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.cSpinWidth.Location = new System.Drawing.Point(42, 3);
            this.cSpinWidth.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.cSpinWidth.Maximum = new decimal(new int[] { 16666, 0, 0, 196608 });
            this.cSpinWidth.MaxLength = 6;
            this.cSpinWidth.MinimumSize = new System.Drawing.Size(60, 20);
            this.cSpinWidth.Name = "cSpinWidth";
            this.cSpinWidth.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.cSpinWidth.RootElement.ClipDrawing = true;
            this.cSpinWidth.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.cSpinWidth.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cSpinWidth.RootElement.StretchVertically = true;
            this.cSpinWidth.ShowBorder = true;
            this.cSpinWidth.Size = new System.Drawing.Size(60, 20);
            this.cSpinWidth.TabIndex = 14;
            this.cSpinWidth.TabStop = false;
            this.cSpinWidth.TextAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.cSpinWidth.ThemeName = "ThemeMain";
            this.cSpinWidth.Value = new decimal(new int[] { 12343, 0, 0, 196608 });
            // 
            // aeroLabel3
            // 
            this.aeroLabel3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.aeroLabel3.bAero = false;
            this.aeroLabel3.Location = new System.Drawing.Point(102, 3);
            this.aeroLabel3.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.aeroLabel3.Name = "aeroLabel3";
            this.aeroLabel3.Padding = new System.Windows.Forms.Padding(2);
            this.aeroLabel3.RootElement.Padding = new System.Windows.Forms.Padding(2);
            this.aeroLabel3.Size = new System.Drawing.Size(55, 20);
            this.aeroLabel3.TabIndex = 9;
            this.aeroLabel3.Text = "x  Height";
            this.aeroLabel3.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.aeroLabel3.TextWrap = false;
            this.aeroLabel3.ThemeName = "ThemeMain";
            // 
            // cSpinHeight
            // 
            this.cSpinHeight.DecimalPlaces = 3;
            this.cSpinHeight.DesignSize = new System.Drawing.Size(60, 20);
            this.cSpinHeight.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.cSpinHeight.Location = new System.Drawing.Point(157, 3);
            this.cSpinHeight.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.cSpinHeight.Maximum = new decimal(new int[] { 16666, 0, 0, 196608 });
            this.cSpinHeight.MaxLength = 6;
            this.cSpinHeight.MinimumSize = new System.Drawing.Size(60, 20);
            this.cSpinHeight.Name = "cSpinHeight";
            this.cSpinHeight.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.cSpinHeight.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.cSpinHeight.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cSpinHeight.RootElement.StretchVertically = true;
            this.cSpinHeight.ShowBorder = true;
            this.cSpinHeight.Size = new System.Drawing.Size(60, 20);
            this.cSpinHeight.TabIndex = 15;
            this.cSpinHeight.TabStop = false;
            this.cSpinHeight.TextAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.cSpinHeight.ThemeName = "ThemeMain";
            this.cSpinHeight.Value = new decimal(new int[] { 12343, 0, 0, 196608 });
            // 
            // cCboUnits
            // 
            this.cCboUnits.AutoSize = false;
            this.cCboUnits.bFixedWidth = false;
            this.cCboUnits.DesignSize = new System.Drawing.Size(60, 20);
            this.cCboUnits.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cCboUnits.FormatString = "{0}";
            this.cCboUnits.Location = new System.Drawing.Point(223, 3);
            this.cCboUnits.MinimumSize = new System.Drawing.Size(60, 20);
            this.cCboUnits.Name = "cCboUnits";
            this.cCboUnits.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.cCboUnits.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.cCboUnits.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cCboUnits.Size = new System.Drawing.Size(60, 20);
            this.cCboUnits.TabIndex = 12;
            this.cCboUnits.TabStop = false;
            this.cCboUnits.ThemeName = "ThemeMain";
            ((Telerik.WinControls.UI.RadComboBoxElement)(this.cCboUnits.GetChildAt(0))).DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            ((Telerik.WinControls.UI.RadTextBoxElement)(this.cCboUnits.GetChildAt(0).GetChildAt(2).GetChildAt(0))).Text = "";
            ((Telerik.WinControls.UI.RadTextBoxElement)(this.cCboUnits.GetChildAt(0).GetChildAt(2).GetChildAt(0))).Padding = new System.Windows.Forms.Padding(2, 2, 2, 0);
            ((Telerik.WinControls.UI.RadTextBoxElement)(this.cCboUnits.GetChildAt(0).GetChildAt(2).GetChildAt(0))).Alignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormPageSetup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(358, 167);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPageSetup";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Page Setup";
            this.ThemeName = "ThemeForm";
            ((System.ComponentModel.ISupportInitialize)(this.cCboPageSize)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cRadioPortrait)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cRadioLandscape)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cDivPageSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aeroCheckboxDivider1)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aeroLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cSpinWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aeroLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cSpinHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cCboUnits)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private OBLARIA.Components.AeroCombo cCboPageSize;
        private OBLARIA.Components.AeroCheckBox cDivPageSize;
        private OBLARIA.Components.AeroCheckBox aeroCheckboxDivider1;
        private OBLARIA.Components.AeroRadioButton cRadioLandscape;
        private OBLARIA.Components.AeroRadioButton cRadioPortrait;
        private OBLARIA.Components.AeroLabel aeroLabel2;
        private OBLARIA.Components.AeroLabel aeroLabel3;
        private System.Windows.Forms.PictureBox pictureBox2;
        private OBLARIA.Components.AeroCombo cCboUnits;
        private OBLARIA.Components.AeroSpinEdit cSpinWidth;
        private OBLARIA.Components.AeroSpinEdit cSpinHeight;
        private System.Windows.Forms.PictureBox pictureBox1;
        private OBLARIA.Components.AeroTableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    }
}
