/*
 * Manages a ViewControl's fit-to-window zoom, its two external scroll bars, the stacking order of
 * page objects, and the reading and writing of project files. SetScrollBars and ScrollEvent share
 * scrollInfo: ptFactor keeps each bar's position as a fraction of its range, so a zoom or resize
 * returns to the same spot; ptStartValue holds the bar values last set; ptPage holds the page
 * location that matches them. A project file is a sequence of binary-formatted objects: a JPEG
 * thumbnail, then the page template, then one template per page child. SaveTemplate writes them in
 * that order, and LoadTemplate reads them back through TemplateBinder and drops the thumbnail.
 * Several edits stop the image thread first, record undo data before changing anything, and end
 * with undo.Complete.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.IO;

using OBLARIA;
using OBLARIA.App_Code;

using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.Elements;
using Telerik.WinControls.UI;


namespace OBLARIA.Components
{
    public partial class ViewControl : RadControl
    {
        /// <summary>
        /// Fits the whole page into the visible area by taking the smaller of the width and height
        /// ratios, so neither side overflows. Example with ScaleWithoutZoom 1: a visible area of
        /// 816x616, less the 16 kept back, gives 800x600; a 1000x500 page then gives ratios of 0.8
        /// and 1.2, so the zoom is 0.8. Pass false when the caller starts the image thread itself,
        /// as LoadTemplate and AddDefaultTemplate do.
        /// </summary>
        public void MaximizeZoom(bool bStartImageThread)
        {
            try
            {
                // With no page, or a page of empty size, the zoom stays as it is; an empty size
                // would make both ratios infinite.
                if (ePage == null)
                    return;

                if (ePage.Size == Size.Empty)
                    return;

                Size sizeScrollbar = GetVisibleBounds().Size;

                // Room is kept back on each axis for a scroll bar, so the fitted page is not
                // covered by one.
                sizeScrollbar.Width -= 16;
                sizeScrollbar.Height -= 16;

                // Dividing by the zoom-free scale turns the room in pixels into page units, so the
                // ratios below are pure zoom factors.
                sizeScrollbar.Width = (int)(sizeScrollbar.Width / ScaleWithoutZoom.Width);
                sizeScrollbar.Height = (int)(sizeScrollbar.Height / ScaleWithoutZoom.Height);

                float zoomWidth = (float) sizeScrollbar.Width / (float) ePage.Size.Width;
                float zoomHeight = (float)sizeScrollbar.Height / (float)ePage.Size.Height;

                if (zoomWidth > zoomHeight)
                    zoomWidth = zoomHeight;

                this.SetZoom(zoomWidth);

                if (ZoomChanged != null)
                    ZoomChanged.Invoke(zoomWidth);

                // A fitted page is centred: SetScrollBars multiplies each bar's maximum by these
                // factors, so 0.5 puts both bars at the midpoint.
                scrollInfo.ptFactor = new PointF(0.5f, 0.5f);

                if (bStartImageThread)
                    StartImageThread(true, true);

            }
            catch (Exception exc)
            {
                Messages.ShowErrorForm(exc);
            }
        }

        /// <summary>
        /// From here on, SetScrollBars sets the range, value and visibility of these two bars, and
        /// ScrollEvent moves the page when the user scrolls either one.
        /// </summary>
        public void UseScrollBars(AeroScrollBar vScroll, AeroScrollBar hScroll)
        {
            try
            {
                bUseScrollbars = true;

                cVScroll = vScroll;
                cHScroll = hScroll;

                cVScroll.Scroll += ScrollEvent;
                cHScroll.Scroll += ScrollEvent;

            }
            catch (Exception exc)
            {
                Messages.ShowErrorForm(exc);
            }
        }
        /// <summary>
        /// Moves the page by the difference between the bar's new value and the value SetScrollBars
        /// last stored. Example: ptStartValue.X is 100 and the user drags to 130, so the page
        /// location shifts by 100 - 130 = -30, which is 30 units to the left. The other axis takes
        /// its bar's live value when that bar is visible, so both offsets are applied together.
        /// </summary>
        private void ScrollEvent(Object sender, ScrollEventArgs e)
        {
            try
            {
                if (ePage == null)
                    return;

                Point ptStartValue = scrollInfo.ptStartValue;

                if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
                {
                    ptStartValue.X = e.NewValue;
                    if (cVScroll.Visible)
                        ptStartValue.Y = cVScroll.Value;

                    // The position is kept as a fraction so that the next SetScrollBars, after a
                    // zoom or resize, puts the bar back at the same fraction of its new range.
                    scrollInfo.ptFactor.X = (float)e.NewValue / (float)cHScroll.Maximum;
                    cHScroll.RepaintElements();
                }
                else
                {
                    ptStartValue.Y = e.NewValue;
                    if (cHScroll.Visible)
                        ptStartValue.X = cHScroll.Value;

                    scrollInfo.ptFactor.Y = (float) e.NewValue / (float) cVScroll.Maximum;
                    cVScroll.RepaintElements();
                }

                // The offset is applied to the stored baseline page location, not to the page's
                // current place, so every drag is measured from the same starting point.
                Point ptPage = scrollInfo.ptPage;
                ptPage.Offset(scrollInfo.ptStartValue.X - ptStartValue.X, scrollInfo.ptStartValue.Y - ptStartValue.Y);

                MovePage(ptPage);
            }
            catch (Exception exc)
            {
                Messages.ShowErrorForm(exc);
            }
        }
        /// <summary>
        /// Decides which scroll bars to show for page rectangle rcPage inside view rcView, sets
        /// their ranges and values from the stored fractions, and returns rcPage shifted by the
        /// scroll position. With no top-level form, or before UseScrollBars has been called, the
        /// rectangle comes back unchanged. On an exception it returns Rectangle.Empty.
        /// </summary>
        private Rectangle SetScrollBars(Rectangle rcPage, Rectangle rcView)
        {
            try
            {
                if (this.TopLevelControl == null)
                    return rcPage;

                if (!bUseScrollbars)
                    return rcPage;

                // A page whose left or top edge lies before the view's edge overflows on that axis
                // and needs that bar.
                if (rcPage.X < rcView.X)
                    cHScroll.Visible = true;
                else
                    cHScroll.Visible = false;

                if (rcPage.Y < rcView.Y)
                    cVScroll.Visible = true;
                else
                    cVScroll.Visible = false;

                // A visible bar can cover part of the page; if it overlaps the page, the other bar
                // is shown too. The bars' bounds are in the top-level form's coordinates, so they
                // are mapped through the screen into this control, then into page units by
                // DeviceToInches, before the test.
                Rectangle rc;
                if (cHScroll.Visible == true)
                {
                    rc = DeviceToInches(this.RectangleToClient(this.TopLevelControl.RectangleToScreen(cHScroll.Bounds)));
                    if (rc.IntersectsWith(rcPage))
                        cVScroll.Visible = true;
                }

                Rectangle rc1;
                if (cVScroll.Visible == true)
                {
                    rc1 = DeviceToInches(this.RectangleToClient(this.TopLevelControl.RectangleToScreen(cVScroll.Bounds)));
                    if (rc1.IntersectsWith(rcPage))
                        cHScroll.Visible = true;
                }

                // The blank-spot flag is changed, and the form laid out again, only when it has to
                // flip, so a call that keeps the same bars causes no extra layout.
                if (cHScroll.Visible && cVScroll.Visible)
                {
                    if (cHScroll.bShowBlankSpot == false)
                    {
                        cHScroll.bShowBlankSpot = true;
                        TopLevelControl.PerformLayout();
                    }
                }
                else
                {
                    if (cHScroll.bShowBlankSpot == true)
                    {
                        cHScroll.bShowBlankSpot = false;
                        TopLevelControl.PerformLayout();
                    }
                }

                // Shrinks the view by 6 device pixels on every side, converted to page units; this
                // widens sizeDif below by twice that amount on each axis.
                Point ptFuzz = DeviceToInches(new Point(-6,-6));
                rcView.Inflate(ptFuzz.X,ptFuzz.Y);
                // pt holds the horizontal bar's height in X and the vertical bar's width in Y, in
                // page units. When both bars show, each bar's thickness is added to the range of
                // the crossing bar.
                Point pt = DeviceToInches(new Point(cHScroll.Height, cVScroll.Width));

                // sizeDif is how far the page exceeds the view; a bar gets a new range only when
                // this is positive, so a bar made visible above without overflow keeps its old
                // range.
                Size sizeDif = new Size(rcPage.Width - rcView.Width, rcPage.Height - rcView.Height);
                int value;
                if (cHScroll.Visible && sizeDif.Width > 0 )
                {
                    cHScroll.Minimum = 0;
                    cHScroll.Maximum = sizeDif.Width;
                    if (cVScroll.Visible)
                        cHScroll.Maximum += pt.Y;

                    // The value is the stored fraction of the new range, clamped to 0..Maximum.
                    // Example: Maximum 400 and ptFactor.X 0.5 give 200, and the page moves by 400
                    // / 2 - 200 = 0; with ptFactor.X 0 it would move by +200 instead.
                    value = (int) (cHScroll.Maximum * scrollInfo.ptFactor.X);
                    if (value < cHScroll.Minimum)
                        value = cHScroll.Minimum;

                    if (value > cHScroll.Maximum)
                        value = cHScroll.Maximum;

                    // Stored as the new baseline that ScrollEvent measures drags from.
                    cHScroll.Value = scrollInfo.ptStartValue.X = value;
                    rcPage.X += sizeDif.Width / 2 - cHScroll.Value;
                }

                if (cVScroll.Visible && sizeDif.Height > 0)
                {
                    cVScroll.Minimum = 0;
                    cVScroll.Maximum = sizeDif.Height;
                    if (cHScroll.Visible)
                        cVScroll.Maximum += pt.X;

                    value = (int)(cVScroll.Maximum * scrollInfo.ptFactor.Y);
                    if (value < cVScroll.Minimum)
                        value = cVScroll.Minimum;

                    if (value > cVScroll.Maximum)
                        value = cVScroll.Maximum;

                    cVScroll.Value = scrollInfo.ptStartValue.Y = value;
                    rcPage.Y += sizeDif.Height / 2 - cVScroll.Value;
                }

                // This is the baseline page location that ScrollEvent offsets when the user
                // scrolls.
                scrollInfo.ptPage = rcPage.Location;

                return rcPage;
            }
            catch (Exception exc)
            {
                Messages.ShowErrorForm(exc);
                return Rectangle.Empty;
            }
        }

        /// <summary>
        /// Returns the client area minus the visible child controls; scroll bars are not counted.
        /// Left and Right docks narrow it, Top and Bottom docks shorten it, an undocked child
        /// counts as a strip across the top, and Fill-docked children are not subtracted. Width and
        /// height are clamped at 0. Example: an 800x600 control with a 50-wide panel docked left at
        /// X 0 gives X 50 and width 750.
        /// </summary>
        public Rectangle GetVisibleBounds()
        {
            try
            {
                Rectangle rc = new Rectangle(0, 0, Bounds.Width, Bounds.Height);
                foreach (Control c in this.Controls)
                {
                    if (!(c is RadScrollBar) && c.Visible == true)
                    {
                        if (c.Dock == DockStyle.Left)
                        {
                            rc.Width -= c.Width;
                            rc.X = c.Right;
                        }
                        else if (c.Dock == DockStyle.Top)
                        {
                            rc.Height -= c.Height;
                            rc.Y = c.Top;
                        }
                        else if (c.Dock == DockStyle.Right)
                        {
                            rc.Width -= c.Width;
                        }
                        else if (c.Dock == DockStyle.Bottom)
                        {
                            rc.Height -= c.Height;
                        }
                        else if (c.Dock == DockStyle.None)
                        {
                            rc.Y += c.Height;
                            rc.Height -= c.Height;
                        }

                        if (rc.Width < 0)
                            rc.Width = 0;

                        if (rc.Height < 0)
                            rc.Height = 0;
                    }
                }
                return rc;
            }
            catch (Exception exc)
            {
                Messages.ShowErrorForm(exc);
                return Rectangle.Empty;
            }
        }

        /// <summary>
        /// Called while a zoom control is moving. Setting threadID changes the id that
        /// IsDifferentThread compares against, so an image thread started earlier discards its
        /// bitmaps. The thread is then stopped, and the zoom is applied without starting new
        /// rendering; ZoomControlChanged restarts rendering when the move ends.
        /// </summary>
        public void ZoomControlChanging(float _zoom)
        {
            try
            {
                this.threadID = -1;
                StopImageThread(false);

                SetZoom(_zoom);
            }
            catch (Exception exc)
            {
                Messages.ShowErrorForm(exc);
            }
        }
        public void ZoomControlChanged()
        {
            try
            {
                StartImageThread(true, true);
            }
            catch (Exception exc)
            {
                Messages.ShowErrorForm(exc);
            }
        }

        /// <summary>
        /// Lets an image thread check whether it is still the current one. If its id equals
        /// threadID, the method returns false and the bitmaps are left alone. Otherwise it disposes
        /// every non-null bitmap passed in and returns true, so the caller must not use them again.
        /// On an exception it returns false.
        /// </summary>
        private bool IsDifferentThread(long id, Bitmap bm1, Bitmap bm2, Bitmap bm3, Bitmap bm4, Bitmap bm5)
        {
            try
            {
                if (this.threadID == id)
                    return false;

                if (bm1 != null)
                    bm1.Dispose();

                if (bm2 != null)
                    bm2.Dispose();

                if (bm3 != null)
                    bm3.Dispose();

                if (bm4 != null)
                    bm4.Dispose();

                if (bm5 != null)
                    bm5.Dispose();

                return true;
            }
            catch (Exception exc)
            {
                Messages.ShowErrorForm(exc);
                return false;
            }
        }

        /// <summary>
        /// Moves the first selected object's image into the page background and removes the object.
        /// Both undo records are added before anything changes, so undo has the old object and the
        /// old background.
        /// </summary>
        public void SetAsBackground()
        {
            try
            {
                ViewSelect eSelect = GetFirstSelection();
                if (eSelect == null)
                    return;

                ViewPageObject eObject = eSelect.eObject;
                if (eObject == null)
                    return;

                StopImageThread();

                undo.AddObject(UndoType.MultiStream, eObject, null);
                undo.AddObject(UndoType.PhotoStream, eBackground, null);

                DisposeSelections(false, null);
                // The object's shadow is a separate page child, so it is removed as well;
                // ResetZIndex then renumbers what is left.
                ePage.Children.Remove(eObject);
                ePage.Children.Remove(eObject.eShadow);
                ResetZIndex();

                eBackground.SetStreamMain(eObject.StreamMain, false, true);
                eBackground.SetEffects(eObject.aEffects, true);
                eBackground.pathMain = eObject.pathMain;

                // The background now holds the image and effects, so the object drops its
                // references to them before DisposePageObject runs.
                eObject.SetStreamMain(null, false, false);
                eObject.SetEffects(null, false);
                
                DisposePageObject(ref eObject, true);

                // Small images are tiled: if either side is under 450, as with 400x800, the layout
                // is Tile; 450x450 and larger get CenterCrop.
                if (eBackground.StreamMain.Width < 450 || eBackground.StreamMain.Height < 450)
                    eBackground.layout = ViewPageBackground.Layout.Tile;
                else
                    eBackground.layout = ViewPageBackground.Layout.CenterCrop;

                undo.Complete();

                NewSelection(eBackground, false, true);

                StartImageThread(false);
            }
            catch (Exception exc)
            {
                Messages.ShowErrorForm(exc);
            }
        }

        /// <summary>
        /// Raises the selected objects to the top of the stacking order, in the order of the
        /// selection list. Objects with ZIndex 0 or 1 keep those places, and every other child is
        /// marked -1. The selection takes the highest numbers, counting up from Children.Count
        /// minus the selection count. The remaining marked children are renumbered from 2 in their
        /// current order, and Children is sorted to match. Example: with 6 children and 2 selected,
        /// the selection gets 4 and 5 and the others 2 and 3.
        /// </summary>
        public void BringFront()
        {
            try
            {
                ArrayList aSelected = GetSelectedObjects(true);
                // A list with fewer than two entries does nothing; if the entry at index 1 is the
                // background, that case goes to BringFrontBackground, which turns the background
                // into a photo.
                if (aSelected == null)
                    return;

                if (aSelected.Count < 2)
                    return;

                ViewPageObject ePageObject = (ViewPageObject)aSelected[1];
                if (ePageObject is ViewPageBackground)
                {
                    BringFrontBackground();
                    return;
                }

                // Undo data for the z-order is recorded before any index changes.
                undo.AddAll(UndoType.ZIndexChange, false);

                foreach (ViewPageObject e in ePage.Children)
                {
                    if (e.ZIndex >= 2)
                        e.ZIndex = -1;
                }

                int iIndex = ePage.Children.Count - aSelected.Count;
                foreach (ViewPageObject e in aSelected)
                {
                    e.ZIndex = iIndex;
                    iIndex++;
                }

                iIndex = 2;
                foreach (ViewPageObject e in ePage.Children)
                {
                    if (e.ZIndex == -1)
                    {
                        e.ZIndex = iIndex;
                        iIndex++;
                    }
                }

                ePage.Children.Sort(new SortZIndex());

                SendSelectionChangedEvent();

                undo.Complete();
            }
            catch (Exception exc)
            {
                Messages.ShowErrorForm(exc);
            }
        }
        /// <summary>
        /// Turns the background image into a normal photo dropped at a random point, and collapses
        /// the background. The background is recorded for undo before it changes, and the new photo
        /// is recorded after it has been added.
        /// </summary>
        private void BringFrontBackground()
        {
            try
            {
                StopImageThread();

                undo.AddObject(UndoType.PhotoStream, eBackground, null);

                ViewPageObject eObject = new ViewPagePhoto(this, true);
                eObject.SetStreamMain(eBackground.StreamMain, false, true);
                eObject.SetEffects(eBackground.aEffects, true);
                eObject.pathMain = eBackground.pathMain;

                eBackground.SetStreamMain(null, false, false);
                eBackground.SetEffects(null, false);
                eBackground.Visibility = ElementVisibility.Collapsed;

                // The shadow gets the next free index and the photo the index above it, and the
                // shadow is added first, so the shadow draws under its photo.
                eObject.Bounds = GetDropBounds(GetRadomDropPoint(), eObject, eObject.StreamMain.Size);
                eObject.eShadow.SetShadowBounds(false);
                eObject.eShadow.ZIndex = NextZIndex();
                eObject.ZIndex = eObject.eShadow.ZIndex + 1;
                ePage.Children.Add(eObject.eShadow);
                ePage.Children.Add(eObject);
                eObject.UpdateLayout();

                undo.AddObject(UndoType.PhotoStream, null, eObject);
                undo.Complete();

                StartImageThread(false);

                NewSelection(eObject, true, true);
            }
            catch (Exception exc)
            {
                Messages.ShowErrorForm(exc);
            }
        }
        /// <summary>
        /// Sends the selection behind the other movable objects. Indices 0 and 1 stay, the
        /// selection takes 2, 3 and so on, and the other marked children follow in their current
        /// order. Example: with 6 children and 2 selected, the selection gets 2 and 3 and the rest
        /// get 4 and 5.
        /// </summary>
        public void SendBack()
        {
            try
            {
                if (ePage == null)
                    return;

                ArrayList aSelected = GetSelectedObjects(true);
                undo.AddAll(UndoType.ZIndexChange, false);

                foreach (ViewPageObject e in ePage.Children)
                {
                    if (e.ZIndex >= 2)
                        e.ZIndex = -1;
                }

                int iIndex = 2;
                foreach (ViewPageObject e in aSelected)
                {
                    e.ZIndex = iIndex;
                    iIndex++;
                }

                foreach (ViewPageObject e in ePage.Children)
                {
                    if (e.ZIndex == -1)
                    {
                        e.ZIndex = iIndex;
                        iIndex++;
                    }
                }

                ePage.Children.Sort(new SortZIndex());
                SendSelectionChangedEvent();
                undo.Complete();
            }
            catch (Exception exc)
            {
                Messages.ShowErrorForm(exc);
            }
        }

        /// <summary>
        /// Asks for a template file and loads it with error messages turned on; LoadTemplate itself
        /// offers to save unsaved changes first.
        /// </summary>
        public void Open()
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = Properties.Resources.FilterTemplate;
                dlg.InitialDirectory = Properties.Settings.Default.directoryOpenTemplate;
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;

                LoadTemplate(dlg.FileName, true);
            }
            catch (Exception exc)
            {
                Messages.ShowErrorForm(exc);
            }
        }
        /// <summary>
        /// Loads an image file chosen by the user and drops it at a random place as a new photo.
        /// The folder of the chosen file is remembered before any loading, so it is kept even if
        /// the load fails.
        /// </summary>
        public void AddPhoto()
        {
            Bitmap bitmap = null;
            BitmapStream bitmapStream = null;
            string path = "";
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = Properties.Resources.FilterAddPhoto;
                dlg.InitialDirectory = Properties.Settings.Default.directoryAddPhoto;
                dlg.Title = Properties.Resources.AddPhoto;
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;

                path = dlg.FileName;
                // The folder is the text before the last directory separator; for example,
                // C:\Pics\a.jpg gives C:\Pics.
                Properties.Settings.Default.directoryAddPhoto = path.Substring(0, path.LastIndexOf(Path.DirectorySeparatorChar)); 

                if (this.TopLevelControl == null)
                    return;

                this.TopLevelControl.Cursor = Cursors.WaitCursor;

                bitmap = BitmapSafe.New(path, true);
                // The size is read while the bitmap still exists, because the bitmap is disposed
                // as soon as the stream is made.
                Size size = bitmap.Size;

                bitmapStream = new BitmapStream(bitmap, true);
                bitmap.Dispose();

                ViewDropInfo di = new ViewDropInfo();
                di.path = path;
                di.size = size;
                di.StreamMain = bitmapStream;
                di.objectType = typeof(ViewPagePhoto);

                DropObjectRandom(di);
                this.TopLevelControl.Cursor = Cursors.Default;
            }
            catch (Exception exc)
            {
                // On any failure the cursor is reset, the user is told which file failed, and both
                // the bitmap and the stream are disposed, since no photo took them.
                if (this.TopLevelControl != null)
                    this.TopLevelControl.Cursor = Cursors.Default;

                MessageBox.Show("There was a problem opening file: \r\n\r\n" + path + "\r\n\r\n" + exc.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); 

                if (bitmap != null)
                    bitmap.Dispose();

                if (bitmapStream != null)
                    bitmapStream.Dispose();
            }
        }

        /// <summary>
        /// Saves the template, asking for a path on Save As or when there is no current path. There
        /// is no current path after a new page, and after saving or loading a relative-path
        /// template. Here bRelativePath only sets the dialog title; it is then passed on to
        /// SaveTemplate.
        /// </summary>
        public void Save(bool bSaveAs, bool bRelativePath)
        {
            try
            {
                if (ePage == null)
                    return;

                string path = pathCurrentTemplate;

                if (bSaveAs || path.Length < 1)
                {
                    SaveFileDialog dlg = new SaveFileDialog();
                    if (bRelativePath == true)
                        dlg.Title = Properties.Resources.SaveAsTemplate;

                    dlg.InitialDirectory = Properties.Settings.Default.directorySaveTemplate;

                    dlg.FileName = Properties.Resources.FileUntitled;
                    dlg.Filter = Properties.Resources.FilterTemplate;
                    dlg.AddExtension = true;

                    if (dlg.ShowDialog() != DialogResult.OK)
                        return;

                    path = dlg.FileName;
                }

                // A failed first write is tried once more with the same path; the result of the
                // second try is not checked.
                if (SaveTemplate(path, bRelativePath) == false)
                    SaveTemplate(path, bRelativePath);

            }
            catch (Exception exc)
            {
                Messages.ShowErrorForm(exc);
            }
        }

        /// <summary>
        /// Writes the project file in the order LoadTemplate reads it: a 300x300 JPEG thumbnail,
        /// then the page template, then one template per page child in Children order, each a
        /// separate binary-formatted object. Returns false when no thumbnail can be made or on any
        /// exception; returns true after the file is written and the document is marked unchanged.
        /// </summary>
        public bool SaveTemplate(string path, bool bRelativePath)
        {
            try
            {
                if (this.TopLevelControl != null)
                    this.TopLevelControl.Cursor = Cursors.WaitCursor;

                if (StopImageThread() == true)
                    StartImageThread(false, false);

                Bitmap bitmap = GetThumbnail(new Size(300,300));
                if (bitmap == null)
                    return false;

                BitmapStream bitmapStream = new BitmapStream(bitmap, ImageFormat.Jpeg, true);

                Stream stream = File.Create(path);
                BinaryFormatter bf;
                try
                {
                    bf = new BinaryFormatter();
                    bf.Serialize(stream, bitmapStream);

                    bf.Serialize(stream, ViewTemplate.GetTemplate(ePage, bRelativePath));

                    foreach (ViewPageObject eObject in ePage.Children)
                        bf.Serialize(stream, ViewTemplate.GetTemplate(eObject, bRelativePath));
                }
                finally
                {
                    if (stream != null)
                        stream.Dispose();
                }


                Properties.Settings.Default.directorySaveTemplate = path.Substring(0,path.LastIndexOf(Path.DirectorySeparatorChar));

                // A relative-path save clears the current path, so the next Save asks for a file
                // again.
                if (bRelativePath)
                    pathCurrentTemplate = "";
                else
                    pathCurrentTemplate = path;

                bitmapStream.Dispose();

                if (this.TopLevelControl != null)
                    this.TopLevelControl.Cursor = Cursors.Default;

                // SaveChanges checks this flag after calling Save to tell whether the save went
                // through.
                undo.bDocumentChanged = false;
                return true;
            }
            catch (Exception exc)
            {
                Messages.ShowErrorForm(exc);
                return false;
            }
        }

        /// <summary>
        /// Opens the template at pathDefaultTemplate without error messages; when LoadTemplate
        /// returns false, for example because the file is missing, the built-in default page is
        /// made instead.
        /// </summary>
        public void LoadDefaultTemplate()
        {
            try
            {
                if (LoadTemplate(this.pathDefaultTemplate, false) == false)
                    AddDefaultTemplate();
            }
            catch (Exception exc)
            {
                Messages.ShowErrorForm(exc);
            }
        }
        /// <summary>
        /// Replaces the current page with the one in a project file. It first offers to save
        /// changes and returns false if the user cancels. A null or empty path gives the default
        /// page, and a missing file returns false, with a message if bErrorMessage is set. An
        /// exception while reading or building is shown, and the method then returns true.
        /// </summary>
        public bool LoadTemplate(string path, bool bErrorMessage)
        {
            try
            {
                if (SaveChanges() == false)
                    return false;

                // The Blank Template (no path) gives the default page.
                if (String.IsNullOrEmpty(path))
                {
                    AddDefaultTemplate();
                    return true;
                }

                if (this.TopLevelControl != null)
                    this.TopLevelControl.Cursor = Cursors.WaitCursor;

                if (File.Exists(path) == false)
                {
                    LoadTemplateError(bErrorMessage, path);
                    return false;
                }

                DisposeSelections(true, null);
                DisposePage();

                this.Refresh();

                ArrayList oList = new ArrayList();
                // Reading mirrors SaveTemplate: the first object is the thumbnail and is
                // discarded, the second is the page template, and the rest are read until the
                // stream ends. TemplateBinder stops the read at any type outside this program and
                // its listed framework and Telerik types.
                Stream stream = File.OpenRead(path);
                BinaryFormatter bf;
                try
                {
                    bf = new BinaryFormatter { Binder = new TemplateBinder() };
                    bf.Deserialize(stream);
                    oList.Add(bf.Deserialize(stream));

                    while (stream.Position < stream.Length)
                        oList.Add(bf.Deserialize(stream));
                }
                finally
                {
                    if (stream != null)
                        stream.Dispose();
                }
                bool bRelativePath = false;
                // The page template comes first in the file, so ePage exists before any object is
                // added to its Children. Null entries are skipped, and one object saved with
                // relative paths makes the whole template count as relative.
                for (int i = 0; i < oList.Count; i++)
                {
                    object o = oList[i];
                    if (o == null)
                        continue;

                    ViewTemplate eTemplate = (ViewTemplate)o;
                    if (eTemplate is ViewTemplatePage)
                    {
                        ePage = (ViewPage)eTemplate.GetObject(this);
                    }
                    else
                    {
                        if (eTemplate.bRelativePath)
                            bRelativePath = true;

                        ViewPageObject eObject = (ViewPageObject)eTemplate.GetObject(this);
                        if (eObject != null)
                        {
                            // The background object is kept in eBackground as well as among the
                            // page's children.
                            if (eObject is ViewPageBackground)
                                eBackground = (ViewPageBackground)eObject;

                            ePage.Children.Add(eObject);
                        }
                    }
                }

                ConnectObjectsWithShadows();
                SetMissingFonts();
                // The page stays collapsed while it is added, laid out and stretched, and is shown
                // only after the zoom is fitted.
                ePage.Visibility = ElementVisibility.Collapsed;
                eLayout.Children.Add(ePage);

                ePage.UpdateLayout();
                // sizeOriginal is taken after the first layout and before StretchPage resizes the
                // page to the page-size setting.
                ePage.sizeOriginal = ePage.Size;

                StretchPage(Properties.Settings.Default.pageSize);

                MaximizeZoom(false);
                ePage.Visibility = ElementVisibility.Visible;
                ePage.UpdateLayout();

                // A relative-path template is not remembered as the current file, so the next Save
                // asks for a path; otherwise the path and its folder are kept for later saves and
                // for the open dialog.
                if (bRelativePath)
                    pathCurrentTemplate = "";
                else
                {
                    pathCurrentTemplate = path;
                    Properties.Settings.Default.directoryOpenTemplate = path.Substring(0, path.LastIndexOf(Path.DirectorySeparatorChar));
                }

                StartImageThread(false, true);
                if (this.TopLevelControl != null)
                    this.TopLevelControl.Cursor = Cursors.Default;

                return true;
            }
            catch (Exception exc)
            {
                Messages.ShowErrorForm(exc);
                return true;
            }
        }
        /// <summary>
        /// Returns true when the caller may replace the document: nothing changed, the user chose
        /// No, or the user chose Yes and the save went through. Cancel, backing out of the Save As
        /// dialog, or a failed save returns false. Both No and a successful save truncate the undo
        /// data.
        /// </summary>
        public bool SaveChanges()
        {
            try
            {
                if (undo.bDocumentChanged)
                {
                    string message = "Save changes to " + currentTitle + "?";
                    string title = "Save Changes";

                    DialogResult result = MessageBox.Show(message, title,
                        MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Question);

                    if (result == DialogResult.Cancel)
                        return false;

                    if (result == DialogResult.Yes)
                    {
                        Save(true, false);
                        // Save does not report success, so a changed flag that is still set means
                        // the save did not happen.
                        if (undo.bDocumentChanged)
                            return false;
                    }

                    undo.TruncateUndoData(true);
                }
                return true;
            }
            catch (Exception exc)
            {
                Messages.ShowErrorForm(exc);
                return false;
            }
        }

        /// <summary>
        /// The cursor is always reset; the message box shows only when the caller asked for
        /// messages, which Open does and LoadDefaultTemplate does not.
        /// </summary>
        private void LoadTemplateError(bool bErrorMessage, string path)
        {
            try
            {
                if (this.TopLevelControl != null)
                    this.TopLevelControl.Cursor = Cursors.Default;

                if (bErrorMessage)
                    MessageBox.Show("Error loading template: \r\n" + path, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); 
            }
            catch (Exception exc)
            {
                Messages.ShowErrorForm(exc);
            }
        }
        /// <summary>
        /// Builds an empty page holding only a background and its shadow, with the shadow added
        /// first so it draws below. The current path is cleared, so the first Save asks for a file.
        /// </summary>
        public void AddDefaultTemplate()
        {
            try
            {
                if (this.TopLevelControl != null)
                    this.TopLevelControl.Cursor = Cursors.WaitCursor;

                DisposeSelections(true, null);
                DisposePage();

                ePage = new ViewPage(this);
                this.ePage.Visibility = ElementVisibility.Collapsed;

                eBackground = new ViewPageBackground(this, true);
                ePage.Children.Add(eBackground.eShadow);
                ePage.Children.Add(eBackground);
                eBackground.pathMain = "Default";

                eBackground.Visibility = ElementVisibility.Collapsed;
                eLayout.Children.Add(ePage);
                pathCurrentTemplate = "";

                StretchPage(Properties.Settings.Default.pageSize);
                MaximizeZoom(false);

                ePage.Visibility = ElementVisibility.Visible;
                ePage.bVisible = false;
                ePage.UpdateLayout();

                StartImageThread(false);
                SendSelectionChangedEvent();

                if (this.TopLevelControl != null)
                    this.TopLevelControl.Cursor = Cursors.Default;
            }
            catch (Exception exc)
            {
                Messages.ShowErrorForm(exc);
            }
        }

        /// <summary>
        /// Calls the three-argument overload with an empty size and an empty rectangle; returns
        /// null on failure, which SaveTemplate treats as a failed save.
        /// </summary>
        public Bitmap GetThumbnail(Size finalSize)
        {
            try
            {
                return GetThumbnail(finalSize, Size.Empty, Rectangle.Empty);
            }
            catch (Exception exc)
            {
                Messages.ShowErrorForm(exc);
                return null;
            }
        }
    }
}
