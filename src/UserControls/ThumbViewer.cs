/*
 * Shows a scrollable grid of image thumbnails for a folder; the grid is filled in by background
 * worker objects. Start stamps a new threadID, stops the previous workers and creates new ones,
 * handing each this control and the id. The callbacks NewFileFound, InvalidateFromThread and
 * LoadCategories ignore any call that carries another id, and move the rest onto the UI thread
 * with BeginInvoke when needed. Found entries collect in aThumbInfo. ArrangeThumbs places only the
 * rows in view by reusing a pool of ThumbImage elements, and asks ThumbThreadImage to build any
 * thumbnails still marked Resize. A category combo reloads from a subfolder, and the thumbs
 * forward clicks, drags and effect requests to this control's events.
 */
using System;
using System.Windows.Forms;
using OBLARIA.Components;
using System.ComponentModel;
using OBLARIA.App_Code;
using System.Collections;
using Telerik.WinControls.UI;
using System.Drawing;
using OBLARIA.Properties;
using Telerik.WinControls.Primitives;
using Telerik.WinControls;

namespace OBLARIA.UserControls
{
   public partial class ThumbViewer : UserControl
   {
      /// <summary>
      /// Status label format: the entry count, then the Resources.Photos text.
      /// </summary>
      private const string stringFormatImages = "{0} {1}";

      /// <summary>
      /// Workers for the current load; Start stops and replaces them, and each one is created with
      /// the current threadID.
      /// </summary>
      private ThumbThreadFolder threadFolder;
      private ThumbThreadCategory threadCategory;
      private ThumbThreadImage threadImage;

      private bool bStretchThumb;
      private bool _bDragDrop = true;
      private Cursor cursorNo, cursorOver;
      /// <summary>
      /// Folder currently loaded; Start compares against it so that a repeated request does
      /// nothing.
      /// </summary>
      public string pathStart;
      /// <summary>
      /// When true, callbacks arriving off the UI thread are re-posted with BeginInvoke, and the
      /// value is passed on to the folder and image workers.
      /// </summary>
      public bool bMultiThread = true;
      /// <summary>
      /// Values from the last ArrangeThumbs pass; when all five match the new ones the pass is
      /// skipped, and Start sets them to -1 so the next pass always runs.
      /// </summary>
      private int prevCols;
      private int prevEnd;
      private int prevScroll;
      private int prevScrollHeight;
      private int prevStart;
      /// <summary>
      /// Full cell size of one thumbnail including padding, copied from cThumbView in the
      /// constructor; because Size is a struct, later changes in cThumbView are not seen here.
      /// </summary>
      private Size szTotalThumb;
      /// <summary>
      /// All found entries in discovery order; the same list is handed to ThumbThreadImage, and
      /// Start swaps in a new list after disposing the old thumbnails.
      /// </summary>
      private volatile ArrayList aThumbInfo = new ArrayList();
      /// <summary>
      /// Ticks taken at the last Start; an exception in a callback sets it to -1, so the running
      /// workers' callbacks are ignored until the next Start.
      /// </summary>
      private long threadID;

      public bool bDrapDrop { get { return _bDragDrop; } set { _bDragDrop = value; } }
      private AeroPanel cPanelSort;
      private AeroPanel cPanelCategory;
      public AeroCombo cComboCategory;
      private RadLabel cLabelSort;
      public RadLabel cLabelType;
      private AeroTableLayoutPanel cTable;

      /// <summary>
      /// Only Template changes behaviour in this file, where NewFileFound puts a blank entry ahead
      /// of the first file.
      /// </summary>
      public enum ThumbType { Photo, Frame, Mask, Clipart, Background, Template, Effect }
      public bool bStretchThumbnail { get { return bStretchThumb; } set { bStretchThumb = value; } }
      public bool bShowStatusPanel
      {
         get { return _bShowStatusPanel; }
         // Setting true shows the sort panel; setting false leaves its visibility as it is.
         set
         {
            _bShowStatusPanel = value;
            if (value) cPanelSort.Visible = true;
         }
      }

