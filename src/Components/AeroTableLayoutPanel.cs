using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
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
        /// A visible control, its first cell and the columns and rows it spans.
        /// </summary>
        private struct Cell
        {
            public Control control;
            public int column, row, columns, rows;
        }

        /// <summary>
        /// What Mono's TableLayout reads and calls on each control, through Mono's internal
        /// IArrangedElement: its own visibility (Visible also asks its parents, which are hidden
        /// until a form is shown), the bounds it was given, which size the cells, and SetBounds,
        /// which places it and leaves those as they were. Other runtimes have no such members.
        /// </summary>
        private static readonly Type arrangedElement = typeof(Control).Assembly.GetType("System.Windows.Forms.Layout.IArrangedElement");
        private static readonly PropertyInfo ownVisible = arrangedElement == null ? null : arrangedElement.GetProperty("Visible");
        private static readonly PropertyInfo explicitBounds = arrangedElement == null ? null : arrangedElement.GetProperty("ExplicitBounds");
        private static readonly MethodInfo setBounds = arrangedElement == null ? null : arrangedElement.GetMethod("SetBounds");

        private static readonly LayoutEngine spanLayout = new SpanLayout();

        /// <summary>
        /// Mono's TableLayout counts a control that spans n columns (or rows) only when its span ends
        /// before the last n - 1 of them: the others overflow their cells, and the preferred size
        /// leaves them out. Such a panel sizes and places its cells itself.
        /// </summary>
        public override LayoutEngine LayoutEngine
        {
            get { Size grid; return GetCells(out grid) == null ? base.LayoutEngine : spanLayout; }
        }

        private class SpanLayout : LayoutEngine
        {
            public override bool Layout(object container, LayoutEventArgs layoutEventArgs)
            {
                AeroTableLayoutPanel panel = (AeroTableLayoutPanel)container;
                Size grid;
                List<Cell> cells = panel.GetCells(out grid);
                if (cells != null)
                    panel.LayoutCells(cells, grid);
                return panel.AutoSize;
            }
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Size grid;
            List<Cell> cells = GetCells(out grid);
            if (cells == null)
                return base.GetPreferredSize(proposedSize);
            Size chrome = SizeFromClientSize(Size.Empty) + Padding.Size;
            int[] widths = GetSizes(cells, true, grid.Width, proposedSize.Width - chrome.Width, true, null);
            int[] heights = GetSizes(cells, false, grid.Height, proposedSize.Height - chrome.Height, true, widths);
            return new Size(Math.Max(MinimumSize.Width, widths.Sum() + chrome.Width), Math.Max(MinimumSize.Height, heights.Sum() + chrome.Height));
        }

        /// <summary>
        /// The visible controls in their cells, and the grid's columns and rows, when one of them
        /// spans into the last columns or rows that Mono leaves out; otherwise null, and Mono lays
        /// the panel out, as it does when a control was given no cell or on another runtime.
        /// </summary>
        private List<Cell> GetCells(out Size grid)
        {
            List<Cell> cells = new List<Cell>();
            bool bLeftOut = false;
            int columnCount = Math.Max(ColumnCount, 1), rowCount = Math.Max(RowCount, 1);
            grid = Size.Empty;
            if (arrangedElement == null)
                return null;
            foreach (Control ctl in this.Controls)
            {
                TableLayoutPanelCellPosition pos = GetCellPosition(ctl);
                if (pos.Column < 0 || pos.Row < 0)
                    return null;
                columnCount = Math.Max(columnCount, pos.Column + 1);
                rowCount = Math.Max(rowCount, pos.Row + 1);
                if ((bool)ownVisible.GetValue(ctl, null))
                    cells.Add(new Cell { control = ctl, column = pos.Column, row = pos.Row, columns = GetColumnSpan(ctl), rows = GetRowSpan(ctl) });
            }
            for (int i = 0; i < cells.Count; i++)
            {
                Cell cell = cells[i];
                cell.columns = Math.Min(cell.columns, columnCount - cell.column);
                cell.rows = Math.Min(cell.rows, rowCount - cell.row);
                bLeftOut |= cell.column + 2 * cell.columns - 2 >= columnCount;
                bLeftOut |= cell.row + 2 * cell.rows - 2 >= rowCount;
                cells[i] = cell;
            }
            grid = new Size(columnCount, rowCount);
            return bLeftOut ? cells : null;
        }

        /// <summary>
        /// Sizes of the columns (or rows) as Mono gives them, with every spanning control counted.
        /// Absolute ones keep their style's size. An auto-sized one takes what the controls that
        /// end in it need beyond the cells before, shorter spans first. Percent ones share the
        /// space left, and in a panel that sizes itself they also hold their content at their
        /// share. What is still left goes to the last one that isn't absolute.
        /// </summary>
        private int[] GetSizes(List<Cell> cells, bool bColumns, int count, int space, bool bMeasure, int[] widths)
        {
            int styleCount = Math.Min(count, bColumns ? ColumnStyles.Count : RowStyles.Count);
            int[] sizes = new int[count];
            float[] percents = new float[count];
            SizeType[] types = new SizeType[count];
            for (int i = 0; i < styleCount; i++)
            {
                types[i] = bColumns ? ColumnStyles[i].SizeType : RowStyles[i].SizeType;
                float size = bColumns ? ColumnStyles[i].Width : RowStyles[i].Height;
                if (types[i] == SizeType.Absolute)
                    sizes[i] = (int)size;
                else if (types[i] == SizeType.Percent)
                    percents[i] = size;
            }
            float perPercent = 0;
            foreach (Cell cell in cells.OrderBy(c => bColumns ? c.columns : c.rows).ThenBy(c => bColumns ? c.column : c.row))
            {
                int first = bColumns ? cell.column : cell.row, span = bColumns ? cell.columns : cell.rows, last = first + span - 1;
                if (types[last] == SizeType.Absolute || types[last] == SizeType.Percent && !AutoSize)
                    continue;
                Padding margin = cell.control.Margin;
                int need = (bColumns
                    ? GetControlSize(cell.control, Size.Empty).Width + margin.Horizontal
                    : GetControlSize(cell.control, new Size(widths.Skip(cell.column).Take(cell.columns).Sum() - margin.Horizontal, 0)).Height + margin.Vertical)
                    - sizes.Skip(first).Take(span - 1).Sum();
                if (types[last] == SizeType.Percent)
                    perPercent = Math.Max(perPercent, need / percents[last]);
                sizes[last] = Math.Max(sizes[last], need);
            }
            for (int i = 0; i < count && AutoSize; i++)
                sizes[i] = Math.Max(sizes[i], (int)Math.Ceiling(perPercent * percents[i]));
            // As in Mono, a space of 32767 or more is no limit.
            int free = space < 32767 ? space - sizes.Sum() : 0;
            float percentSum = percents.Sum();
            for (int i = 0; i < count && free > 0 && percentSum > 0; i++)
                sizes[i] += (int)(percents[i] / percentSum * free);
            free = space < 32767 ? space - sizes.Sum() : 0;
            if (free > 0 && count > 0 && (bColumns || !bMeasure))
            {
                int last = styleCount - 1;
                while (last >= 0 && types[last] == SizeType.Absolute)
                    last--;
                sizes[last < 0 ? count - 1 : last] += free;
            }
            return sizes;
        }

        private static Size GetControlSize(Control ctl, Size proposedSize)
        {
            if (ctl.AutoSize)
                return ctl.GetPreferredSize(proposedSize);
            return ((Rectangle)explicitBounds.GetValue(ctl, null)).Size;
        }

        /// <summary>
        /// Places each control in its cells as Mono does: stretched where its dock or anchors say so,
        /// else at its own size within them, against the anchored sides or centred.
        /// </summary>
        private void LayoutCells(List<Cell> cells, Size grid)
        {
            Rectangle display = DisplayRectangle;
            int[] widths = GetSizes(cells, true, grid.Width, display.Width, false, null);
            int[] heights = GetSizes(cells, false, grid.Height, display.Height, false, widths);
            foreach (Cell cell in cells)
            {
                Control ctl = cell.control;
                Padding margin = ctl.Margin;
                Rectangle r = new Rectangle(display.X + widths.Take(cell.column).Sum() + margin.Left, display.Y + heights.Take(cell.row).Sum() + margin.Top,
                    widths.Skip(cell.column).Take(cell.columns).Sum() - margin.Horizontal, heights.Skip(cell.row).Take(cell.rows).Sum() - margin.Vertical);
                // Measured as its row was: Mono's FlowLayout wraps a top-down flow that exactly fills
                // the height it is offered.
                Size size = GetControlSize(ctl, new Size(r.Width, 0));
                AnchorStyles anchor = ctl.Anchor;
                switch (ctl.Dock)
                {
                    case DockStyle.Fill: anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom; break;
                    case DockStyle.Top: anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top; break;
                    case DockStyle.Bottom: anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom; break;
                    case DockStyle.Left: anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom; break;
                    case DockStyle.Right: anchor = AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom; break;
                }
                int width = (anchor & (AnchorStyles.Left | AnchorStyles.Right)) == (AnchorStyles.Left | AnchorStyles.Right) ? r.Width : Math.Min(size.Width, r.Width);
                int height = (anchor & (AnchorStyles.Top | AnchorStyles.Bottom)) == (AnchorStyles.Top | AnchorStyles.Bottom) ? r.Height : Math.Min(size.Height, r.Height);
                int x = (anchor & AnchorStyles.Left) != 0 ? r.X : (anchor & AnchorStyles.Right) != 0 ? r.Right - width : r.X + r.Width / 2 - width / 2;
                int y = (anchor & AnchorStyles.Top) != 0 ? r.Y : (anchor & AnchorStyles.Bottom) != 0 ? r.Bottom - height : r.Y + r.Height / 2 - height / 2;
                setBounds.Invoke(ctl, new object[] { x, y, width, height, BoundsSpecified.None });
            }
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
                cTableTemp = new AeroTableLayoutPanel();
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
                        cTableTemp.SetColumnSpan(ctlTemp, this.GetColumnSpan(ctl));
                        cTableTemp.SetRowSpan(ctlTemp, this.GetRowSpan(ctl));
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
