// Stand-in for the Telerik RadControls for WinForms controls (Telerik.WinControls.UI): a small replacement
// written from the project's calls. This file: the controls that host a plain Windows Forms control inside
// (text box, combo box, spin editor, scroll bars, track bar, scrollable panel, tree view).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace Telerik.WinControls.UI
{
    using Telerik.WinControls.Primitives;
    using Telerik.WinControls.Enumerations;

    public class RadTextBoxItem : RadItem
    {
        public RadTextBoxItem() : this(new TextBox { BorderStyle = BorderStyle.None }) { }
        internal RadTextBoxItem(Control hosted) { HostedControl = hosted; }
        public Control HostedControl { get; }
        public System.Drawing.Text.TextRenderingHint TextRenderingHint { get; set; }
        public bool Multiline
        {
            get { TextBox t = HostedControl as TextBox; return t != null && t.Multiline; }
            set { TextBox t = HostedControl as TextBox; if (t != null) t.Multiline = value; if (HostedControl.Parent != null) HostedControl.Parent.PerformLayout(); }
        }
    }
    /// <summary>Children: [0] the text box item.</summary>
    public class RadTextBoxElement : RadItem
    {
        public RadTextBoxElement() : this(new RadTextBoxItem()) { }
        internal RadTextBoxElement(RadTextBoxItem item) { TextBoxItem = ColorPaint.Add(this, item); Padding = new Padding(2, 2, 2, 2); }
        public RadTextBoxItem TextBoxItem { get; }
    }

    /// <summary>Common frame of the hosting controls: a one pixel border, the hosted control inside.</summary>
    internal static class HostFrame
    {
        internal static void Paint(Control c, Graphics g)
        {
            using (Pen p = new Pen(c.Enabled ? Color.FromArgb(160, 168, 182) : Color.Silver)) g.DrawRectangle(p, 0, 0, c.Width - 1, c.Height - 1);
        }
        internal static void Place(Control owner, Control hosted, Padding pad, bool fillHeight)
        {
            Rectangle r = ColorPaint.Deflate(owner.ClientRectangle, new Padding(1) + pad);
            if (hosted.Dock == DockStyle.Fill || fillHeight) hosted.Bounds = r;
            else hosted.Bounds = new Rectangle(r.X, r.Y + (r.Height - hosted.Height) / 2, r.Width, hosted.Height);
        }
    }

    public class RadTextBox : RadControl
    {
        protected RadTextBoxItem textBoxItem;
        readonly TextBox box;
        public RadTextBox()
        {
            TextBoxElement = ColorPaint.Add(RootElement, new RadTextBoxElement());
            textBoxItem = TextBoxElement.TextBoxItem;
            box = (TextBox)textBoxItem.HostedControl;
            box.TextChanged += (s, e) => OnTextChanged(e);
            box.KeyDown += (s, e) => OnKeyDown(e);
            box.KeyPress += (s, e) => OnKeyPress(e);
            box.KeyUp += (s, e) => OnKeyUp(e);
            box.LostFocus += (s, e) => OnLostFocus(e);
            Controls.Add(box);
            BackColor = SystemColors.Window;
            Size = new Size(100, box.PreferredHeight + 6);
        }
        public override string Text { get { return box.Text; } set { box.Text = value; } }
        public override Color BackColor { get { return base.BackColor; } set { base.BackColor = value; if (box != null) box.BackColor = value; } }
        public bool Multiline { get { return box.Multiline; } set { box.Multiline = value; PerformLayout(); } }
        public bool AcceptsReturn { get { return box.AcceptsReturn; } set { box.AcceptsReturn = value; } }
        public int MaxLength { get { return box.MaxLength; } set { box.MaxLength = value; } }
        public int SelectionStart { get { return box.SelectionStart; } set { box.SelectionStart = value; } }
        public HorizontalAlignment TextAlign { get { return box.TextAlign; } set { box.TextAlign = value; } }
        public AutoCompleteSource AutoCompleteSource { get { return box.AutoCompleteSource; } set { box.AutoCompleteSource = value; } }
        public RadTextBoxElement TextBoxElement { get; }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); box.Focus(); }
        protected override void OnLayout(LayoutEventArgs e) { base.OnLayout(e); HostFrame.Place(this, box, TextBoxElement.Padding, box.Multiline); }
        protected override void OnPaint(PaintEventArgs e) { base.OnPaint(e); HostFrame.Paint(this, e.Graphics); }
    }

    public class RadComboBoxItem : RadItem
    {
        public RadComboBoxItem() { }
        public RadComboBoxItem(string text) { Text = text; }
        public RadComboBoxItem(string text, object value) { Text = text; Value = value; }
        public object Value { get; set; }
        public System.Drawing.Text.TextRenderingHint TextRenderingHint { get; set; }
        public override string ToString() { return Text ?? ""; }
    }
    public class ScrollPanelEventArgs : EventArgs { }
    public delegate void RadScrollPanelHandler(object sender, ScrollPanelEventArgs e);
    public class RadScrollViewer : RadItem
    {
        public event RadScrollPanelHandler Scroll;
        internal void RaiseScroll() { if (Scroll != null) Scroll(this, new ScrollPanelEventArgs()); }
    }
    /// <summary>Children: [0] fill, [1] border, [2] box ([0] text box element, [1] list box element).</summary>
    public class RadComboBoxElement : RadItem, ISupportInitialize
    {
        internal readonly ComboBox Combo = new ComboBox();
        public RadComboBoxElement()
        {
            ColorPaint.Add(this, new FillPrimitive());
            ColorPaint.Add(this, new BorderPrimitive());
            RadItem box = ColorPaint.Add(this, new RadItem());
            TextBoxElement = ColorPaint.Add(box, new RadTextBoxElement(new RadTextBoxItem(Combo)));
            ListBoxElement = ColorPaint.Add(box, new RadScrollViewer());
            Items = new PlacedItems(ListBoxElement); // items sit in the list element (Parent set: the list is realised)
        }
        public void BeginInit() { }
        public void EndInit() { }
        public RadTextBoxElement TextBoxElement { get; }
        public RadDropDownStyle DropDownStyle { get; set; }
        public int ArrowButtonMinWidth { get; set; }
        public object DefaultValue { get; set; }
        public RadElement EditorElement { get; set; }
        public object EditorManager { get; set; }
        public bool Focusable { get; set; }
        public string FormatString { get; set; }
        public RadItemCollection Items { get; }
        public RadElement ListBoxElement { get; }
        public object MaxValue { get; set; }
        public object MinValue { get; set; }
        public Color NullTextColor { get; set; }
        public object NullValue { get; set; }
        public int OwnerOffset { get; set; }
        public object Value { get; set; }
    }
    /// <summary>Hosts a ComboBox whose list is kept equal to Items (compared on each use, as items are added freely).</summary>
    public class RadComboBox : RadControl
    {
        readonly ComboBox combo;
        bool syncing;
        public RadComboBox()
        {
            ComboBoxElement = ColorPaint.Add(RootElement, new RadComboBoxElement());
            combo = ComboBoxElement.Combo;
            combo.DrawMode = DrawMode.OwnerDrawVariable;
            combo.DrawItem += DrawItem;
            combo.MeasureItem += (s, e) =>
            {
                RadComboBoxItem item = e.Index >= 0 && e.Index < combo.Items.Count ? combo.Items[e.Index] as RadComboBoxItem : null;
                if (item != null && item.MinSize.Height > 0) e.ItemHeight = item.MinSize.Height; // the item's own height (the font list's previews)
            };
            combo.DropDown += (s, e) => { Sync(); ((RadScrollViewer)ComboBoxElement.ListBoxElement).RaiseScroll(); };
            combo.SelectedIndexChanged += (s, e) => { if (!syncing && SelectedIndexChanged != null) SelectedIndexChanged(this, e); };
            combo.TextChanged += (s, e) => { if (!syncing) OnTextChanged(e); };
            combo.KeyDown += (s, e) => OnKeyDown(e);
            combo.KeyPress += (s, e) => OnKeyPress(e);
            combo.KeyUp += (s, e) => OnKeyUp(e);
            combo.Enter += (s, e) => Sync();
            Controls.Add(combo);
            Size = new Size(125, combo.Height + 2);
        }
        void Sync()
        {
            ComboBoxStyle style = ComboBoxElement.DropDownStyle == RadDropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            bool same = combo.Items.Count == Items.Count && combo.DropDownStyle == style;
            for (int i = 0; same && i < Items.Count; i++) same = combo.Items[i] == (object)Items[i];
            if (same) return;
            syncing = true;
            object sel = combo.SelectedItem;
            string text = combo.Text;
            combo.DropDownStyle = style;
            combo.BeginUpdate();
            combo.Items.Clear();
            foreach (RadItem item in Items) combo.Items.Add(item);
            combo.EndUpdate();
            if (sel != null && combo.Items.Contains(sel)) combo.SelectedItem = sel;
            else if (style == ComboBoxStyle.DropDown) combo.Text = text;
            syncing = false;
        }
        void DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0 || e.Index >= combo.Items.Count) return;
            RadComboBoxItem item = combo.Items[e.Index] as RadComboBoxItem;
            Font f = item != null && item.Font != null && (e.State & DrawItemState.ComboBoxEdit) == 0 ? item.Font : e.Font; // the box itself shows plain text
            TextRenderer.DrawText(e.Graphics, combo.Items[e.Index].ToString(), f, e.Bounds, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
        }
        public RadComboBoxElement ComboBoxElement { get; }
        public RadItemCollection Items { get { return ComboBoxElement.Items; } }
        public int SelectedIndex { get { Sync(); return combo.SelectedIndex; } set { Sync(); combo.SelectedIndex = value; } }
        public object SelectedItem { get { Sync(); return combo.SelectedItem; } set { Sync(); combo.SelectedItem = value; } }
        public object SelectedValue
        {
            get { RadComboBoxItem i = SelectedItem as RadComboBoxItem; return i == null ? null : i.Value; }
            set
            {
                Sync();
                for (int i = 0; i < combo.Items.Count; i++)
                {
                    RadComboBoxItem item = combo.Items[i] as RadComboBoxItem;
                    if (item != null && Equals(item.Value, value)) { combo.SelectedIndex = i; return; }
                }
                combo.SelectedIndex = -1;
            }
        }
        /// <summary>The text in the box, typed or of the chosen item (the text editor reads a typed size from it and writes it back).</summary>
        public string SelectedText { get { return combo.Text; } set { Sync(); combo.Text = value; } }
        public override string Text { get { return combo.Text; } set { Sync(); combo.Text = value; } }
        public event EventHandler SelectedIndexChanged;
        public int DropDownHeight { get { return combo.DropDownHeight; } set { if (value > 0) combo.DropDownHeight = value; } }
        public int DropDownWidth { get { return combo.DropDownWidth; } set { if (value > 0) combo.DropDownWidth = value; } }
        public SizingMode DropDownSizingMode { get; set; }
        public RadDropDownStyle DropDownStyle { get { return ComboBoxElement.DropDownStyle; } set { ComboBoxElement.DropDownStyle = value; Sync(); } }
        public int MaxDropDownItems { get { return combo.MaxDropDownItems; } set { if (value > 0) combo.MaxDropDownItems = value; } }
        public int MaxLength { get { return combo.MaxLength; } set { combo.MaxLength = value; } }
        public string FormatString { get; set; }
        /// <summary>
        /// Sorted is only stored in this stub and the list keeps the order in which items were
        /// added, unlike Telerik, where Ascending or Descending sorts the drop-down items.
        /// </summary>
        public SortStyle Sorted { get; set; }
        public RadComboBoxItem FindItem(string text)
        {
            foreach (RadItem i in Items) if (i.Text != null && i.Text.StartsWith(text ?? "", StringComparison.OrdinalIgnoreCase)) return i as RadComboBoxItem;
            return null;
        }
        public RadComboBoxItem FindItemExact(string text)
        {
            foreach (RadItem i in Items) if (i.Text == text) return i as RadComboBoxItem;
            return null;
        }
        protected override void OnCreateControl() { Sync(); base.OnCreateControl(); }
        protected override void OnLayout(LayoutEventArgs e) { base.OnLayout(e); HostFrame.Place(this, combo, Padding.Empty, false); }
    }

    public class RadSpinElement : RadItem
    {
        public RadSpinElement() { TextBoxItem = ColorPaint.Add(this, new RadTextBoxItem(new NumericUpDown { BorderStyle = BorderStyle.None })); }
        public RadTextBoxItem TextBoxItem { get; }
    }
    /// <summary>Hosts a NumericUpDown; hiding SpinElement.TextBoxItem blanks the number (a "mixed" value).</summary>
    public class RadSpinEditor : RadControl
    {
        readonly NumericUpDown spin;
        public RadSpinEditor()
        {
            SpinElement = ColorPaint.Add(RootElement, new RadSpinElement());
            spin = (NumericUpDown)SpinElement.TextBoxItem.HostedControl;
            spin.ValueChanged += (s, e) => { if (ValueChanged != null) ValueChanged(this, e); };
            spin.KeyDown += (s, e) => OnKeyDown(e);
            spin.Paint += (s, e) => { if (SpinElement.TextBoxItem.Visibility != ElementVisibility.Visible) e.Graphics.Clear(spin.BackColor); };
            Controls.Add(spin);
            BackColor = SystemColors.Window;
            Size = new Size(100, spin.PreferredHeight + 4);
        }
        public decimal Value { get { return spin.Value; } set { spin.Value = Math.Max(spin.Minimum, Math.Min(spin.Maximum, value)); } }
        public decimal Minimum { get { return spin.Minimum; } set { spin.Minimum = value; } }
        public decimal Maximum { get { return spin.Maximum; } set { spin.Maximum = value; } }
        public decimal Increment { get { return spin.Increment; } set { spin.Increment = value; } }
        public int DecimalPlaces { get { return spin.DecimalPlaces; } set { spin.DecimalPlaces = value; } }
        public int MaxLength { get; set; }
        /// <summary>
        /// ShowBorder is only stored in this stub: OnPaint draws the one-pixel frame whatever its
        /// value, unlike Telerik, where false hides the editor's border.
        /// </summary>
        public bool ShowBorder { get; set; }
        public HorizontalAlignment TextAlignment { get { return spin.TextAlign; } set { spin.TextAlign = value; } }
        public event EventHandler ValueChanged;
        public RadSpinElement SpinElement { get; }
        protected override void OnLayout(LayoutEventArgs e) { base.OnLayout(e); HostFrame.Place(this, spin, new Padding(1), false); }
        protected override void OnPaint(PaintEventArgs e) { base.OnPaint(e); HostFrame.Paint(this, e.Graphics); spin.Invalidate(true); }
    }

    /// <summary>Hosts a VScrollBar or HScrollBar after ScrollType; Scroll is the control's own Scroll event.</summary>
    public class RadScrollBar : RadControl
    {
        ScrollBar bar;
        ScrollType type = ScrollType.Horizontal;
        public RadScrollBar() { Build(); }
        void Build()
        {
            ScrollBar old = bar;
            bar = type == ScrollType.Vertical ? (ScrollBar)new VScrollBar() : new HScrollBar();
            if (old != null)
            {
                bar.Minimum = old.Minimum; bar.Maximum = old.Maximum; bar.SmallChange = old.SmallChange; bar.LargeChange = old.LargeChange; bar.Value = old.Value;
                Controls.Remove(old);
                old.Dispose();
            }
            bar.Dock = DockStyle.Fill;
            bar.Scroll += (s, e) => OnScroll(new ScrollEventArgs(e.Type, e.OldValue, e.NewValue, type == ScrollType.Vertical ? ScrollOrientation.VerticalScroll : ScrollOrientation.HorizontalScroll));
            Controls.Add(bar);
            Size = type == ScrollType.Vertical ? new Size(SystemInformation.VerticalScrollBarWidth, Math.Max(Height, 100)) : new Size(Math.Max(Width, 100), SystemInformation.HorizontalScrollBarHeight);
        }
        public int Value { get { return bar.Value; } set { bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, value)); } }
        public int Minimum { get { return bar.Minimum; } set { bar.Minimum = value; } }
        public int Maximum { get { return bar.Maximum; } set { bar.Maximum = value; } }
        public int SmallChange { get { return bar.SmallChange; } set { bar.SmallChange = value; } }
        public int LargeChange { get { return bar.LargeChange; } set { bar.LargeChange = value; } }
        public ScrollType ScrollType { get { return type; } set { if (type != value) { type = value; Build(); } } }
        /// <summary>
        /// MinThumbLength is only stored in this stub: the hosted Windows scroll bar sizes its
        /// thumb itself, unlike Telerik, where this sets the smallest thumb length.
        /// </summary>
        public int MinThumbLength { get; set; }
        internal void RaiseScroll(ScrollEventArgs e) { OnScroll(e); }
        public void PerformSmallIncrement(int n)
        {
            int old = bar.Value;
            Value = Math.Min(old + n * bar.SmallChange, Math.Max(bar.Minimum, bar.Maximum - bar.LargeChange + 1));
            OnScroll(new ScrollEventArgs(ScrollEventType.SmallIncrement, old, bar.Value, type == ScrollType.Vertical ? ScrollOrientation.VerticalScroll : ScrollOrientation.HorizontalScroll));
        }
    }
    public class RadVScrollBar : RadScrollBar { public RadVScrollBar() { ScrollType = ScrollType.Vertical; } }
    public class RadHScrollBar : RadScrollBar { }

    public class RadTrackBarElement : RadItem { internal void RaiseMouseUp(MouseEventArgs e) { OnMouseUp(e); } }
    /// <summary>Hosts a TrackBar: a user drag raises Scroll (the control's own event), the release TrackBarElement.MouseUp.</summary>
    public class RadTrackBar : RadControl
    {
        readonly TrackBar track = new TrackBar { AutoSize = false, TickStyle = TickStyle.None, Dock = DockStyle.Fill };
        public RadTrackBar()
        {
            TrackBarElement = ColorPaint.Add(RootElement, new RadTrackBarElement());
            track.Scroll += (s, e) => OnScroll(new ScrollEventArgs(ScrollEventType.ThumbTrack, track.Value, ScrollOrientation.HorizontalScroll));
            track.MouseUp += (s, e) => TrackBarElement.RaiseMouseUp(e);
            track.KeyUp += (s, e) => TrackBarElement.RaiseMouseUp(new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0));
            Controls.Add(track);
            Size = new Size(150, 24);
        }
        public int Value { get { return track.Value; } set { track.Value = Math.Max(track.Minimum, Math.Min(track.Maximum, value)); } }
        public int Minimum { get { return track.Minimum; } set { track.Minimum = value; } }
        public int Maximum { get { return track.Maximum; } set { track.Maximum = value; } }
        public bool ShowTicks { get { return track.TickStyle != TickStyle.None; } set { track.TickStyle = value ? TickStyle.BottomRight : TickStyle.None; } }
        public int TickFrequency { get { return track.TickFrequency; } set { track.TickFrequency = value; } }
        /// <summary>
        /// TicksColor, SlideAreaWidth and the three SliderArea properties below are only stored in
        /// this stub: Windows draws the hosted TrackBar and never reads them, unlike Telerik, where
        /// they set the colours and size of the ticks and slider area.
        /// </summary>
        public Color TicksColor { get; set; }
        public int SlideAreaWidth { get; set; }
        public Color SliderAreaColor1 { get; set; }
        public Color SliderAreaColor2 { get; set; }
        public float SliderAreaGradientAngle { get; set; }
        public RadTrackBarElement TrackBarElement { get; }
        public override Color BackColor { get { return base.BackColor; } set { base.BackColor = value; track.BackColor = value == Color.Transparent ? SystemColors.Control : value; } }
    }

    public class RadScrollablePanelContainer : Panel { public RadScrollablePanelContainer() { AutoScroll = true; } }
    /// <summary>A scrolling panel (PanelContainer); its scroll bar objects give the real bar thickness.</summary>
    public class RadScrollablePanel : RadControl
    {
        public RadScrollablePanel()
        {
            PanelContainer = new RadScrollablePanelContainer { Dock = DockStyle.Fill };
            HorizontalScrollbar = new RadHScrollBar();
            VerticalScrollbar = new RadVScrollBar();
            // Only vertical scrolling of the container is passed on, to VerticalScrollbar. In this
            // stub HorizontalScrollbar never raises Scroll, and neither bar is added to the panel
            // or follows its scroll position, unlike Telerik, where both are the panel's own
            // working scroll bars.
            PanelContainer.Scroll += (s, e) => { if (e.ScrollOrientation == ScrollOrientation.VerticalScroll) VerticalScrollbar.RaiseScroll(e); };
            Controls.Add(PanelContainer);
        }
        public RadScrollablePanelContainer PanelContainer { get; }
        public RadHScrollBar HorizontalScrollbar { get; }
        public RadVScrollBar VerticalScrollbar { get; }
    }

    public class RadTreeViewEventArgs : EventArgs { internal RadTreeViewEventArgs(RadTreeNode node) { Node = node; } public RadTreeNode Node { get; } }
    public class RadTreeViewCancelEventArgs : CancelEventArgs { internal RadTreeViewCancelEventArgs(RadTreeNode node) { Node = node; } public RadTreeNode Node { get; } }
    public class RadTreeViewMouseEventArgs : RadTreeViewEventArgs { internal RadTreeViewMouseEventArgs(RadTreeNode node) : base(node) { } }
    public delegate void RadTreeViewEventHandler(object sender, RadTreeViewEventArgs e);
    public delegate void RadTreeViewCancelEventHandler(object sender, RadTreeViewCancelEventArgs e);
    public delegate void RadTreeViewMouseEventHandler(object sender, RadTreeViewMouseEventArgs e);
    /// <summary>The nodes of a tree or of a node: a view on the TreeNodeCollection they live in.</summary>
    public class RadTreeNodeCollection : IEnumerable
    {
        readonly TreeNodeCollection nodes;
        readonly RadTreeNode owner;
        internal RadTreeNodeCollection(TreeNodeCollection nodes, RadTreeNode owner) { this.nodes = nodes; this.owner = owner; }
        public int Count { get { return nodes.Count; } }
        public RadTreeNode this[int i] { get { return (RadTreeNode)nodes[i].Tag; } }
        public void Add(RadTreeNode n)
        {
            n.Parent = owner;
            bool collapsed = owner != null && !owner.Node.IsExpanded;
            nodes.Add(n.Node);
            // Mono re-opens a node that was open once when a child is added: it stays collapsed, quietly
            if (collapsed && owner.Node.IsExpanded) { RadTreeView.quiet = true; owner.Node.Collapse(); RadTreeView.quiet = false; }
        }
        public void Clear() { nodes.Clear(); }
        public void Remove(RadTreeNode n) { nodes.Remove(n.Node); n.Parent = null; }
        public void RemoveAt(int i) { this[i].Parent = null; nodes.RemoveAt(i); }
        public IEnumerator GetEnumerator() { foreach (TreeNode n in nodes) yield return n.Tag; }
    }
    public class RadTreeNode
    {
        internal readonly TreeNode Node = new TreeNode();
        Image image;
        public RadTreeNode() { Node.Tag = this; Nodes = new RadTreeNodeCollection(Node.Nodes, this); }
        public RadTreeNode(string text) : this() { Text = text; }
        public RadTreeNode(string text, bool expanded) : this(text) { if (expanded) Node.Expand(); }
        public string Text { get { return Node.Text; } set { Node.Text = value; } }
        public object Tag { get; set; }
        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                RadTreeView tree = Node.TreeView == null ? null : Node.TreeView.Parent as RadTreeView;
                if (tree != null) tree.SetImage(this);
            }
        }
        public RadTreeNodeCollection Nodes { get; }
        public RadTreeNode Parent { get; internal set; }
        public int Index { get { return Node.Index; } }
        public bool Expanded
        {
            get { return Node.IsExpanded; }
            set
            {
                if (value) Node.Expand();
                else if (Node.Nodes.Count > 0) Node.Collapse();
                // Mono's Collapse skips a node without children: one is lent for the moment
                else { RadTreeView.quiet = true; Node.Nodes.Add(new TreeNode()); Node.Collapse(); Node.Nodes.RemoveAt(0); RadTreeView.quiet = false; }
            }
        }
        public bool Selected { get { return Node.IsSelected; } set { if (value && Node.TreeView != null) Node.TreeView.SelectedNode = Node; } }
        public void Expand() { Node.Expand(); }
    }
    /// <summary>Hosts a TreeView whose TreeNodes carry the RadTreeNodes in Tag.</summary>
    public class RadTreeView : RadControl
    {
        readonly TreeView tree = new TreeView { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None, HideSelection = false, ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) } };
        public RadTreeView()
        {
            Nodes = new RadTreeNodeCollection(tree.Nodes, null);
            // In this stub these two bars are not connected to the hosted TreeView, so their Value
            // never follows the tree's scrolling and they raise no Scroll, unlike Telerik, where
            // they are the tree's own scroll bars.
            VScrollBar = new RadVScrollBar();
            HScrollBar = new RadHScrollBar();
            tree.ImageList.Images.Add(new Bitmap(1, 1));
            tree.BeforeExpand += (s, e) => Changing(e);
            tree.BeforeCollapse += (s, e) => Changing(e);
            tree.AfterExpand += (s, e) => Changed(e.Node);
            tree.AfterCollapse += (s, e) => Changed(e.Node);
            tree.MouseDown += (s, e) =>
            {
                TreeNode n = tree.GetNodeAt(e.Location);
                if (n != null && NodeMouseDown != null) NodeMouseDown(this, new RadTreeViewMouseEventArgs((RadTreeNode)n.Tag));
            };
            tree.MouseDown += (s, e) => OnMouseDown(e);
            tree.NodeMouseClick += (s, e) => { if (ToggleMode == ToggleMode.SingleClick && e.Button == MouseButtons.Left && e.X >= e.Node.Bounds.Left) e.Node.Toggle(); };
            tree.MouseUp += (s, e) => OnMouseUp(e);
            tree.AfterSelect += (s, e) => { if (e.Node.ImageKey != "") e.Node.SelectedImageKey = e.Node.ImageKey; };
            Controls.Add(tree);
        }
        internal static bool quiet;
        void Changing(TreeViewCancelEventArgs e)
        {
            if (quiet) return;
            RadTreeViewCancelEventArgs a = new RadTreeViewCancelEventArgs((RadTreeNode)e.Node.Tag);
            if (NodeExpandedChanging != null) NodeExpandedChanging(this, a);
            e.Cancel = a.Cancel;
            foreach (TreeNode n in e.Node.Nodes) SetImage((RadTreeNode)n.Tag);
        }
        void Changed(TreeNode n) { if (!quiet && NodeExpandedChanged != null) NodeExpandedChanged(this, new RadTreeViewEventArgs((RadTreeNode)n.Tag)); }
        internal void SetImage(RadTreeNode n)
        {
            if (n.Image == null) { n.Node.ImageIndex = n.Node.SelectedImageIndex = 0; return; }
            string key = n.Image.GetHashCode().ToString();
            if (!tree.ImageList.Images.ContainsKey(key))
                tree.ImageList.Images.Add(key, n.Image);
            n.Node.ImageKey = n.Node.SelectedImageKey = key;
        }
        protected override void OnCursorChanged(EventArgs e) { base.OnCursorChanged(e); tree.Cursor = Cursor; }
        protected override void OnLayout(LayoutEventArgs e)
        {
            foreach (TreeNode n in tree.Nodes) SetImage((RadTreeNode)n.Tag);
            base.OnLayout(e);
        }
        public RadTreeNodeCollection Nodes { get; }
        public RadTreeNode SelectedNode { get { return tree.SelectedNode == null ? null : (RadTreeNode)tree.SelectedNode.Tag; } set { tree.SelectedNode = value == null ? null : value.Node; } }
        /// <summary>SingleClick: a click on a node's text opens or closes it, as on its expander.</summary>
        public ToggleMode ToggleMode { get; set; } = ToggleMode.DoubleClick;
        public int TreeIndent { get { return tree.Indent; } set { tree.Indent = value; } }
        public int VisibleNodes { get { return tree.VisibleCount; } }
        public RadScrollBar VScrollBar { get; }
        public RadScrollBar HScrollBar { get; }
        public event RadTreeViewEventHandler NodeExpandedChanged;
        public event RadTreeViewCancelEventHandler NodeExpandedChanging;
        public event RadTreeViewMouseEventHandler NodeMouseDown;
    }
}