      public bool bHideExtention { get; set; }
      public bool bRecursivePath { get; set; }

      public bool bShowThumbCategory
      {
         get { return _bShowThumbCategory; }
         // Setting true shows the category panel; setting false does not hide it.
         set
         {
            try
            {
               _bShowThumbCategory = value;
               if (value) cPanelCategory.Visible = true;
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
         }
      }
      /// <summary>
      /// Edge the host docks this control to; the OnShowing handlers remove the border on that
      /// side.
      /// </summary>
      public DockStyle parentDockStyle { get; set; }
      public ThumbType thumbType { get; set; }

      /// <summary>
      /// Lets subscribers add to or replace the data object before a drag starts.
      /// </summary>
      public delegate void GetDropInfoHandler(ThumbDropInfo thumbDropInfo, ref IDataObject iData);
      public delegate void DelegateLoadCategories(string startFolder, string[] categories, long _threadID);
      public delegate void ThumbClickHandler(ThumbDropInfo thumbDropInfo);

      public event GetDropInfoHandler GetDropInfo;
      public event ThumbClickHandler ThumbDoubleClick;
      public event ThumbClickHandler ThumbMouseDown;
      
      public delegate void EffectHandler(ImagePrimitive element, string effect);
      public event EffectHandler ImageEffectClicked;

      public delegate void AutoFillHandler(object sender, string path);
      public event AutoFillHandler ButtonAutoFillClicked;

      private Padding padThumb;
      private bool _bShowStatusPanel=false;
      private bool _bShowThumbCategory;
      /// <summary>
      /// Passed to the folder worker on each Start.
      /// </summary>
      public string[] FileExtensions;
      private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
      public ThumbView cThumbView;
      private AeroButton cBtnAutoFill;
      private AeroPanel cPanelThumb;
      private AeroTableLayoutPanel aeroTableLayoutPanel1;

      public ThumbViewer()
      {
         try
         {
            // This is a static switch, so it turns off cross-thread call detection for every
            // control in the process, not just this one.
            Control.CheckForIllegalCrossThreadCalls = false;
            InitializeComponent();
            // Both are value types, so these are snapshots of cThumbView's values at this moment.
            padThumb = cThumbView.padThumb;
            szTotalThumb = cThumbView.sizeThumbPadded;
            // Stays hidden until ArrangeThumbs finds the content taller than the view.
            cThumbView.cScroll.Visible = false;
            this.GiveFeedback += new GiveFeedbackEventHandler(ThumbViewer_GiveFeedback);
            cComboCategory.SelectedIndexChanged += new System.EventHandler(cComboCategory_SelectedIndexChanged);
            cPanelSort.OnShowing += new System.EventHandler(cPanelSort_OnShowing);
            cPanelCategory.OnShowing += new System.EventHandler(cPanelCategory_OnShowing);
            cPanelThumb.OnShowing += new System.EventHandler(cPanelThumb_OnShowing);
            cThumbView.cScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(cScroll_Scroll);
            cBtnAutoFill.Click += new System.EventHandler(cBtnAutoFill_Click);
         }
         catch (Exception ex) { Messages.ShowErrorForm(ex); }
      }

      private void cBtnAutoFill_Click(object sender, System.EventArgs e)
      {
         // The button stays disabled while the handler runs and while DoEvents processes pending
         // messages, and is re-enabled only after both.
         cBtnAutoFill.Enabled = false;
         if (ButtonAutoFillClicked != null) ButtonAutoFillClicked(sender,pathStart);
         Application.DoEvents();
         cBtnAutoFill.Enabled = true;
      }

      public void SetMinSize()
      {
         try
         {
            // Adds the thumb panel's right and bottom padding to the table's own minimum size.
            Size sz = cTable.GetMinSize();
            this.MinimumSize = new Size(sz.Width + cPanelThumb.Padding.Right, sz.Height + cPanelThumb.Padding.Bottom);
         }
         catch (Exception ex) { Messages.ShowErrorForm(ex); }
      }

      private void cScroll_Scroll(object sender, ScrollEventArgs e)
      {
         try
         {
            cThumbView.cScroll.RepaintElements();
            // Lays out from e.NewValue given by the event, not from the scroll bar's Value.
            ArrangeThumbs(e.NewValue);
            cThumbView.RepaintElements();
         }
         catch (Exception ex) { Messages.ShowErrorForm(ex); }
      }

      private void cPanelThumb_OnShowing(object sender, System.EventArgs e)
      {
         try
         {
            // Expects the panel element's first child to be the fill and the second the border;
            // any other order throws InvalidCastException, which ends in the error form.
            BorderPrimitive border = (BorderPrimitive)cPanelThumb.PanelElement.Children[1];
            FillPrimitive fill = (FillPrimitive)cPanelThumb.PanelElement.Children[0];
            fill.BackColor = Color.White;
            fill.NumberOfColors = 1;
            fill.GradientStyle = GradientStyles.Solid;
            // Removes the border on the side facing the docked edge; an undocked host gets padding
            // 2 on all sides and a rounded border in the left border colour, and Top, Bottom or
            // Fill docking changes only the fill.
            if (parentDockStyle == DockStyle.Right)
            {
               border.RightWidth = 0;
               cPanelThumb.Padding = new Padding(1, 2, 1, 2);
            }
            else if (parentDockStyle == DockStyle.Left)
            {
               border.LeftWidth = 0;
               cPanelThumb.Padding = new Padding(0, 2, 2, 2);
            }
            else if (parentDockStyle == DockStyle.None)
            {
               cPanelThumb.Padding = new Padding(2);
               border.ForeColor = border.LeftColor;
               border.Shape = new RoundRectShape(1);
            }
         }
         catch (Exception ex) { Messages.ShowErrorForm(ex); }
      }

      private void cPanelCategory_OnShowing(object sender, System.EventArgs e)
      {
         try
         {
            BorderPrimitive border = (BorderPrimitive)cPanelCategory.PanelElement.Children[1];
            FillPrimitive fill = (FillPrimitive)cPanelCategory.PanelElement.Children[0];
            // Only a side border is kept: top and bottom widths are zeroed, the fill is hidden,
            // and the right border goes when docked right, otherwise the left.
            border.TopWidth = 0;
            border.BottomWidth = 0;
            fill.Visibility = ElementVisibility.Hidden;
            if (parentDockStyle == DockStyle.Right) border.RightWidth = 0;
            else border.LeftWidth = 0;
         }
         catch (Exception ex) { Messages.ShowErrorForm(ex); }
      }

      private void cPanelSort_OnShowing(object sender, System.EventArgs e)
      {
         try
         {
            // Same styling as the category panel.
            BorderPrimitive border = (BorderPrimitive)cPanelSort.PanelElement.Children[1];
            FillPrimitive fill = (FillPrimitive)cPanelSort.PanelElement.Children[0];
            border.TopWidth = 0;
            border.BottomWidth = 0;
            fill.Visibility = ElementVisibility.Hidden;
            if (parentDockStyle == DockStyle.Right) border.RightWidth = 0;
            else border.LeftWidth = 0;
         }
         catch (Exception ex) { Messages.ShowErrorForm(ex); }
      }

      public void ReStart()
      {
         try
         {
            // Index 0 is the "All" item, so this branch runs only when a subfolder category is
            // selected.
            if (bShowThumbCategory && cComboCategory.SelectedIndex > 0)
            {
               string str = ((RadComboBoxItem)cComboCategory.SelectedItem).Text;
               string pathCategory;
               // Item 0's Tag holds the start folder set by LoadCategories, so the category worker
               // rescans from the root and not from the chosen subfolder.
               if (cComboCategory.Items.Count > 0) pathCategory = (string)cComboCategory.Items[0].Tag;
               else pathCategory = pathStart;

               if (threadCategory != null) threadCategory.StopThread();
               // The new category worker gets the current threadID, so its LoadCategories callback
               // is accepted.
               threadCategory = new ThumbThreadCategory(this, pathCategory, threadID, false);
               // Clearing pathStart defeats Start's same-path check, so the reload is not skipped.
               pathStart = "";
               // The category is reselected in the combo by its remembered text; if no item has
               // that text, the root folder loads without stopping the category worker.
               RadComboBoxItem item = cComboCategory.FindItemExact(str);
               if (item != null) cComboCategory.SelectedItem = item;
               else Start(pathCategory, false);
            }
            else
            {
               // Reloads the current path as a root path, which also restarts the category worker
               // when categories are shown.
               string pathCurrentCategory = pathStart;
               pathStart = "";
               Start(pathCurrentCategory, true);
            }
         }
         catch (Exception ex) { Messages.ShowErrorForm(ex); }
      }

      public void Start(string path, bool bRootPath)
      {
         try
         {
            if (pathStart == path) return;
            pathStart = path;
            // New generation id; callbacks from workers started before this point carry the old
            // value and are dropped.
            threadID = DateTime.Now.Ticks;
            if (threadImage != null)
            {
               threadImage.StopThread();
               threadImage = null;
            }
            if (threadFolder != null)
            {
               threadFolder.StopThread();
               threadFolder = null;
            }
            // A category switch passes false, which keeps the category worker and the combo
            // contents.
            if (bRootPath && threadCategory != null)
            {
               threadCategory.StopThread();
               threadCategory = null;
            }
            // Pooled thumb elements are reset, not removed, so ArrangeThumbs can reuse them.
            foreach (ThumbImage thumbImage in cThumbView.RootElement.Children) thumbImage.Reset();
            prevStart = prevEnd = prevScroll = prevScrollHeight = prevCols = -1;
            cLabelSort.Text = string.Format(stringFormatImages, 0, Resources.Photos);
            cThumbView.cScroll.Visible = false;
            cThumbView.cScroll.Value = 0;
            if (bShowThumbCategory && bRootPath)
            {
               threadCategory = new ThumbThreadCategory(this, pathStart, threadID,true);
            }
            // Old thumbnail images are disposed before the list is replaced, so entries from the
            // previous folder do not stay.
            if (aThumbInfo != null) foreach (ThumbInfo t in aThumbInfo) if (t.imageThumbnail != null) { t.imageThumbnail.Dispose(); t.imageThumbnail = null; }
            aThumbInfo = new ArrayList();
            threadFolder = new ThumbThreadFolder(this, FileExtensions, threadID, pathStart, bMultiThread,bRecursivePath);
         }
         catch (Exception ex) { Messages.ShowErrorForm(ex); }
      }

      public delegate void DelegateNewFileFound(ThumbInfo t, long threadID1);
      public void NewFileFound(ThumbInfo t, long threadID1)
      {
         try
         {
            // Drops entries sent by a worker of an earlier Start.
            if (threadID != threadID1) return;
            // Off the UI thread the call is re-posted with BeginInvoke and returns at once; with
            // bMultiThread false it runs on whatever thread calls it.
            if (bMultiThread && InvokeRequired) BeginInvoke(new DelegateNewFileFound(NewFileFound), t, threadID1);
            else
            {
               // For templates a fixed "Blank Template" entry goes ahead of the first real file;
               // it is marked Ready so ArrangeThumbs never queues thumbnail work for it.
               if (thumbType == ThumbType.Template && aThumbInfo.Count == 0)
               {
                  ThumbInfo tempTemplate = new ThumbInfo();
                  tempTemplate.name = "Blank Template";
                  tempTemplate.imageThumbnail = Resources.blankTemplate;
                  tempTemplate.rcThumbnail = new Rectangle(
                              (szTotalThumb.Width - Resources.blankTemplate.Width) / 2,
                              (szTotalThumb.Width - Resources.blankTemplate.Height) / 2,
                              Resources.blankTemplate.Width,
                              Resources.blankTemplate.Height);
                  tempTemplate.imageState = ImageThumbStates.Ready;
                  aThumbInfo.Add(tempTemplate);
               }
               aThumbInfo.Add(t);
               if (bShowStatusPanel) cLabelSort.Text = string.Format(stringFormatImages, aThumbInfo.Count, Resources.Photos);
               // Each new entry triggers a layout pass, which the cached values in ArrangeThumbs
               // cut short when nothing in view changed.
               ArrangeThumbs();
            }
         }
         catch (Exception ex) { threadID = -1; Messages.ShowErrorForm(ex); }
      }

      public delegate void DelegateInvalidateFromThread(RadElement element, long threadID);
      public void InvalidateFromThread(RadElement element, long threadID1)
      {
         try
         {
            // Same id check and marshalling as NewFileFound.
            if (threadID != threadID1) return;
            if (bMultiThread && InvokeRequired) BeginInvoke(new DelegateInvalidateFromThread(InvalidateFromThread), element, threadID1);
            else element.Invalidate();
         }
         catch (Exception ex) { threadID = -1; Messages.ShowErrorForm(ex); }
      }

      public void ArrangeThumbs()
      {
         try { ArrangeThumbs(cThumbView.cScroll.Value); }
         catch (Exception ex) { threadID = -1; Messages.ShowErrorForm(ex); }
      }

      /// <summary>
      /// Only the rows in view plus two spare rows get elements. Example with a 100x120 cell, a
      /// 373x223 view and 10 entries: 3 columns, then 4 rows plus one spare makes 5, so the scroll
      /// height is 5*120-223 = 377 and the bar shows. At scroll value 130 the first entry is
      /// 130/120*3 = 3 and the last is 3+(223/120+2)*3 = 12, clamped to 10. Drawing starts at y =
      /// 3*120/3-130 = -10, assuming 3 columns still fit beside the bar.
      /// </summary>
      private void ArrangeThumbs(int scrollValue)
      {
         try
         {
            if (aThumbInfo.Count < 1) return;
            Size szClient = this.cThumbView.Bounds.Size;
            int cols = szClient.Width / szTotalThumb.Width;
            // A view narrower than one cell still gets one column, which keeps the divisions below
            // from failing.
            if (cols == 0) cols = 1;
            int rows = aThumbInfo.Count / cols;
            if (aThumbInfo.Count % cols != 0) rows++;
            // One spare row is added, so the scroll range reaches one cell height past the last
            // row.
            rows++;
            int scrollHeight = rows * szTotalThumb.Height - szClient.Height;
            // If the overflow is less than one cell height, the bar is hidden and the view goes
            // back to the top.
            if (scrollHeight < szTotalThumb.Height)
            {
               scrollValue = 0;
               cThumbView.cScroll.Visible = false;
            }
            else
            {
               // With the bar shown, its width less the right thumb padding is subtracted, and
               // columns and rows are recomputed for the narrower area.
               szClient.Width -= cThumbView.cScroll.Width - padThumb.Right;
               cols = szClient.Width / szTotalThumb.Width;
               if (cols == 0) cols = 1;
               rows = aThumbInfo.Count / cols;
               if (aThumbInfo.Count % cols != 0) rows++;
               rows++;
               scrollHeight = rows * szTotalThumb.Height - szClient.Height;
               cThumbView.cScroll.Visible = true;
            }
            cThumbView.cScroll.Maximum = scrollHeight;
            cThumbView.cScroll.Minimum = 0;
            // Integer division snaps the start to the first entry of the topmost, partly visible
            // row.
            int startThumb = scrollValue / szTotalThumb.Height * cols;
            int endThumb = startThumb + ((szClient.Height / szTotalThumb.Height) + 2) * cols;
            if (endThumb > aThumbInfo.Count) endThumb = aThumbInfo.Count;
            if (prevStart == startThumb && prevEnd == endThumb && prevScroll == scrollValue && prevCols == cols && prevScrollHeight == scrollHeight) return;
            prevStart = startThumb;
            prevEnd = endThumb;
            prevScroll = scrollValue;
            prevScrollHeight = scrollHeight;
            prevCols = cols;
            // Y of the first placed row relative to the view; it is negative when that row is
            // partly scrolled past the top.
            Point pt = new Point(0, startThumb * szTotalThumb.Height / cols - scrollValue);
            ThumbInfo t; int loadExtra = 0;
            int cnt = 0;
            for (int i = startThumb; i < endThumb + loadExtra; i++)
            {
               if (i >= aThumbInfo.Count) break;
               t = (ThumbInfo)aThumbInfo[i];
               // Deleted entries take no element and do not advance the position, so the entries
               // after them close the gap.
               if (t.imageState != ImageThumbStates.Deleted && i < endThumb)
               {
                  // Elements are created only when the pool is too small; this method never
                  // removes them.
                  if (cThumbView.RootElement.Children.Count < cnt + 1)
                  {
                     ThumbImage thumbImage = new ThumbImage(this, szTotalThumb);
                     cThumbView.RootElement.Children.Add(thumbImage);
                  }
                  ThumbImage a = (ThumbImage)cThumbView.RootElement.Children[cnt];
                  a.thumbInfo = t;
                  t.parent = a;
                  a.Location = pt;
                  a.UpdateLayout();
                  a.eThumbnail.Image = t.imageThumbnail;
                  a.eThumbnail.Bounds = t.rcThumbnail;
                  a.eText.Text = t.name;
                  // The text sits 15 pixels above the cell bottom while no thumbnail rectangle is
                  // known, and otherwise one pixel under the thumbnail.
                  if (t.rcThumbnail.IsEmpty) a.eText.Location = new Point(0, szTotalThumb.Height - 15);
                  else a.eText.Location = new Point(0, t.rcThumbnail.Bottom + 1);
                  a.Visibility = ElementVisibility.Visible;
                  pt.Offset(szTotalThumb.Width, 0);
                  // Wraps to the next row when another cell would pass the usable width.
                  if (pt.X + szTotalThumb.Width > szClient.Width)
                  {
                     pt.X = 0;
                     pt.Y += szTotalThumb.Height;
                  }
                  cnt++;
                  // An entry still marked Resize starts or reuses the single image worker, which
                  // is asked for the whole visible range.
                  if (t.imageState == ImageThumbStates.Resize)
                  {
                     if (threadImage == null)
                     {
                        threadImage = new ThumbThreadImage(this, cThumbView.sizeThumb, szTotalThumb, threadID, aThumbInfo, bStretchThumb);
                     }
                     threadImage.CreateThumbnail(startThumb, endThumb + loadExtra, bMultiThread);
                  }
               }
            }
            // Pool elements not used in this pass are hidden, not removed.
            for (int i = cnt; i < cThumbView.RootElement.Children.Count; i++) cThumbView.RootElement.Children[i].Visibility = ElementVisibility.Hidden;

         }
         catch (Exception ex) { threadID = -1; Messages.ShowErrorForm(ex); }
      }

      private void cComboCategory_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         // The count check skips the selection LoadCategories makes while only "All" exists; a
         // chosen category loads with bRootPath false so that the category list survives.
         try { if (cComboCategory.Items.Count > 1) Start((string)((RadComboBoxItem)cComboCategory.SelectedItem).Tag, false); }
         catch (Exception ex) { Messages.ShowErrorForm(ex); }
      }

