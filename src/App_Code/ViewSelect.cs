/*
 * Shows and drives the interactive selection around one page object: a marching-ants outline,
 * eight sizing handles, a rotate knob and, for photos with a main image, boxes to pan and zoom the
 * picture inside its frame. RedrawSelection builds these shapes as GraphicsPaths in aPath, rotates
 * them with the object and sizes this element to hold them. The path index under the mouse is the
 * select index the handlers act on. OnMouseDownControl records the press state, OnMouseMoveControl
 * applies it through DragElement and sets the cursor, and OnMouseUpControl ends the drag. While
 * the element is visible, a timer animates the outline.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Telerik.WinControls.Primitives;

namespace OBLARIA.App_Code
{
    /// <summary>
    /// Owns its GraphicsPaths, timer and pens, but shares the cursors, the dash patterns and the
    /// view with every other instance through static fields.
    /// </summary>
    public class ViewSelect : BasePrimitive
    {
        /// <summary>
        /// Object being selected; when null, RedrawSelection does nothing. Paths built for a
        /// previous object must be cleared with ResetPaths before RedrawSelection, or the old
        /// shapes are kept.
        /// </summary>
        public ViewPageObject eObject;

        /// <summary>
        /// Hit-test and drawing shapes in this element's coordinates, and the add order defines the
        /// select index. Index 0 is the outline and 1 to 8 are the sizing handles, clockwise from
        /// top-left. Index 9 is the rotate ellipse and 10 its connector line. When bCenterMove
        /// holds, 11 is the center box, 12 and 13 are the boxes to its right and left, and 14 to 16
        /// are the plus and minus marks.
        /// </summary>
        readonly ArrayList aPath = new ArrayList();
        /// <summary>
        /// Template for every handle: a 10 by 10 square at the origin, copied and offset per
        /// handle; its width also sets the minimum object size in GetDragBounds.
        /// </summary>
        Rectangle rcSizingRectangle = Rectangle.FromLTRB(0, 0, 10, 10);
        /// <summary>
        /// Ticks every 80 ms to advance the ants; it is started and stopped from OnPropertyChanging
        /// as Visibility changes.
        /// </summary>
        readonly Timer timer = new Timer();

        /// <summary>
        /// Current drag, or null between mouse up and the next press; every drag step returns early
        /// when it is null.
        /// </summary>
        DragStartInfo dragInfo;
        /// <summary>
        /// Union of all path bounds from the last full rebuild. Its X and Y are the offset of this
        /// element from the object's control location, and they are reused when only the position
        /// changes.
        /// </summary>
        private Rectangle rcPadding;
        /// <summary>
        /// Filled once for all instances. Entry 0 is the move cursor; 1 to 8 follow 45-degree
        /// directions, where 2 and 6 are vertical and 4 and 8 horizontal.
        /// </summary>
        static readonly Cursor[] aSizeCursor = new Cursor[9];
        /// <summary>
        /// Only entries 1 to 8 are filled; entry 0 stays null, which GetCursorIndex never returns.
        /// </summary>
        static readonly Cursor[] aRotateCursor = new Cursor[9];
        /// <summary>
        /// Eight dash patterns shared by all instances; moving up one index starts the same 4-long
        /// dash one unit later.
        /// </summary>
        static ArrayList aPattern;
        /// <summary>
        /// Black pen's pattern index; the white pen uses the entry four ahead, wrapping, so its
        /// dashes fall in the black gaps.
        /// </summary>
        int patternIndexBlack;
        int patternIndexWhite;
        /// <summary>
        /// These pens are kept and only their DashPattern is swapped on each draw.
        /// </summary>
        readonly Pen penBlackDash = new Pen(Color.Black);
        readonly Pen penWhiteDash = new Pen(Color.White);
        /// <summary>
        /// Static, so each new ViewSelect overwrites it and all instances use the most recently
        /// passed view.
        /// </summary>
        static Components.ViewControl cView;

        /// <summary>
        /// True only for a photo whose main image path is non-empty; it gates building and
        /// hit-testing of the center and zoom boxes.
        /// </summary>
        bool bCenterMove
        {
            get
            {
                try
                {
                    return eObject != null && eObject is ViewPagePhoto && !string.IsNullOrEmpty(eObject.pathMain);
                }
                catch (Exception e)
                {
                    Messages.ShowErrorForm(e);
                    return false;
                }
            }
        }

        /// <summary>
        /// Starts hidden; RedrawSelection makes the element visible once it has built paths, and
        /// that in turn starts the timer. Patterns and cursors are loaded first because painting
        /// and cursor changes index into them.
        /// </summary>
        public ViewSelect(Components.ViewControl _cView, ViewPageObject _eObject)
        {
            try
            {
                cView = _cView;
                AutoSize = false;
                UseNewLayoutSystem = true;
                Visibility = Telerik.WinControls.ElementVisibility.Hidden;

                ZIndex = 10;

                LoadMarchingAnts();
                timer.Interval = 80;
                timer.Tick += TimerTick;

                LoadCursors();
                eObject = _eObject;
                RedrawSelection();
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
            }
        }

        private void LoadCursors()
        {
            try
            {
                // The cursor tables are static, so this fill runs only for the first instance.
                if (aSizeCursor[0] == null)
                {
                    aSizeCursor[0] = Cursors.SizeAll;
                    aSizeCursor[1] = Cursors.SizeNWSE;
                    aSizeCursor[2] = Cursors.SizeNS;
                    aSizeCursor[3] = Cursors.SizeNESW;
                    aSizeCursor[4] = Cursors.SizeWE;
                    aSizeCursor[5] = Cursors.SizeNWSE;
                    aSizeCursor[6] = Cursors.SizeNS;
                    aSizeCursor[7] = Cursors.SizeNESW;
                    aSizeCursor[8] = Cursors.SizeWE;
                }

                // Index 1 is tested because index 0 of the rotate table is never filled.
                if (aRotateCursor[1] == null)
                {
                    IntPtr hCursor;
                    // One icon handle per rotate image; aIcon[k] becomes aRotateCursor[k + 1].
                    IntPtr[] aIcon =
                    {
                        OBLARIA.Properties.Resources.rotate0.GetHicon(), OBLARIA.Properties.Resources.rotate1.GetHicon(),
                        OBLARIA.Properties.Resources.rotate2.GetHicon(), OBLARIA.Properties.Resources.rotate3.GetHicon(),
                        OBLARIA.Properties.Resources.rotate4.GetHicon(), OBLARIA.Properties.Resources.rotate5.GetHicon(),
                        OBLARIA.Properties.Resources.rotate6.GetHicon(), OBLARIA.Properties.Resources.rotate7.GetHicon()
                    };

                    for (int i = 1; i < aRotateCursor.Length; i++)
                    {
                        IntPtr hIcon = aIcon[i - 1];
                        DllSupport.IconInfo info = new DllSupport.IconInfo();
                        // GetIconInfo returns copies of the icon's color and mask bitmaps that the
                        // caller must delete. Clearing fIcon and setting the hotspot to pixel (11,
                        // 11) makes CreateIconIndirect produce a cursor.
                        DllSupport.GetIconInfo(hIcon, ref info);
                        info.xHotspot = 11;
                        info.yHotspot = 11;
                        info.fIcon = false;

                        // CreateIconIndirect works from copies of the bitmaps, so the bitmaps and
                        // the GetHicon handle are released right after.
                        hCursor = DllSupport.CreateIconIndirect(ref info);
                        aRotateCursor[i] = new Cursor(hCursor);

                        if (info.hbmColor != IntPtr.Zero)
                        {
                            DllSupport.DeleteObject(info.hbmColor);
                        }
                        if (info.hbmMask != IntPtr.Zero)
                        {
                            DllSupport.DeleteObject(info.hbmMask);
                        }
                        if (hIcon != IntPtr.Zero)
                        {
                            DllSupport.DestroyIcon(hIcon);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
            }
        }

        private void LoadMarchingAnts()
        {
            try
            {
                // Built once and shared by all instances.
                if (aPattern != null)
                {
                    return;
                }

                aPattern = new ArrayList();

                // Each array alternates dash and gap lengths in pen widths and sums to 8; 1E-31f
                // gives a segment of negligible length. {1, 4, 3, ~0} is a 4-long dash split
                // across the period end, starting at 5. Index 3 ({4, 4}) starts its dash at 0,
                // index 4 at 1 and index 7 at 4.
                aPattern.Add(new[]{ 1.0f, 4.0f, 3.0f, 1E-31f });
                aPattern.Add(new[] { 2.0f, 4.0f, 2.0f, 1E-31f });
                aPattern.Add(new[] { 3.0f, 4.0f, 1.0f, 1E-31f });
                aPattern.Add(new[] { 4.0f, 4.0f });
                aPattern.Add(new[] { 1E-31f, 1.0f, 4.0f, 3.0f });
                aPattern.Add(new[] { 1E-31f, 2.0f, 4.0f, 2.0f });
                aPattern.Add(new[] { 1E-31f, 3.0f, 4.0f, 1.0f });
                aPattern.Add(new[] { 1E-31f, 4.0f, 4.0f, 1E-31f });
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
            }
        }

        /// <summary>
        /// Returns the point to hold fixed for a select index. For rotation (9) it is the center of
        /// Bounds taken with the BoundingRectangle size. Handles 1 to 8 use the first four points
        /// of the object's GraphicsPath: 1 uses point 2, 3 point 3, 5 point 0 and 7 point 1, and
        /// the edge handles use the midpoint of two of them. Every other index, including 0, yields
        /// (0, 0).
        /// </summary>
        public static Point GetAnchorPoint(int selectIndex, ViewPageObject eObject)
        {
            try
            {
                if (selectIndex == 9)
                {
                    Rectangle rcBounds = eObject.Bounds;
                    rcBounds.Size = eObject.BoundingRectangle.Size;
                    return new Point((rcBounds.Left + rcBounds.Right) / 2, (rcBounds.Top + rcBounds.Bottom) / 2);
                }

                GraphicsPath gPath = eObject.GetGraphicsPath();
                PointF[] aPoints = gPath.PathPoints;
                PointF ptFPoint = new PointF(0, 0);

                if (selectIndex == 1)
                {
                    ptFPoint = aPoints[2];
                }
                if (selectIndex == 2)
                {
                    ptFPoint = new PointF((aPoints[2].X + aPoints[3].X) / 2, (aPoints[2].Y + aPoints[3].Y) / 2);
                }
                if (selectIndex == 3)
                {
                    ptFPoint = aPoints[3];
                }
                if (selectIndex == 4)
                {
                    ptFPoint = new PointF((aPoints[0].X + aPoints[3].X) / 2, (aPoints[0].Y + aPoints[3].Y) / 2);
                }
                if (selectIndex == 5)
                {
                    ptFPoint = aPoints[0];
                }
                if (selectIndex == 6)
                {
                    ptFPoint = new PointF((aPoints[0].X + aPoints[1].X) / 2, (aPoints[0].Y + aPoints[1].Y) / 2);
                }
                if (selectIndex == 7)
                {
                    ptFPoint = aPoints[1];
                }
                if (selectIndex == 8)
                {
                    ptFPoint = new PointF((aPoints[1].X + aPoints[2].X) / 2, (aPoints[1].Y + aPoints[2].Y) / 2);
                }

                return Point.Round(ptFPoint);
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
                return Point.Empty;
            }
        }

        /// <summary>
        /// Converts the object's center, computed as for the rotate anchor, to device units. When
        /// the object is attached, it adds the parent's control location, giving control
        /// coordinates.
        /// </summary>
        public Point GetCenterPoint()
        {
            try
            {
                Rectangle rc = eObject.Bounds;
                rc.Size = eObject.BoundingRectangle.Size;
                Point ptInch = cView.InchesToDevice(new Point((rc.Left + rc.Right) / 2, (rc.Top + rc.Bottom) / 2));

                // If the element doesn't belong to an elementTree, its Parent is null
                if (eObject.Parent == null)
                {
                    return ptInch;
                }

                ptInch.Offset(eObject.Parent.ControlBoundingRectangle.Location);
                return ptInch;
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
                return Point.Empty;
            }
        }

        /// <summary>
        /// The caller supplies selectIndex, ptStart and ptCenter. This snapshots the object's
        /// bounds, anchor and angle, so each move event is computed from the press state rather
        /// than accumulated.
        /// </summary>
        public void OnMouseDownControl(DragStartInfo _dragInfo)
        {
            try
            {
                dragInfo = _dragInfo;
                dragInfo.rcStart = eObject.Bounds;
                dragInfo.ptAnchor = GetAnchorPoint(dragInfo.selectIndex, eObject);
                dragInfo.startAngle = eObject.AngleTransform;

                // Mouse angle around the center at press; RotateObject subtracts it so rotation
                // follows the change in mouse angle, not its absolute value.
                dragInfo.angleOffset = ViewSupport.GetAngle(dragInfo.ptStart, dragInfo.ptCenter);

                // Set the center photo point to the "fixed center" of the photo
                if (eObject is ViewPagePhoto)
                {
                    ViewPagePhoto ePhoto = (ViewPagePhoto)eObject;
                    // Starting pan position for MovePhotoInFrame, in the normalized 0 to 1 frame
                    // coordinates it clamps to.
                    dragInfo.ptCenterPhotoFrame = ePhoto.ptCenterPhotoFrame;

                    // Increase of decrease the zoom factor of the photo so that it can eventually get larger than the photo frame.
                    float factor = 0;
                    // The zoom boxes act once per press, not while dragging: index 12 multiplies
                    // zoom by 0.95 and 13 by 1.05, clamped to 0.1 to 4. For example 3.9 × 1.05 =
                    // 4.095 becomes 4. The cache flag and Invalidate run only when zoom did not
                    // drop below 0.1.
                    if (_dragInfo.selectIndex == 12)
                    {
                        factor = .95f;
                    }
                    if (_dragInfo.selectIndex == 13)
                    {
                        factor = 1.05f;
                    }
                    if (factor != 0)
                    {
                        ePhoto.zoom *= factor;
                        if (ePhoto.zoom > 4f)
                        {
                            ePhoto.zoom = 4f;
                        }
                        if (ePhoto.zoom < .1)
                        {
                            ePhoto.zoom = .1f;
                        }
                        else
                        {
                            // Make sure we redraw the image in this new state
                            ePhoto.bDrawCachedImages = true;
                            ePhoto.Invalidate();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
            }
        }


        public bool OnMouseUpControl()
        {
            try
            {
                if (dragInfo == null)
                {
                    return false;
                }

                if (dragInfo.selectIndex > 0 && dragInfo.selectIndex != 10)
                {
                    if (eObject is ViewPageText)
                    {
                        ViewPageText eText = (ViewPageText)eObject;
                        // After such a drag, text objects drop their zoom and the explicit font
                        // sizes in their HTML. Every object is then flagged to redraw its main
                        // image.
                        eText.zoom = 0;

                        ParseHtml.RemoveFontSize(ref eText.html);
                    }
                    eObject.bRedrawMainImage = true;

                    dragInfo = null;
                    return true;
                }

                dragInfo = null;
                return false;
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
                return false;
            }
        }


        /// <summary>
        /// Applies the drag before picking the cursor, so the cursor matches the updated geometry;
        /// the result is SetCursor's.
        /// </summary>
        public bool OnMouseMoveControl(MouseEventArgs e)
        {
            try
            {
                // Handle drag
                DragElement(e.Location);
                return SetCursor(e.Location);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return false;
            }
        }


        /// <summary>
        /// During a drag only the selection named as eMainSelection sets the cursor, using the
        /// drag's index so the cursor stays tied to the grabbed handle even after the mouse leaves
        /// it. Otherwise it hit-tests. Indexes -1 and 10 return false and leave the cursor
        /// unchanged.
        /// </summary>
        private bool SetCursor(Point ptMouse)
        {
            try
            {
                // Set cursor
                int selectIndex;
                if (dragInfo != null)
                {
                    if (dragInfo.eMainSelection != this)
                    {
                        return false;
                    }

                    selectIndex = dragInfo.selectIndex;
                }
                else
                {
                    selectIndex = IsMouseOverSelection(ptMouse);
                }

                // Move
                if (selectIndex == 0)
                {
                    ElementTree.Control.Cursor = aSizeCursor[selectIndex];
                }
                // Rotate
                else if (selectIndex == 9)
                {
                    Rectangle rcBounds = eObject.ControlBoundingRectangle;
                    Point ptCenter = new Point((rcBounds.Left + rcBounds.Right) / 2, (rcBounds.Top + rcBounds.Bottom) / 2);
                    // The rotate cursor follows the mouse's angle around the object's center in
                    // control coordinates.
                    ElementTree.Control.Cursor = aRotateCursor[GetCursorIndex(ViewSupport.GetAngle(ptMouse, ptCenter))];
                }
                // Sizing
                else if (selectIndex > 0 && selectIndex < 9)
                {
                    // Adds the object's rotation to the handle direction, so a rotated object
                    // shows diagonal arrows on its edge handles.
                    ElementTree.Control.Cursor = aSizeCursor[GetCursorIndex(GetSelectionAngle(selectIndex))];
                }
                 // MOVE IMAGE IN PHOTO FRAME
                else if (selectIndex == 11)
                {
                    ElementTree.Control.Cursor = Cursors.Hand;
                }
                // ZOOM IN/OUT OF PHOTO
                else if (selectIndex == 12 || selectIndex == 13)
                {
                    ElementTree.Control.Cursor = Cursors.Default;
                }
                else
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
                return false;
            }
        }

        /// <summary>
        /// Maps a handle to a direction in degrees: 0 for the top-middle handle 2, rising by 45
        /// clockwise to 315 for handle 1. It then adds the object's rotation and wraps once.
        /// Example: handle 4 (90) on an object at 330 gives 420, which wraps to 60;
        /// GetCursorIndex(60) is 3, SizeNESW. Other indexes add 0.
        /// </summary>
        private float GetSelectionAngle(int selectIndex)
        {
            try
            {
                float offsetAngle = 0;
                if (selectIndex == 1)
                {
                    offsetAngle = 315;
                }
                else if (selectIndex == 2)
                {
                    offsetAngle = 0;
                }
                else if (selectIndex == 3)
                {
                    offsetAngle = 45;
                }
                else if (selectIndex == 4)
                {
                    offsetAngle = 90;
                }
                else if (selectIndex == 5)
                {
                    offsetAngle = 135;
                }
                else if (selectIndex == 6)
                {
                    offsetAngle = 180;
                }
                else if (selectIndex == 7)
                {
                    offsetAngle = 225;
                }
                else if (selectIndex == 8)
                {
                    offsetAngle = 270;
                }

                float angle = eObject.AngleTransform + offsetAngle;
                if (angle >= 360)
                {
                    angle -= 360;
                }

                return angle;
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
                return 0;
            }
        }

        /// <summary>
        /// Splits the circle into eight 45-degree sectors centered on multiples of 45. Below 22.5,
        /// negative, or 337.5 and up gives 2; 22.5 to 67.5 gives 3; and so on until 292.5 to 337.5
        /// gives 1. The result is 1 to 8, valid for both cursor tables.
        /// </summary>
        private int GetCursorIndex(float angle)
        {
            try
            {
                int index = 2;
                if (angle < 22.5)
                {
                    index = 2;
                }
                else if (angle < 67.5)
                {
                    index = 3;
                }
                else if (angle < 112.5)
                {
                    index = 4;
                }
                else if (angle < 157.5)
                {
                    index = 5;
                }
                else if (angle < 202.5)
                {
                    index = 6;
                }
                else if (angle < 247.5)
                {
                    index = 7;
                }
                else if (angle < 292.5)
                {
                    index = 8;
                }
                else if (angle < 337.5)
                {
                    index = 1;
                }

                return index;
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
                return 2;
            }
        }

        /// <summary>
        /// Dispatches on the press index: 9 rotates, 11 pans the photo, and every other index,
        /// including 10, 12 and 13, goes to MoveSizeObject, where their size stays that of rcStart
        /// apart from the size limits. The final RedrawSelection rebuilds paths if the step cleared
        /// them; otherwise it only repositions the overlay.
        /// </summary>
        public void DragElement(Point ptMouse)
        {
            try
            {
                if (dragInfo == null)
                {
                    return;
                }
                if (dragInfo.selectIndex == 9)
                {
                    RotateObject(ptMouse);
                }
                else if (dragInfo.selectIndex == 11) // MOVE IMAGE IN PHOTO FRAME
                {
                    MovePhotoInFrame(ptMouse);
                }
                else
                {
                    MoveSizeObject(ptMouse);
                }

                RedrawSelection();
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
            }
        }

        // MOVE IMAGE INSIDE OF FRAME
        void MovePhotoInFrame(Point ptMouse)
        {
            try
            {
                ViewPagePhoto ePhoto = (ViewPagePhoto)eObject;
                if (dragInfo == null || ePhoto.BitmapPhoto == null)
                {
                    return;
                }

                // Only reached with select index 11, so the offset is always rotated into the
                // object's frame by AdjustForDragAngle.
                PointF ptOffset = new PointF(ptMouse.X - dragInfo.ptStart.X, ptMouse.Y - dragInfo.ptStart.Y);
                if (dragInfo.selectIndex != 0)
                {
                    ptOffset = ViewSupport.AdjustForDragAngle(ptOffset, dragInfo.angleOriginal);
                }

                // The cache rectangle, built from the photo's pixel size and the padded frame in
                // device units, scales the pixel offset into the normalized center.
                RectangleF rcPhoto = new Rectangle(0, 0, ePhoto.BitmapPhoto.Width, ePhoto.BitmapPhoto.Height);
                RectangleF rcFrame = cView.InchesToDevice(ViewPagePhoto.GetPaddedRectangle(eObject, eObject.Bounds));
                RectangleF rcCache = ViewPagePhoto.GetPhotoCacheSize(ePhoto, rcPhoto, rcFrame);

                // The center moves opposite to the mouse. With a cache 400 wide, dragging 40
                // pixels right lowers X by 0.1, for example from 0.5 to 0.4. Each axis is then
                // clamped to 0 to 1.
                PointF ptCenterPhotoFrame =
                    new PointF(-ptOffset.X / rcCache.Width + dragInfo.ptCenterPhotoFrame.X,
                        -ptOffset.Y / rcCache.Height + dragInfo.ptCenterPhotoFrame.Y);

                if (ptCenterPhotoFrame.X < 0)
                {
                    ptCenterPhotoFrame.X = 0;
                }
                else if (ptCenterPhotoFrame.X > 1)
                {
                    ptCenterPhotoFrame.X = 1;
                }
                if (ptCenterPhotoFrame.Y < 0)
                {
                    ptCenterPhotoFrame.Y = 0;
                }
                else if (ptCenterPhotoFrame.Y > 1)
                {
                    ptCenterPhotoFrame.Y = 1;
                }

                ePhoto.ptCenterPhotoFrame = ptCenterPhotoFrame;

                // Make sure that the edit piece is redrawn with the new cached image
                ePhoto.bDrawCachedImages = true;
                ePhoto.Invalidate();
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
            }
        }

        /// <summary>
        /// New angle = start angle + current mouse angle around the center − press angle, brought
        /// back into range. Example: start 30, press angle 90, now 45 gives −15, stored as 345.
        /// Angles within 2 degrees of 0, and exactly 360, snap to 0. The shadow gets the same
        /// angle, and MoveToAnchorPoint with index 9 keeps the center fixed.
        /// </summary>
        void RotateObject(Point ptMouse)
        {
            try
            {
                float angle = dragInfo.startAngle + ViewSupport.GetAngle(ptMouse, dragInfo.ptCenter) - dragInfo.angleOffset;
                if (angle > 360)
                {
                    angle -= 360;
                }
                if (angle < 0)
                {
                    angle = 360 + angle;
                }

                // Snap rotation to zero degrees
                if (angle > 358 || angle < 2)
                {
                    angle = 0;
                }

                eObject.AngleTransform = angle;
                eObject.eShadow.AngleTransform = angle;


                MoveToAnchorPoint();
                RedrawSelection();
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
            }
        }

        /// <summary>
        /// Converts the mouse offset since press to page units, rotated into the object's frame
        /// except for a plain move. It then rebuilds the bounds from rcStart through GetDragBounds,
        /// and for handles shifts the object so the anchor stays put. Each event starts again from
        /// the press state.
        /// </summary>
        void MoveSizeObject(Point ptMouse)
        {
            try
            {
                if (dragInfo == null)
                {
                    return;
                }
                PointF ptOffset = new PointF(ptMouse.X - dragInfo.ptStart.X, ptMouse.Y - dragInfo.ptStart.Y);
                if (dragInfo.selectIndex != 0)
                {
                    ptOffset = ViewSupport.AdjustForDragAngle(ptOffset, dragInfo.angleOriginal);
                }
                ptOffset = cView.DeviceToInches(ptOffset);

                // Set bounds
                eObject.Bounds = Rectangle.Round(GetDragBounds(ptOffset));
                // Shadow bounds follow the new bounds; MoveToAnchorPoint repeats this after it
                // moves the object.
                eObject.eShadow.SetShadowBounds(true, dragInfo.rcStart);

                // Keep the anchor point in place while sizing
                if (dragInfo.selectIndex != 0)
                {
                    // The one-unit nudge changes Location before MoveToAnchorPoint, which sets the
                    // final Location from the anchor difference relative to the current one.
                    eObject.Location = new Point(eObject.Location.X + 1, eObject.Location.Y);
                    MoveToAnchorPoint();
                }

                // Set the original page size to the current size in case it changed due to resizing
                cView.ePage.sizeOriginal = cView.ePage.Size;
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
            }
        }


        /// <summary>
        /// Clears the paths, hiding the overlay so the next RedrawSelection rebuilds them. It then
        /// lays out the object so its GraphicsPath reflects the new bounds or angle, and moves it
        /// by the press anchor minus the current anchor. Example: anchor was (200, 100) and is now
        /// (190, 95), so Location shifts by (10, 5).
        /// </summary>
        void MoveToAnchorPoint()
        {
            try
            {
                if (dragInfo == null)
                {
                    return;
                }

                ResetPaths();
                eObject.UpdateLayout();
                Point ptCurrentAnchor = GetAnchorPoint(dragInfo.selectIndex, eObject);

                // Set location so that the start anchor point stays where it was
                eObject.Location = new Point(eObject.Location.X + (dragInfo.ptAnchor.X - ptCurrentAnchor.X),
                    eObject.Location.Y + (dragInfo.ptAnchor.Y - ptCurrentAnchor.Y));
                eObject.eShadow.SetShadowBounds(true, dragInfo.rcStart);
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
            }
        }

        /// Returns the drag bounds of an object based on its select index and an offset vector
        RectangleF GetDragBounds(PointF ptOffset)
        {
            try
            {
                RectangleF rc = (RectangleF)dragInfo.rcStart;
                if (dragInfo.selectIndex == 0)
                {
                    rc.Offset(ptOffset);
                }
                else if (dragInfo.selectIndex == 1)
                {
                    rc.Width -= ptOffset.X;
                    rc.Height -= ptOffset.Y;
                }
                else if (dragInfo.selectIndex == 2)
                {
                    rc.Height -= ptOffset.Y;
                }
                else if (dragInfo.selectIndex == 3)
                {
                    rc.Width += ptOffset.X;
                    rc.Height -= ptOffset.Y;
                }
                else if (dragInfo.selectIndex == 4)
                {
                    rc.Width += ptOffset.X;
                }
                else if (dragInfo.selectIndex == 5)
                {
                    rc.Width += ptOffset.X;
                    rc.Height += ptOffset.Y;
                }
                else if (dragInfo.selectIndex == 6)
                {
                    rc.Height += ptOffset.Y;
                }
                else if (dragInfo.selectIndex == 7)
                {
                    rc.Width -= ptOffset.X;
                    rc.Height += ptOffset.Y;
                }
                else if (dragInfo.selectIndex == 8)
                {
                    rc.Width -= ptOffset.X;
                }

                // Make sure the object isn't moved or sized outside of the page
                if (dragInfo.selectIndex != 0)
                {
                    SizeF scale = cView.ScaleTransform;
                    // Minimum is 1.5 handle widths divided by the view scale, using the handle
                    // width for both axes. At scale 0.5, a 10-pixel handle gives 30 by 30.
                    Size sizeMin = new Size((int)(rcSizingRectangle.Width * 1.5 / scale.Width),
                        (int)(rcSizingRectangle.Width * 1.5 / scale.Height));
                    if (rc.Width < sizeMin.Width)
                    {
                        rc.Width = sizeMin.Width;
                    }
                    if (rc.Height < sizeMin.Height)
                    {
                        rc.Height = sizeMin.Height;
                    }

                    // Maintain aspect while sizing
                    bool bAspect = cView.GetModifierKeys() == Keys.Control || cView.GetModifierKeys() == Keys.Shift;
                    if (eObject is ViewPageText)
                    {
                        bAspect = true;
                    }

                    // The page's maximum object size caps the result. With aspect kept, both sides
                    // go to ViewSupport.AdjustAspectRatio together; otherwise each side is clamped
                    // on its own. Plain moves skip every limit here.
                    Size maxSize = ViewPage.GetMaxObjectSize(cView.ePage);
                    if (bAspect)
                    {
                        AdjustAspectRatio(ref rc);
                        if (rc.Width > maxSize.Width || rc.Height > maxSize.Height)
                        {
                            rc.Size = ViewSupport.AdjustAspectRatio(rc.Size, maxSize);
                        }
                    }
                    else
                    {
                        if (rc.Width > maxSize.Width)
                        {
                            rc.Width = maxSize.Width;
                        }
                        if (rc.Height > maxSize.Height)
                        {
                            rc.Height = maxSize.Height;
                        }
                    }
                }

                return rc;
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
                return RectangleF.Empty;
            }
        }

        /// <summary>
        /// Forces rc to a reference width-to-height ratio. The reference is the text's device size
        /// or the main image size, with photos widened by their frame padding; failing that, the
        /// frame image; failing both, a square. Edge handles keep the dragged dimension, and
        /// corners change whichever side enlarges the rectangle. Results are truncated to whole
        /// units.
        /// </summary>
        void AdjustAspectRatio(ref RectangleF rc)
        {
            try
            {
                ViewPagePhoto ePhoto = null;
                ViewPageText eText = null;
                if (eObject is ViewPagePhoto)
                {
                    ePhoto = (ViewPagePhoto)eObject;
                }
                if (eObject is ViewPageText)
                {
                    eText = (ViewPageText)eObject;
                }

                double widthOriginal, heightOriginal;

                // Get the width and height of the image
                if (eObject.StreamMain != null && eObject.StreamMain.Size != Size.Empty)
                {
                    if (eText != null)
                    {
                        widthOriginal = eText.sizeDevice.Width;
                        heightOriginal = eText.sizeDevice.Height;
                    }
                    else
                    {
                        widthOriginal = eObject.StreamMain.Width;
                        heightOriginal = eObject.StreamMain.Height;
                    }

                    // Add the padding amounts so that the photo frame will be the correct aspect ratio
                    if (ePhoto != null && ePhoto.padFactor != null)
                    {
                        // Padding fraction p is added so the picture fills 1 − p of the frame: an
                        // 800-wide image with p = 0.2 becomes 800 + 0.2 × 800 / 0.8 = 1000.
                        widthOriginal += ePhoto.padFactor.Horizontal * eObject.StreamMain.Width /
                                         (1 - ePhoto.padFactor.Horizontal);
                        heightOriginal += ePhoto.padFactor.Vertical * eObject.StreamMain.Height /
                                          (1 - ePhoto.padFactor.Vertical);
                    }
                }
                else if (ePhoto != null && ePhoto.StreamFrame != null && ePhoto.StreamFrame.Size != Size.Empty)
                {
                    widthOriginal = ePhoto.StreamFrame.Width;
                    heightOriginal = ePhoto.StreamFrame.Height;
                }
                else
                {
                    // With no image, the reference is width by width, so the ratio is 1 and the
                    // rectangle becomes square.
                    widthOriginal = heightOriginal = rc.Width;
                }

                double ratioRCOriginal = rc.Width / (double)rc.Height;
                double ratioImageOriginal = widthOriginal / heightOriginal;


                // Make sure the width/height has the same ratio
                // Width/height stays the same, but maintain the original ratio
                if (dragInfo.selectIndex == 2 || dragInfo.selectIndex == 6)
                {
                    rc.Width = (int)(widthOriginal * rc.Height / heightOriginal);
                }
                else if (dragInfo.selectIndex == 4 || dragInfo.selectIndex == 8)
                {
                    rc.Height = (int)(heightOriginal * rc.Width / widthOriginal);
                }
                // Width stays the same, but maintain the original ratio
                else if (ratioImageOriginal < ratioRCOriginal)
                {
                    // Example: a 200×100 rectangle (ratio 2.0) against a 4:3 image (1.33) becomes
                    // 200×150.
                    rc.Height = (int)(rc.Width / widthOriginal * heightOriginal);
                }
                // Height stays the same, but maintain the original ratio
                else if (ratioImageOriginal >= ratioRCOriginal)
                {
                    rc.Width = (int)(rc.Height / heightOriginal * widthOriginal);
                }
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
            }
        }

        /// <summary>
        /// Returns the index of the last path in aPath containing the point, so handles and boxes
        /// win over the outline at index 0, or -1 if none does. The point is first moved into
        /// element coordinates, since the paths are stored relative to Location. Indexes 11 to 13
        /// are ignored unless bCenterMove holds.
        /// </summary>
        public int IsMouseOverSelection(Point pt)
        {
            try
            {
                pt.Offset(-Location.X, -Location.Y);

                for (int i = aPath.Count - 1; i >= 0; i--)
                {
                    GraphicsPath gPath = (GraphicsPath)aPath[i];
                    if (!bCenterMove && (i == 11 || i == 12 || i == 13))
                    {
                        continue;
                    }
                    if (gPath.IsVisible(pt))
                    {
                        return i;
                    }
                }

                return -1;
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
                return -1;
            }
        }

        private GraphicsPath CreateGraphicsPathLine(Point pt1, Point pt2)
        {
            try
            {
                GraphicsPath gPath = new GraphicsPath();
                gPath.AddLine(pt1, pt2);

                return gPath;
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
                return null;
            }
        }

        private GraphicsPath CreateGraphicsPathEllipse(Rectangle rc)
        {
            try
            {
                GraphicsPath gPath = new GraphicsPath();
                gPath.AddEllipse(rc);
                return gPath;
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
                return null;
            }
        }

        /// <summary>
        /// Builds the rectangle from five points, the first repeated, so its PointCount is above 2
        /// and DrawSizingRectangles fills it; line paths have two points and are only stroked.
        /// </summary>
        public static GraphicsPath CreateGraphicsPathRectangle(Rectangle rc)
        {
            try
            {
                GraphicsPath gPath = new GraphicsPath();
                gPath.AddLines(new[] {
					new Point(rc.Left, rc.Top), 
					new Point(rc.Right, rc.Top),
					new Point(rc.Right, rc.Bottom),
					new Point(rc.Left, rc.Bottom),
					new Point(rc.Left, rc.Top)});
                return gPath;
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
                return null;
            }
        }

        /// <summary>
        /// Rebuilds aPath in the object's unrotated device-pixel frame, with the outline's top-left
        /// at the origin; RedrawSelection rotates and offsets it afterwards. The add order defines
        /// the select indexes, so the handles, rotate knob and photo boxes must keep their order.
        /// </summary>
        void CreateGraphicsPaths()
        {
            try
            {
                // Old paths hold GDI+ resources, so they are disposed before the list is cleared.
                foreach (GraphicsPath path in aPath)
                {
                    path.Dispose();
                }
                aPath.Clear();

                // Bounding rectangle
                Rectangle rc = Rectangle.Empty;
                // With a rotation, the size comes from Bounds converted to device pixels instead
                // of the control rectangle, because the paths are rotated afterwards.
                if (eObject.AngleTransform == 0)
                {
                    rc.Size = eObject.ControlBoundingRectangle.Size;
                }
                else
                {
                    rc.Size = cView.InchesToDevice(eObject.Bounds.Size);
                }
                aPath.Add(CreateGraphicsPathRectangle(rc));
                // Inflating by one pixel places the handles just outside the outline. Example: a
                // 100×50 outline gives rc (−1, −1, 102, 52), so handle 1 sits at (−11, −11) and
                // the top-middle handle at x = (102 − 10) / 2 = 46.
                rc.Inflate(1, 1);

                // Sizing rectangles
                Rectangle rcRotate = Rectangle.Empty;
                for (int i = 0; i < 8; i++)
                {
                    // Calculate sizing rectangle
                    Rectangle rcSize = rcSizingRectangle;
                    if (i == 0)
                    {
                        rcSize.Offset(rc.Left - rcSize.Width, rc.Top - rcSize.Height);
                    }
                    else if (i == 1)
                    {
                        rcSize.Offset((rc.Width - rcSize.Width) / 2, rc.Top - rcSize.Height);
                        // The top-middle handle is remembered so the rotate ellipse can hang above
                        // it.
                        rcRotate = rcSize;
                    }
                    else if (i == 2)
                    {
                        rcSize.Offset(rc.Right, rc.Top - rcSize.Height);
                    }
                    else if (i == 3)
                    {
                        rcSize.Offset(rc.Right, (rc.Height - rcSize.Height) / 2);
                    }
                    else if (i == 4)
                    {
                        rcSize.Offset(rc.Right, rc.Bottom);
                    }
                    else if (i == 5)
                    {
                        rcSize.Offset((rc.Width - rcSize.Width) / 2, rc.Bottom);
                    }
                    else if (i == 6)
                    {
                        rcSize.Offset(rc.Left - rcSize.Width, rc.Bottom);
                    }
                    else if (i == 7)
                    {
                        rcSize.Offset(rc.Left - rcSize.Width, (rc.Height - rcSize.Height) / 2);
                    }
                    aPath.Add(CreateGraphicsPathRectangle(rcSize));
                }

                // Rotate ellipse
                Rectangle rcEllipse = rcRotate;
                // The ellipse is that handle square moved 18 pixels up. In the example it spans y
                // −29 to −19, and the connector runs from its bottom to the handle top at −11.
                rcEllipse.Offset(0, -18);
                aPath.Add(CreateGraphicsPathEllipse(rcEllipse));

                // Line from ellipse bottom to sizing rectangle
                Point pt1 = new Point((rcEllipse.Left + rcEllipse.Right) / 2, rcEllipse.Bottom);
                Point pt2 = new Point((rcRotate.Left + rcRotate.Right) / 2, rcRotate.Top);
                aPath.Add(CreateGraphicsPathLine(pt1, pt2));

                // ONLY FOR CENTERED CONTENT //////////////////////////////////////////////////////////
                // CENTER MOVE
                if (bCenterMove)
                {
                    // The center box sits on the middle of the padded frame in device units. The
                    // zoom boxes sit 2 pixels to its right (index 12) and left (index 13), and the
                    // plus and minus marks are lines inset 2 pixels.
                    Rectangle rcMove = rcSizingRectangle;
                    RectangleF rcFramePadded =
                        cView.InchesToDevice(ViewPagePhoto.GetPaddedRectangle(eObject,
                            new RectangleF(Point.Empty, eObject.Bounds.Size)));
                    Point ptCenter = new Point((int)((rcFramePadded.Left + rcFramePadded.Right) / 2),
                        (int)((rcFramePadded.Top + rcFramePadded.Bottom) / 2));
                    rcMove.Offset(ptCenter.X - rcMove.Width / 2, ptCenter.Y - rcMove.Height / 2);
                    aPath.Add(CreateGraphicsPathRectangle(rcMove));

                    // Zoom In
                    Rectangle rcZoomIn = rcMove;
                    rcZoomIn.Offset(rcZoomIn.Width + 2, 0);
                    aPath.Add(CreateGraphicsPathRectangle(rcZoomIn));

                    // Zoom Out
                    Rectangle rcZoomOut = rcMove;
                    rcZoomOut.Offset(-(rcZoomOut.Width + 2), 0);
                    aPath.Add(CreateGraphicsPathRectangle(rcZoomOut));

                    // Zoom In
                    pt1 = new Point(rcZoomIn.X + rcZoomIn.Width / 2, rcZoomIn.Top + 2);
                    pt2 = new Point(rcZoomIn.X + rcZoomIn.Width / 2, rcZoomIn.Bottom - 2);
                    aPath.Add(CreateGraphicsPathLine(pt1, pt2));
                    pt1 = new Point(rcZoomIn.X + 2, rcZoomIn.Y + rcZoomIn.Height / 2);
                    pt2 = new Point(rcZoomIn.Right - 2, rcZoomIn.Y + rcZoomIn.Height / 2);
                    aPath.Add(CreateGraphicsPathLine(pt1, pt2));

                    // Zoom Out
                    pt1 = new Point(rcZoomOut.X + 2, rcZoomOut.Y + rcZoomOut.Height / 2);
                    pt2 = new Point(rcZoomOut.Right - 2, rcZoomOut.Y + rcZoomOut.Height / 2);
                    aPath.Add(CreateGraphicsPathLine(pt1, pt2));
                }
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
            }
        }


        /// <summary>
        /// Union of every path's bounds, plus one pixel in width and height; handles reach above
        /// and left of the outline, so X and Y are normally negative. Example: the unrotated 100×50
        /// case spans −11 to 111 by −29 to 61, giving (−11, −29, 123, 91). With no paths the result
        /// is 1×1 at the origin.
        /// </summary>
        Rectangle GetSelectionPadding()
        {
            try
            {
                RectangleF rcUnion = Rectangle.FromLTRB(0, 0, 0, 0);
                for (int i = 0; i < aPath.Count; i++)
                {
                    GraphicsPath gPath = (GraphicsPath)aPath[i];
                    if (i == 0)
                    {
                        rcUnion = gPath.GetBounds();
                    }
                    else
                    {
                        rcUnion = RectangleF.Union(rcUnion, gPath.GetBounds());
                    }
                }
                // Add a pixel to the width/height so that the selection won't get cut off
                rcUnion.Width += 1;
                rcUnion.Height += 1;
                return Rectangle.Round(rcUnion);
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
                return Rectangle.Empty;
            }
        }

        /// <summary>
        /// The scale argument is unused; clearing the paths makes the next RedrawSelection rebuild
        /// them at the view's current scale.
        /// </summary>
        public void ResetScale(SizeF scale)
        {
            try
            {
                ResetPaths();
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
            }
        }

        /// <summary>
        /// Hides the overlay, which also stops the ants timer, and empties aPath; the overlay stays
        /// hidden until a RedrawSelection rebuilds.
        /// </summary>
        public void ResetPaths()
        {
            try
            {
                Visibility = Telerik.WinControls.ElementVisibility.Hidden;

                foreach (GraphicsPath path in aPath)
                {
                    path.Dispose();
                }
                aPath.Clear();
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
            }
        }

        // Every time we set eSelection.eObject, we must redraw the selection
        public void RedrawSelection()
        {
            try
            {
                if (eObject == null)
                {
                    return;
                }

                eObject.UpdateLayout();

                // Paths already built: this element only follows the object's position. After any
                // change of size, angle or scale the paths must be cleared first, or stale shapes
                // stay.
                if (aPath.Count > 0)
                {
                    Point ptLoc = eObject.ControlBoundingRectangle.Location;
                    ptLoc.X += rcPadding.X;
                    ptLoc.Y += rcPadding.Y;
                    Location = ptLoc;
                    return;
                }


                CreateGraphicsPaths();

                // Rotates every path about the origin. After the outline is rotated, the matrix
                // becomes a translate by minus its bounds with the rotation prepended. Every later
                // path is therefore rotated and then shifted the same amount, staying aligned with
                // the outline, whose bounds now start at (0, 0).
                Matrix m = new Matrix();
                m.Rotate(eObject.AngleTransform);
                for (int i = 0; i < aPath.Count; i++)
                {
                    GraphicsPath gPath = (GraphicsPath)aPath[i];
                    gPath.Transform(m);
                    if (i == 0)
                    {
                        RectangleF rcF = gPath.GetBounds();
                        m.Reset();
                        m.Translate(-rcF.X, -rcF.Y);
                        gPath.Transform(m);
                        m.Rotate(eObject.AngleTransform);
                    }
                }

                // ADJUST CONTROL BOUNDS AND PATH FOR PADDING
                rcPadding = GetSelectionPadding();
                Rectangle rc = eObject.ControlBoundingRectangle;
                rc.X += rcPadding.X;
                rc.Y += rcPadding.Y;
                rc.Width = rcPadding.Width;
                rc.Height = rcPadding.Height;

                m.Reset();
                m.Translate(-rcPadding.X, -rcPadding.Y);
                for (int i = 0; i < aPath.Count; i++)
                {
                    GraphicsPath gPath = (GraphicsPath)aPath[i];
                    gPath.Transform(m);
                }

                Bounds = rc;
                // Becoming visible starts the timer through OnPropertyChanging.
                Visibility = Telerik.WinControls.ElementVisibility.Visible;
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
            }
        }

        /// <summary>
        /// Ties the animation timer to Visibility, so the ants run only while the overlay is shown.
        /// </summary>
        protected override void OnPropertyChanging(Telerik.WinControls.RadPropertyChangingEventArgs e)
        {
            try
            {
                if (e.Property.Name == "Visibility")
                {
                    if ((Telerik.WinControls.ElementVisibility)e.NewValue == Telerik.WinControls.ElementVisibility.Visible)
                    {
                        timer.Start();
                    }
                    else
                    {
                        timer.Stop();
                    }
                }
                base.OnPropertyChanging(e);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }


        /// <summary>
        /// Advances the black index through 0 to 7 and sets white four ahead, wrapping, so black 5
        /// gives white 1. It draws the outline directly rather than waiting for a repaint.
        /// </summary>
        void TimerTick(object sender, EventArgs e)
        {
            try
            {
                patternIndexBlack++;
                if (patternIndexBlack >= aPattern.Count)
                {
                    patternIndexBlack = 0;
                }
                patternIndexWhite = patternIndexBlack + 4;
                if (patternIndexWhite >= aPattern.Count)
                {
                    patternIndexWhite -= aPattern.Count;
                }
                DrawMarchingAnts(null);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// A null Graphics, as from the timer, means one is created on the host control, translated
        /// to this element's Location because the paths are in element coordinates, and disposed
        /// afterwards. One passed by PaintElement is left open. Only path 0 is drawn, black then
        /// white.
        /// </summary>
        void DrawMarchingAnts(Graphics g)
        {
            try
            {
                bool bDispose = false;
                if (g == null)
                {
                    bDispose = true;
                    g = ElementTree.Control.CreateGraphics();
                    g.TranslateTransform(Location.X, Location.Y);
                }

                if (aPath.Count > 0)
                {
                    GraphicsPath path = (GraphicsPath)aPath[0];
                    float[] patternBlack = (float[])aPattern[patternIndexBlack];
                    float[] patternWhite = (float[])aPattern[patternIndexWhite];

                    penBlackDash.DashPattern = patternBlack;
                    penWhiteDash.DashPattern = patternWhite;
                    g.DrawPath(penBlackDash, path);
                    g.DrawPath(penWhiteDash, path);
                }

                if (bDispose)
                {
                    g.Dispose();
                }
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
            }
        }

        /// <summary>
        /// Draws paths from index 1 on: closed shapes with more than two points are filled white
        /// and outlined black, and two-point lines are only stroked.
        /// </summary>
        public void DrawSizingRectangles(Graphics g)
        {
            try
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                for (int i = 1; i < aPath.Count; i++)
                {
                    GraphicsPath path = (GraphicsPath)aPath[i];
                    if (path.PointCount > 2)
                    {
                        g.FillPath(Brushes.White, path);
                    }
                    g.DrawPath(Pens.Black, path);
                }
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
            }
        }

        /// <summary>
        /// A normal paint draws the ants with the current patterns and, except for a page
        /// background object, all handles and boxes.
        /// </summary>
        protected override void PaintElement(Telerik.WinControls.Paint.IGraphics graphics, float angle, SizeF scale)
        {
            try
            {
                Graphics g = (Graphics)graphics.UnderlayGraphics;
                DrawMarchingAnts(g);
                if (!(eObject is ViewPageBackground))
                {
                    DrawSizingRectangles(g);
                }
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
            }
        }
    }
}
