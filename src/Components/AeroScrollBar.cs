/*
 * A Telerik scroll bar that keeps the stock RadScrollBar theme and sizes itself to the bar
 * thickness a RadScrollablePanel uses. On the first load outside the designer, SetMinSize sets
 * both Size and MinimumSize to GetMinSize. GetMinSize measures by building a 1×1 auto-scrolling
 * panel with a 5×5 child, so both of the panel's bars appear. bShowBlankSpot pads the bar's far
 * end by its own thickness.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using OBLARIA.App_Code;
using Telerik.WinControls.UI;

namespace OBLARIA.Components
{
    public class AeroScrollBar : RadScrollBar
    {
        public override string ThemeClassName { get { return typeof(RadScrollBar).FullName; } }

        /// <summary>
        /// Set before SetMinSize runs, so a failing call is not retried on later loads.
        /// </summary>
        private bool bInitialized = false;
        protected override void OnLoad(Size desiredSize)
        {
            try
            {
                base.OnLoad(desiredSize);

                if (!bInitialized)
                {
                    bInitialized = true;

                    SetMinSize();
                }
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        public void SetMinSize()
        {
            try
            {
                // In the designer the laid-out size is kept.
                if (!DesignMode)
                    this.MinimumSize = this.Size = GetMinSize();
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        static Size minSize = Size.Empty;
        public static Size GetMinSize()
        {
            try
            {
                if (minSize != Size.Empty)
                    return minSize;

                RadScrollablePanel p = new RadScrollablePanel();
                p.AutoScroll = true;
                p.Size = new Size(1, 1);
                Panel inner = new Panel();
                inner.Size = new Size(5, 5);
                p.PanelContainer.Controls.Add(inner);

                // The Width of the result is the horizontal bar's height and its Height is the
                // vertical bar's width.
                Size s = new Size(p.HorizontalScrollbar.Height,
                                      p.VerticalScrollbar.Width);

                // The panel is only a probe, so the child is removed and both controls are
                // disposed once measured.
                p.PanelContainer.Controls.Remove(inner);
                inner.Dispose();
                p.Dispose();

                return s;
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); return Size.Empty; }
        }

        private bool _bShowBlankSpot;
        public bool bShowBlankSpot
        {
            get { return _bShowBlankSpot; }
            set
            {
                try
                {
                    _bShowBlankSpot = value;

                    // Padding is computed only when this property is set. For example, a
                    // horizontal bar 17 pixels high gets Padding(0, 0, 17, 0). A later resize does
                    // not update it.
                    if (_bShowBlankSpot)
                    {
                        if (ScrollType == ScrollType.Horizontal)
                        {
                            Padding = new Padding(0, 0, Height, 0);
                        }
                        else
                        {
                            Padding = new Padding(0, 0, 0, Width);
                        }
                    }
                    else
                    {
                        Padding = new Padding(0);
                    }
                }
                catch (Exception ex) { Messages.ShowErrorForm(ex); }
            }
        }
    }
}
