using System;
using System.Drawing;
using System.Windows.Forms;
using OBLARIA.App_Code;
using Telerik.WinControls.UI;

namespace OBLARIA.Components
{
    /// <summary>
    /// Themed panel. OnShowing is raised once, after the theme is applied on load and before the
    /// panel is first painted, so handlers can restyle PanelElement.Children[0] (fill) and [1]
    /// (border). With bAutoSize the panel sizes itself around its child controls.
    /// </summary>
    public class AeroPanel : RadPanel
    {
        public event EventHandler OnShowing;

        public override string ThemeClassName { get { return typeof(RadPanel).FullName; } }

        private bool _bAero;
        public virtual bool bAero
        {
            get { return _bAero; }
            set
            {
                try
                {
                    _bAero = value;
                    SetAero();
                }
                catch (Exception ex) { Messages.ShowErrorForm(ex); }
            }
        }

        private bool _bAutoSize;
        public bool bAutoSize
        {
            get { return _bAutoSize; }
            set
            {
                try
                {
                    _bAutoSize = value;
                    SetAutoSizeMode(AutoSizeMode.GrowAndShrink);
                    AutoSize = value;
                }
                catch (Exception ex) { Messages.ShowErrorForm(ex); }
            }
        }

        private bool bShown;
        protected override void OnLoad(Size desiredSize)
        {
            try
            {
                base.OnLoad(desiredSize);
                if (!bShown)
                {
                    bShown = true;
                    if (OnShowing != null) OnShowing(this, EventArgs.Empty);
                }
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        protected override void OnThemeChanged()
        {
            try
            {
                base.OnThemeChanged();
                SetAero();
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        /// <summary>
        /// With bAutoSize, the extent of the visible child controls plus the right and bottom
        /// padding; otherwise the base size.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            if (!bAutoSize) return base.GetPreferredSize(proposedSize);
            Size size = new Size(Padding.Horizontal, Padding.Vertical);
            foreach (Control c in Controls)
            {
                if (!c.Visible) continue;
                Size s = c.AutoSize ? c.GetPreferredSize(Size.Empty) : c.Size;
                size.Width = Math.Max(size.Width, c.Left + s.Width + c.Margin.Right + Padding.Right);
                size.Height = Math.Max(size.Height, c.Top + s.Height + c.Margin.Bottom + Padding.Bottom);
            }
            return size;
        }

        private Color prevBackColor = Color.Empty;
        private void SetAero()
        {
            try
            {
                // Only when not sited, so the designer never sees the colour swap.
                if (this.Site == null)
                {
                    if (bAero)
                    {
                        if (prevBackColor.IsEmpty)
                            prevBackColor = this.BackColor;
                        BackColor = Color.Black;
                    }
                    else
                    {
                        if (!prevBackColor.IsEmpty)
                            BackColor = prevBackColor;
                        prevBackColor = Color.Empty;
                    }
                }
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }
    }
}