      private void ThumbViewer_GiveFeedback(object sender, GiveFeedbackEventArgs e)
      {
         try
         {
            // The custom cursors go on the top-level control: a Copy effect shows the over cursor,
            // and any other effect the no-drop cursor.
            if (TopLevelControl == null) return;
            e.UseDefaultCursors = false;
            if (e.Effect == DragDropEffects.Copy) TopLevelControl.Cursor = cursorOver;
            else TopLevelControl.Cursor = cursorNo;
         }
         catch (Exception ex) { Messages.ShowErrorForm(ex); }
      }

      public void DoubleClickThumb(ThumbDropInfo thumbDropInfo)
      {
         try { if (ThumbDoubleClick != null) ThumbDoubleClick(thumbDropInfo); }
         catch (Exception ex) { Messages.ShowErrorForm(ex); }
      }

      public void MouseDownThumb(ThumbDropInfo thumbDropInfo)
      {
         try { if (ThumbMouseDown != null) ThumbMouseDown(thumbDropInfo); }
         catch (Exception ex) { Messages.ShowErrorForm(ex); }
      }

      public void ThumbDragDrop(MouseEventArgs e,
         ThumbDropInfo thumbDropInfo, Cursor cursor1, Cursor cursor2)
      {
         try
         {
            // Runs the base mouse-down handling before the drag starts.
            base.OnMouseDown(e);

            if (TopLevelControl == null) return;
            // The cursors passed in are stored for ThumbViewer_GiveFeedback and disposed when the
            // drag ends, so the caller must not reuse them.
            TopLevelControl.Cursor = cursorNo = cursor1;
            cursorOver = cursor2;
            IDataObject iData = new DataObject();
            // The drop info is stored under the ThumbDropInfo type name with autoConvert false;
            // GetDropInfo subscribers may then add formats or replace the object.
            iData.SetData(typeof(ThumbDropInfo).Name, false, thumbDropInfo);

            if (GetDropInfo != null) GetDropInfo(thumbDropInfo, ref iData);
            // DoDragDrop returns only when the drag ends, so the cleanup below runs after the drop
            // or the cancel.
            DoDragDrop(iData, DragDropEffects.Copy);

            TopLevelControl.Cursor = Cursors.Default;
            cursorNo.Dispose();
            cursorOver.Dispose();
         }
         catch (Exception ex) { Messages.ShowErrorForm(ex); }
      }

