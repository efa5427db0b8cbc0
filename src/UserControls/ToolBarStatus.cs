/*
 * A status toolbar control holding a zoom slider and a clickable artwork label. The constructor
 * hooks the slider so that dragging reports a live zoom (slider value divided by 100) to
 * ZoomChanging subscribers, and releasing the mouse raises ZoomChanged with no value. OnLoad
 * restyles the panel once, and CenterTrackBar lets the host place the zoom group between
 * horizontal bounds it supplies. Each handler shows exceptions through Messages.ShowErrorForm
 * instead of letting them escape.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OBLARIA;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using OBLARIA.App_Code;
using OBLARIA.Properties;

namespace OBLARIA.UserControls
{
    public partial class ToolBarStatus : UserControl
    {
        public delegate void BlankEventHandler();
        public delegate void ZoomEventHandler(float zoom);

        /// <summary>
        /// Private backing events; the public ZoomChanged and ZoomChanging accessors forward to
        /// these, and the handlers below raise them directly.
        /// </summary>
        event BlankEventHandler onZoomChanged = null;
        event ZoomEventHandler onZoomChanging = null;

        /// <summary>
        /// Keeps the OnLoad styling to a single run, so a repeated load cannot add a second
        /// embellishment image.
        /// </summary>
        bool bInitialized = false;

        public event BlankEventHandler ZoomChanged
        {
            add { this.onZoomChanged += value; }
            remove { this.onZoomChanged -= value; }
        }

        public event ZoomEventHandler ZoomChanging
        {
            add { this.onZoomChanging += value; }
            remove { this.onZoomChanging -= value; }
        }


        public ToolBarStatus()
        {
            try
            {
                InitializeComponent();
                this.cTrack.TrackBarElement.MouseUp += new MouseEventHandler(TrackBarElement_MouseUp);
                this.cTrack.Scroll += new ScrollEventHandler(cTrack_Scroll);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }


        public void SetZoomLimits(int min, int max)
        {
            this.cTrack.Minimum = min;
            this.cTrack.Maximum = max;
        }


        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);
                if (!bInitialized)
                {
                    bInitialized = true;
                    // Assumes the panel's theme tree has a border primitive at this position;
                    // keeping only the top border draws a single dividing line.
                    BorderPrimitive bp = (BorderPrimitive)cPanel.RootElement.Children[0].Children[1];
                    bp.LeftWidth = 0f;
                    bp.RightWidth = 0f;
                    bp.BottomWidth = 0f;
                    this.cFlowArtwork.Location = new Point(6, this.cFlowArtwork.Margin.Top + 1);
                    // With the designer sizes this gives 32 + (2 + 4) = 38.
                    this.Height = this.cFlowArtwork.Height + this.cFlowArtwork.Margin.Vertical;
                    ImagePrimitive ip = new ImagePrimitive();
                    ip.Image = Properties.Resources.embellBottomRight;
                    // The high ZIndex draws the embellishment above the panel's other elements,
                    // pinned to the right edge.
                    ip.ZIndex = 1000;
                    ip.Alignment = System.Drawing.ContentAlignment.MiddleRight;
                    ip.StretchVertically = true;
                    cPanel.PanelElement.Children.Add(ip);
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        void TrackBarElement_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Raised only when the mouse is released on the slider, after any ZoomChanging
                // calls from the drag.
                if (this.onZoomChanged != null)
                    this.onZoomChanged.Invoke();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        void cTrack_Scroll(object sender, ScrollEventArgs e)
        {
            try
            {
                cTrack.RepaintElements();
                // For example, a slider value of 50 is reported as 0.5.
                if (this.onZoomChanging != null)
                    this.onZoomChanging.Invoke(((float)cTrack.Value) / 100);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        public void CenterTrackBar(int leftBounds, int rightBounds)
        {
            try
            {
                // A zero width means the zoom group has not been laid out yet, so centring is
                // skipped.
                if (this.cFlowZoom.Size.Width == 0)
                    return;
                Size size = new Size(rightBounds - leftBounds, this.Height);
                // For example, bounds 100 to 900 with the designer widths give x = 100 + (800 -
                // 428) / 2 = 286 and y = (28 - 26) / 2 + 2 = 3.
                Point loc = new Point(leftBounds + (size.Width - cFlowZoom.Size.Width) / 2,
                                        (size.Height - this.cFlowZoom.Size.Height) / 2 + 2);
                // Keeps the zoom group from overlapping the artwork group on narrow bounds.
                if (loc.X < this.cFlowArtwork.Right)
                    loc.X = this.cFlowArtwork.Right;
                this.cFlowZoom.Location = loc;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        private void cLabelArtwork_Click(object sender, EventArgs e)
        {
            try
            {
                ViewSupport.OpenURL(Resources.UrlArtwork);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

    }
}
