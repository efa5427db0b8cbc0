namespace OBLARIA.Forms
{
    partial class FormColor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private OBLARIA.Components.AeroTabStrip cTab;
        private Telerik.WinControls.UI.TabItem eTabBasic;
        private Telerik.WinControls.UI.TabItem eTabProfessional;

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

        private void InitializeComponent()
        {
            this.cTab = new OBLARIA.Components.AeroTabStrip();
            this.eTabBasic = new Telerik.WinControls.UI.TabItem();
            this.eTabProfessional = new Telerik.WinControls.UI.TabItem();
            ((System.ComponentModel.ISupportInitialize)(this.cTab)).BeginInit();
            this.cTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // cTab
            // 
            this.cTab.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.cTab.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.cTab.bAero = false;
            this.cTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cTab.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.eTabBasic,
            this.eTabProfessional});
            this.cTab.Location = new System.Drawing.Point(0, 0);
            this.cTab.Name = "cTab";
            this.cTab.ScrollOffsetStep = 5;
            this.cTab.Size = new System.Drawing.Size(394, 281);
            this.cTab.TabIndex = 3;
            this.cTab.TabScrollButtonsPosition = Telerik.WinControls.UI.TabScrollButtonsPosition.RightBottom;
            this.cTab.Text = "radTabStrip1";
            this.cTab.ThemeName = "ThemeMain";
            ((Telerik.WinControls.UI.RadTabStripElement)(this.cTab.GetChildAt(0))).TabScrollButtonsPosition = Telerik.WinControls.UI.TabScrollButtonsPosition.RightBottom;
            ((Telerik.WinControls.UI.RadTabStripElement)(this.cTab.GetChildAt(0))).StretchBaseMode = Telerik.WinControls.UI.TabBaseStretchMode.Tab;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.cTab.GetChildAt(0).GetChildAt(0).GetChildAt(1))).ZIndex = 8;
            this.cTab.GetChildAt(0).GetChildAt(0).GetChildAt(1).Margin = new System.Windows.Forms.Padding(0, -2, 0, 0);
            this.cTab.GetChildAt(0).GetChildAt(0).GetChildAt(1).MinSize = new System.Drawing.Size(0, 7);
            // 
            // eTabBasic
            // 
            this.eTabBasic.Alignment = System.Drawing.ContentAlignment.BottomLeft;
            this.eTabBasic.ContentPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(239)))), ((int)(((byte)(249)))));
            this.eTabBasic.ContentPanel.CausesValidation = true;
            this.eTabBasic.ContentPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.eTabBasic.ContentPanel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.eTabBasic.ContentPanel.Location = new System.Drawing.Point(1, 29);
            this.eTabBasic.ContentPanel.Size = new System.Drawing.Size(392, 251);
            this.eTabBasic.IsSelected = true;
            this.eTabBasic.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.eTabBasic.Name = "eTabBasic";
            this.eTabBasic.StretchHorizontally = false;
            this.eTabBasic.Text = "Basic";
            // 
            // eTabProfessional
            // 
            this.eTabProfessional.Alignment = System.Drawing.ContentAlignment.BottomLeft;
            this.eTabProfessional.ContentPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(239)))), ((int)(((byte)(249)))));
            this.eTabProfessional.ContentPanel.CausesValidation = true;
            this.eTabProfessional.ContentPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.eTabProfessional.ContentPanel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.eTabProfessional.ContentPanel.Location = new System.Drawing.Point(1, 29);
            this.eTabProfessional.ContentPanel.Size = new System.Drawing.Size(392, 251);
            this.eTabProfessional.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.eTabProfessional.Name = "eTabProfessional";
            this.eTabProfessional.StretchHorizontally = false;
            this.eTabProfessional.Text = "Professional";
            // 
            // FormColor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(394, 281);
            this.Controls.Add(this.cTab);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormColor";
            this.ShowInTaskbar = false;
            this.Text = "Color";
            this.ThemeName = "ThemeForm";
            ((System.ComponentModel.ISupportInitialize)(this.cTab)).EndInit();
            this.cTab.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
