using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Telerik.WinControls;
using Telerik.WinControls.UI;

using OBLARIA.App_Code;

namespace OBLARIA.Components
{
    public partial class ViewControl : RadControl
    {
        public delegate void ZoomEventHandler(float zoom);
        public delegate void MenuStateHander(MenuState ms);
        public delegate void ZoomLimitHandler(int min, int max);
        public delegate void DelegateNewImageFromThread(ViewPageObject eObject, Bitmap bmCurrent, Bitmap bmBeforeEffect, Bitmap bmPhoto, Bitmap bmMask, Bitmap bmFrame, Rectangle rcInches, long id);

        /******************************************************
         *        Screen pixels <-> page units                *
         ******************************************************/

        public Point DeviceToInches(Point pt)
        {
            return Point.Round(DeviceToInches((PointF)pt));
        }
        public PointF DeviceToInches(PointF pt)
        {
            return new PointF(pt.X / ScaleTransform.Width, pt.Y / ScaleTransform.Height);
        }
        public Rectangle DeviceToInches(Rectangle rc)
        {
            return new Rectangle(DeviceToInches(rc.Location), (Size)DeviceToInches(new Point(rc.Size)));
        }

        public Point InchesToDevice(Point pt)
        {
            return Point.Round(ViewThreadImage.InchesToDevice((PointF)pt, ScaleTransform));
        }
        public Size InchesToDevice(Size size)
        {
            return InchesToDevice(size, ScaleTransform);
        }
        public Size InchesToDevice(Size size, SizeF scale)
        {
            return Size.Round(ViewThreadImage.InchesToDevice((SizeF)size, scale));
        }
        public RectangleF InchesToDevice(RectangleF rc)
        {
            return ViewThreadImage.InchesToDevice(rc, ScaleTransform);
        }

        /******************************************************
         *        Selections                                  *
         ******************************************************/

