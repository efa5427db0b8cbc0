using System;
using System.Windows.Forms;
using System.Drawing;

namespace OBLARIA.Components
{
    /// <summary>
    /// Panel whose minimum size is measured on a hidden copy of its grid that holds one plain
    /// placeholder for each visible control.
    /// </summary>
    public class AeroTableLayoutPanel : TableLayoutPanel
    {
        /// <summary>
        /// Built on the first GetMinSize call and kept afterwards. Later calls only resize its
        /// placeholders.
        /// </summary>
        private TableLayoutPanel cTableTemp;

        public bool bDoubleBuffered
        {
            get { return this.DoubleBuffered; }
            set
            {
                    this.DoubleBuffered = value;
            }
        }

        /// <summary>
        /// Mono leaves controls that span columns out of the preferred width: each needs the
        /// columns before it and its own width.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            Size size = base.GetPreferredSize(proposedSize);
            int[] widths = GetColumnWidths();
            foreach (Control ctl in this.Controls)
            {
                int column = GetCellPosition(ctl).Column;
                if (!ctl.Visible || GetColumnSpan(ctl) < 2 || column < 0)
                    continue;
                int left = Padding.Left;
                for (int i = 0; i < column && i < widths.Length; i++)
                    left += widths[i];
                size.Width = Math.Max(size.Width, left + ctl.Margin.Horizontal + ctl.PreferredSize.Width + Padding.Right);
            }
            return size;
        }

        /// <summary>
        /// Mono sizes auto-sized rows and columns without the controls that span them, so such a
        /// control gets back its own size (a row of only spanning controls has no height).
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            SuspendLayout();
            foreach (Control ctl in this.Controls)
            {
                if (!ctl.Visible || !ctl.AutoSize)
                    continue;
                Size preferred = ctl.PreferredSize;
                if (GetRowSpan(ctl) > 1 && ctl.Height < preferred.Height)
                    ctl.Height = preferred.Height;
                if (GetColumnSpan(ctl) > 1 && ctl.Width < preferred.Width)
                    ctl.Width = preferred.Width;
            }
            ResumeLayout(false);
        }

        /// <summary>
        /// Preferred size of the hidden copy measured with no size limit. On error it returns
        /// Size.Empty.
        /// </summary>
        public Size GetMinSize()
        {
            try
            {
                InitializeTableTemp();
                return cTableTemp.GetPreferredSize(Size.Empty);
            }
            catch (Exception ex)
            {
                App_Code.Messages.ShowErrorForm(ex);
                return Size.Empty;
            }
        }

        private void InitializeTableTemp()
        {
            try
            {
                // Later calls only resize placeholders already in the copy. A cell without one
                // stays empty.
                if (cTableTemp != null)
                {
                    SetTableTemp();
                    return;
                }
                cTableTemp = new TableLayoutPanel();
                cTableTemp.AutoSize = true;
                // GrowAndShrink makes the preferred size follow the placeholders, both up and
                // down.
                cTableTemp.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                cTableTemp.Padding = this.Padding;
                cTableTemp.RowCount = this.RowCount;
                cTableTemp.ColumnCount = this.ColumnCount;
                Size ctlsize;
                Control ctlTemp;
                foreach (Control ctl in this.Controls)
                {
                    if (ctl.Visible)
                    {
                        // An empty MinimumSize means none was set, so the control's preferred size
                        // is used instead.
                        ctlsize = ctl.MinimumSize == Size.Empty ? ctl.PreferredSize : ctl.MinimumSize;
                        ctlTemp = new Control();
                        ctlTemp.Size = ctlsize;
                        ctlTemp.Margin = ctl.Margin;
                        cTableTemp.Controls.Add(ctlTemp);
                        // Same cell and spans as the real control, so row and column sizes add up
                        // the same way.
                        cTableTemp.SetCellPosition(ctlTemp, this.GetCellPosition(ctl));
                        // Mono leaves spanning controls out of the preferred size, so the copy
                        // holds each placeholder in its first cell only.
                        cTableTemp.SetColumnSpan(ctlTemp, 1);
                        cTableTemp.SetRowSpan(ctlTemp, 1);
                    }
                }
                this.PerformLayout();
            }
            catch (Exception ex)
            {
                App_Code.Messages.ShowErrorForm(ex);
            }
        }

        private void SetTableTemp()
        {
            try
            {
                Size ctlsize;
                TableLayoutPanelCellPosition pos;
                Control ctlTemp;
                foreach (Control ctl in this.Controls)
                {
                    if (ctl.Visible)
                    {
                        ctlsize = ctl.MinimumSize == Size.Empty ? ctl.PreferredSize : ctl.MinimumSize;
                        pos = this.GetCellPosition(ctl);
                        // Placeholders are found by the cell the real control occupies now.
                        ctlTemp = cTableTemp.GetControlFromPosition(pos.Column, pos.Row);
                        if (ctlTemp != null)
                        {
                            ctlTemp.Size = ctlsize;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                App_Code.Messages.ShowErrorForm(ex);
            }
        }
    }
}