      protected override void OnSizeChanged(EventArgs e)
      {
         try
         {
            base.OnSizeChanged(e);
            // A new size can change the column count, so the layout is recomputed.
            ArrangeThumbs();
         }
         catch (Exception ex) { Messages.ShowErrorForm(ex); }
      }

      public void LoadCategories(string startFolder, string[] aPathDirectory, long _threadID)
      {
         try
         {
            // Ignores lists from a worker of an earlier Start; unlike the other callbacks, this
            // one re-posts whenever InvokeRequired is true, whatever bMultiThread is.
            if (threadID != _threadID) return;
            if (InvokeRequired) BeginInvoke(new DelegateLoadCategories(LoadCategories), startFolder, aPathDirectory, _threadID);
            else
            {
               cComboCategory.Items.Clear();
               // "All" goes at index 0, tagged with the start folder that ReStart reads back;
               // selecting it here starts no reload, because the change handler needs more than
               // one item.
               RadComboBoxItem itemStart = new RadComboBoxItem("All");
               itemStart.Tag = startFolder;
               cComboCategory.Items.Add(itemStart);
               cComboCategory.SelectedIndex = 0;
               RadComboBoxItem item;
               foreach (string str in aPathDirectory)
               {
                  // Paths ending in .svn are skipped; for the others the text is the last path
                  // segment and the Tag the full path.
                  if (!str.EndsWith(".svn"))
                  {
                     item = new RadComboBoxItem(str.Substring(str.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1));
                     item.Tag = str;
                     cComboCategory.Items.Add(item);
                  }
               }
               // With no subfolders only "All" remains, and the combo box is hidden.
               if (cComboCategory.Items.Count < 2) cComboCategory.ComboBoxElement.Visibility = ElementVisibility.Hidden;
               else cComboCategory.ComboBoxElement.Visibility = ElementVisibility.Visible;
            }
         }
         catch (Exception ex) { threadID = -1; Messages.ShowErrorForm(ex); }
      }

      public void ImageEffect(string effect, ImagePrimitive sender)
      {
         // Forwards the call with the arguments swapped into the event's element-then-effect
         // order.
         try { if (ImageEffectClicked != null) ImageEffectClicked(sender, effect); }
         catch (Exception ex) { Messages.ShowErrorForm(ex); }
      }
   }
}