        /// <summary>
        /// Removes every selection except keep's; (true, null) clears all and notifies.
        /// </summary>
        public void DisposeSelections(bool bSendEvent, ViewPageObject keep)
        {
            try
            {
                for (int i = RootElement.Children.Count - 1; i >= 0; i--)
                {
                    ViewSelect eSelect = RootElement.Children[i] as ViewSelect;
                    if (eSelect != null && eSelect.eObject != keep)
                        DisposeSelection(ref eSelect);
                }
                if (bSendEvent)
                    SendSelectionChangedEvent();
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        public void DisposeSelection(ref ViewSelect eSelect)
        {
            try
            {
                // Hiding stops the marching-ants timer before the element leaves the tree.
                eSelect.ResetPaths();
                RootElement.Children.Remove(eSelect);
                eSelect.Dispose();
                eSelect = null;
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        public void DisposeSelection(ViewPageObject eObject)
        {
            ViewSelect eSelect = GetSelection(eObject);
            if (eSelect != null)
                DisposeSelection(ref eSelect);
        }

        /// <summary>
        /// Rebuilds the selection of eObject after its size, angle or position changed. False
        /// when eObject is not selected.
        /// </summary>
        public bool RedrawSelection(ViewPageObject eObject)
        {
            ViewSelect eSelect = GetSelection(eObject);
            if (eSelect == null)
                return false;
            eSelect.ResetPaths();
            eSelect.RedrawSelection();
            return true;
        }

        public void RedrawSelections()
        {
            foreach (RadElement child in RootElement.Children)
                if (child is ViewSelect)
                    ((ViewSelect)child).RedrawSelection();
        }

        private ViewSelect GetSelection(ViewPageObject eObject)
        {
            foreach (RadElement child in RootElement.Children)
                if (child is ViewSelect && ((ViewSelect)child).eObject == eObject)
                    return (ViewSelect)child;
            return null;
        }

        /// <summary>
        /// True when the press is on a selection (background selections aside, so a click there
        /// reaches NewSelection). A left press starts a drag: every selection gets its own copy
        /// of dragInfo, so all selected objects follow the grabbed handle; the pan and zoom boxes
        /// of a photo (above 10) act on that photo only.
        /// </summary>
        public bool MouseDownSelection(MouseEventArgs e)
        {
            try
            {
                ViewSelect eMain = null;
                int selectIndex = -1;
                foreach (RadElement child in RootElement.Children)
                {
                    ViewSelect eSelect = child as ViewSelect;
                    if (eSelect == null || eSelect.eObject is ViewPageBackground)
                        continue;
                    selectIndex = eSelect.IsMouseOverSelection(e.Location);
                    if (selectIndex != -1) { eMain = eSelect; break; }
                }
                if (eMain == null)
                    return false;
                if (e.Button != MouseButtons.Left)
                    return true;
                dragInfo = new DragStartInfo { ptStart = e.Location, selectIndex = selectIndex, eMainSelection = eMain };
                foreach (RadElement child in RootElement.Children)
                {
                    ViewSelect eSelect = child as ViewSelect;
                    if (eSelect == null || eSelect.eObject is ViewPageBackground || (eSelect != eMain && selectIndex > 10))
                        continue;
                    DragStartInfo ds = dragInfo.Clone();
                    ds.ptCenter = eSelect.GetCenterPoint();
                    ds.angleOriginal = eSelect.eObject.AngleTransform;
                    eSelect.OnMouseDownControl(ds);
                }
                return true;
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); return false; }
        }

        /// <summary>
        /// Drags the selections, or only sets the cursor when no drag is on. Moving a photo with a
        /// picture highlights an empty photo under it as a drop target.
        /// </summary>
        public void MouseMoveSelection(MouseEventArgs e)
        {
            try
            {
                bool bCursor = false;
                foreach (RadElement child in RootElement.Children)
                {
                    ViewSelect eSelect = child as ViewSelect;
                    if (eSelect != null && !(eSelect.eObject is ViewPageBackground) && eSelect.OnMouseMoveControl(e))
                        bCursor = true;
                }
                if (!bCursor)
                    Cursor = Cursors.Default;
                if (dragInfo != null && dragInfo.selectIndex == 0 && dragInfo.eMainSelection.eObject is ViewPagePhoto
                    && dragInfo.eMainSelection.eObject.StreamMain != null)
                    OnDragDropPhoto((ViewPagePhoto)dragInfo.eMainSelection.eObject);
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        /// <summary>
        /// Ends the drag and closes the undo step OnMouseDown opened. A photo released over a
        /// highlighted empty photo moves its picture there; resized objects are drawn again.
        /// </summary>
        public void MouseUpSelection(MouseEventArgs e)
        {
            try
            {
                if (dragInfo == null)
                    return;
                ViewSelect eMain = dragInfo.eMainSelection;
                bool bRedraw = false;
                foreach (RadElement child in RootElement.Children)
                    if (child is ViewSelect && ((ViewSelect)child).OnMouseUpControl())
                        bRedraw = true;
                dragInfo = null;
                if (eSelectDrop.eObject != null)
                    DropExistingPhoto(eMain.eObject, eSelectDrop.eObject);
                undo.Complete();
                if (bRedraw)
                    StartImageThread(true);
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        public Keys GetModifierKeys()
        {
            return Control.ModifierKeys;
        }

        /******************************************************
         *        Page objects                                *
         ******************************************************/

        /// <summary>
        /// One above the highest ZIndex on the page.
        /// </summary>
        public int NextZIndex()
        {
            int next = 0;
            foreach (RadElement child in ePage.Children)
                next = Math.Max(next, child.ZIndex + 1);
            return next;
        }

        /// <summary>
        /// Renumbers the page children 0..n-1 in their order, after removals and inserts.
        /// </summary>
        public void ResetZIndex()
        {
            for (int i = 0; i < ePage.Children.Count; i++)
                ePage.Children[i].ZIndex = i;
        }

        /// <summary>
        /// Frees an object taken off the page: its bitmaps, the decoded pictures of its streams
        /// and its effect caches, and with bDisposeShadow its shadow too. The streams themselves
        /// are kept, because undo templates may share them.
        /// </summary>
        public void DisposePageObject(ref ViewPageObject eObject, bool bDisposeShadow)
        {
            try
            {
                if (eObject == null)
                    return;
                eObject.DisposeStreamBitmaps();
                eObject.SetEffects(null, true);
                eObject.SetBitmapMain(null, true, true);
                if (eObject is ViewPageBackground)
                    ((ViewPageBackground)eObject).SetBitmapTile(null, true);
                if (bDisposeShadow && eObject.eShadow != null)
                {
                    ViewPageObject eShadow = eObject.eShadow;
                    DisposePageObject(ref eShadow, false);
                    eObject.eShadow = null;
                }
                eObject.Dispose();
                eObject = null;
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        /// <summary>
        /// Drops the whole document before a load or a new page: the undo history, every page
        /// object and the page.
        /// </summary>
        public void DisposePage()
        {
            try
            {
                if (ePage == null)
                    return;
                // An open text dialog records its text on hiding: it hides while the text is still on the page.
                if (formText != null)
                    formText.Visible = false;
                StopImageThread();
                undo.TruncateUndoData(true);
                for (int i = ePage.Children.Count - 1; i >= 0; i--)
                {
                    ViewPageObject eObject = (ViewPageObject)ePage.Children[i];
                    ePage.Children.RemoveAt(i);
                    DisposePageObject(ref eObject, false);
                }
                eLayout.Children.Remove(ePage);
                ePage.Dispose();
                ePage = null;
                eBackground = null;
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        /// <summary>
        /// Pairs each shadow with the object that follows it on the page (one ZIndex higher),
        /// after a load, a paste or an undo.
        /// </summary>
        public void ConnectObjectsWithShadows()
        {
            ViewPageShadow eShadow = null;
            foreach (ViewPageObject eObject in ePage.Children)
            {
                if (eObject is ViewPageShadow)
                    eShadow = (ViewPageShadow)eObject;
                else if (eShadow != null)
                {
                    eObject.eShadow = eShadow;
                    eShadow.eParent = eObject;
                    eShadow.shadowOpacity = eShadow.shadowOpacity;
                    eShadow = null;
                }
            }
        }

        public void SetMissingFonts()
        {
            if (ePage == null)
                return;
            foreach (RadElement child in ePage.Children)
                if (child is ViewPageText)
                    ((ViewPageText)child).SetMissingFont();
        }

        public void ShowErrorForm(Exception ex, string extraMessage)
        {
            Messages.ShowErrorForm(ex, extraMessage);
        }

        public void SetFormTextFontSize(string fontSize)
        {
            if (formText != null)
                formText.SetFontSizeString(fontSize);
        }
    }
}
