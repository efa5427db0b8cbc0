namespace OBLARIA.UserControls
{
    partial class ToolBarStatus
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

        private void InitializeComponent()
        {
            this.cPanel = new OBLARIA.Components.AeroPanel();
            this.cFlowArtwork = new System.Windows.Forms.FlowLayoutPanel();
            this.cPicture = new System.Windows.Forms.PictureBox();
            this.cLabelArtwork = new OBLARIA.Components.AeroLabel();
            this.cFlowZoom = new System.Windows.Forms.FlowLayoutPanel();
            this.cLabelZoomOut = new Telerik.WinControls.UI.RadLabel();
            this.cTrack = new OBLARIA.Components.AeroTrackBar();
            this.cLabelZoomIn = new Telerik.WinControls.UI.RadLabel();
            ((System.ComponentModel.ISupportInitialize)(this.cPanel)).BeginInit();
            this.cPanel.SuspendLayout();
            this.cFlowArtwork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cLabelArtwork)).BeginInit();
            this.cFlowZoom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cLabelZoomOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cTrack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cLabelZoomIn)).BeginInit();
            this.SuspendLayout();
            // 
            // cPanel
            // 
            this.cPanel.bAero = false;
            this.cPanel.bAutoSize = false;
            this.cPanel.Controls.Add(this.cFlowArtwork);
            this.cPanel.Controls.Add(this.cFlowZoom);
            this.cPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel.Location = new System.Drawing.Point(0, 0);
            this.cPanel.Name = "cPanel";
            this.cPanel.Size = new System.Drawing.Size(896, 28);
            this.cPanel.TabIndex = 0;
            this.cPanel.ThemeName = "ThemeToolbar";
            // 
            // cFlowArtwork
            // 
            this.cFlowArtwork.AutoSize = true;
            this.cFlowArtwork.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cFlowArtwork.Controls.Add(this.cPicture);
            this.cFlowArtwork.Controls.Add(this.cLabelArtwork);
            this.cFlowArtwork.Location = new System.Drawing.Point(26, 3);
            this.cFlowArtwork.Margin = new System.Windows.Forms.Padding(2, 2, 2, 4);
            this.cFlowArtwork.Name = "cFlowArtwork";
            this.cFlowArtwork.Size = new System.Drawing.Size(148, 32);
            this.cFlowArtwork.TabIndex = 3;
            // 
            // cPicture
            // 
            this.cPicture.Image = global::OBLARIA.Properties.Resources.iconArtwork;
            this.cPicture.Location = new System.Drawing.Point(0, 0);
            this.cPicture.Margin = new System.Windows.Forms.Padding(0);
            this.cPicture.Name = "cPicture";
            this.cPicture.Size = new System.Drawing.Size(32, 32);
            this.cPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.cPicture.TabIndex = 2;
            this.cPicture.TabStop = false;
            // 
            // cLabelArtwork
            // 
            this.cLabelArtwork.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cLabelArtwork.bAero = false;
            this.cLabelArtwork.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cLabelArtwork.Location = new System.Drawing.Point(34, 1);
            this.cLabelArtwork.Margin = new System.Windows.Forms.Padding(2, 1, 0, 0);
            this.cLabelArtwork.Name = "cLabelArtwork";
            this.cLabelArtwork.Padding = new System.Windows.Forms.Padding(2);
            this.cLabelArtwork.RootElement.Padding = new System.Windows.Forms.Padding(2);
            this.cLabelArtwork.Size = new System.Drawing.Size(114, 20);
            this.cLabelArtwork.TabIndex = 1;
            this.cLabelArtwork.Text = "Need More Artwork?";
            this.cLabelArtwork.ThemeName = "ThemeToolbar";
            this.cLabelArtwork.Click += new System.EventHandler(this.cLabelArtwork_Click);
            // 
            // cFlowZoom
            // 
            this.cFlowZoom.AutoSize = true;
            this.cFlowZoom.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cFlowZoom.Controls.Add(this.cLabelZoomOut);
            this.cFlowZoom.Controls.Add(this.cTrack);
            this.cFlowZoom.Controls.Add(this.cLabelZoomIn);
            this.cFlowZoom.Location = new System.Drawing.Point(329, 2);
            this.cFlowZoom.Margin = new System.Windows.Forms.Padding(2);
            this.cFlowZoom.Name = "cFlowZoom";
            this.cFlowZoom.Size = new System.Drawing.Size(428, 26);
            this.cFlowZoom.TabIndex = 0;
            this.cFlowZoom.WrapContents = false;
            // 
            // cLabelZoomOut
            // 
            this.cLabelZoomOut.BackColor = System.Drawing.Color.Transparent;
            this.cLabelZoomOut.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cLabelZoomOut.Location = new System.Drawing.Point(3, 3);
            this.cLabelZoomOut.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.cLabelZoomOut.Name = "cLabelZoomOut";
            this.cLabelZoomOut.Padding = new System.Windows.Forms.Padding(2);
            this.cLabelZoomOut.RootElement.Padding = new System.Windows.Forms.Padding(2);
            this.cLabelZoomOut.Size = new System.Drawing.Size(60, 20);
            this.cLabelZoomOut.TabIndex = 11;
            this.cLabelZoomOut.Text = "Zoom Out";
            this.cLabelZoomOut.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cLabelZoomOut.ThemeName = "ThemeMain";
            ((Telerik.WinControls.UI.RadLabelElement)(this.cLabelZoomOut.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadLabelElement)(this.cLabelZoomOut.GetChildAt(0))).Text = "Zoom Out";
            ((Telerik.WinControls.UI.RadLabelElement)(this.cLabelZoomOut.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(2);
            ((Telerik.WinControls.UI.RadLabelElement)(this.cLabelZoomOut.GetChildAt(0))).StretchHorizontally = false;
            ((Telerik.WinControls.UI.RadLabelElement)(this.cLabelZoomOut.GetChildAt(0))).StretchVertically = false;
            // 
            // cTrack
            // 
            this.cTrack.bAero = false;
            this.cTrack.DesignSize = new System.Drawing.Size(310, 20);
            this.cTrack.Location = new System.Drawing.Point(63, 2);
            this.cTrack.Margin = new System.Windows.Forms.Padding(0, 2, 0, 3);
            this.cTrack.Maximum = 100;
            this.cTrack.Minimum = 1;
            this.cTrack.MinimumSize = new System.Drawing.Size(310, 20);
            this.cTrack.Name = "cTrack";
            this.cTrack.RootElement.MinSize = new System.Drawing.Size(310, 20);
            this.cTrack.ShowTicks = false;
            this.cTrack.Size = new System.Drawing.Size(310, 20);
            this.cTrack.SlideAreaWidth = 1;
            this.cTrack.SliderAreaColor1 = System.Drawing.Color.FromArgb(116, 150, 194);
            this.cTrack.SliderAreaColor2 = System.Drawing.Color.FromArgb(116, 150, 194);
            this.cTrack.TabIndex = 9;
            this.cTrack.ThemeName = "ArtopiaTheme";
            this.cTrack.TicksColor = System.Drawing.Color.FromArgb(116, 150, 194);
            this.cTrack.Value = 1;
            // 
            // cLabelZoomIn
            // 
            this.cLabelZoomIn.BackColor = System.Drawing.Color.Transparent;
            this.cLabelZoomIn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cLabelZoomIn.Location = new System.Drawing.Point(373, 3);
            this.cLabelZoomIn.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.cLabelZoomIn.Name = "cLabelZoomIn";
            this.cLabelZoomIn.Padding = new System.Windows.Forms.Padding(2);
            this.cLabelZoomIn.RootElement.Padding = new System.Windows.Forms.Padding(2);
            this.cLabelZoomIn.Size = new System.Drawing.Size(52, 20);
            this.cLabelZoomIn.TabIndex = 10;
            this.cLabelZoomIn.Text = "Zoom In";
            this.cLabelZoomIn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cLabelZoomIn.ThemeName = "ThemeMain";
            ((Telerik.WinControls.UI.RadLabelElement)(this.cLabelZoomIn.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadLabelElement)(this.cLabelZoomIn.GetChildAt(0))).Text = "Zoom In";
            ((Telerik.WinControls.UI.RadLabelElement)(this.cLabelZoomIn.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(2);
            ((Telerik.WinControls.UI.RadLabelElement)(this.cLabelZoomIn.GetChildAt(0))).StretchHorizontally = false;
            ((Telerik.WinControls.UI.RadLabelElement)(this.cLabelZoomIn.GetChildAt(0))).StretchVertically = false;
            ((Telerik.WinControls.Layouts.ImageAndTextLayoutPanel)(this.cLabelZoomIn.GetChildAt(0).GetChildAt(2))).TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.cLabelZoomIn.GetChildAt(0).GetChildAt(2).GetChildAt(1))).TextWrap = true;
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.cLabelZoomIn.GetChildAt(0).GetChildAt(2).GetChildAt(1))).BackColor = System.Drawing.Color.White;
            // 
            // ToolBarStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.cPanel);
            this.Name = "ToolBarStatus";
            this.Size = new System.Drawing.Size(896, 28);
            ((System.ComponentModel.ISupportInitialize)(this.cPanel)).EndInit();
            this.cPanel.ResumeLayout(false);
            this.cPanel.PerformLayout();
            this.cFlowArtwork.ResumeLayout(false);
            this.cFlowArtwork.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cLabelArtwork)).EndInit();
            this.cFlowZoom.ResumeLayout(false);
            this.cFlowZoom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cLabelZoomOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cTrack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cLabelZoomIn)).EndInit();
            this.ResumeLayout(false);
        }

        private OBLARIA.Components.AeroPanel cPanel;
        public Telerik.WinControls.UI.RadLabel cLabelZoomOut;
        public OBLARIA.Components.AeroTrackBar cTrack;
        public Telerik.WinControls.UI.RadLabel cLabelZoomIn;
        private OBLARIA.Components.AeroLabel cLabelArtwork;
        private System.Windows.Forms.PictureBox cPicture;
        private System.Windows.Forms.FlowLayoutPanel cFlowArtwork;
        private System.Windows.Forms.FlowLayoutPanel cFlowZoom;
    }
}
