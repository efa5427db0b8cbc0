using OBLARIA.UserControls;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace OBLARIA.App_Code
{
    /// <summary>
    /// Thumbnail cell of ThumbViewer. It holds an image child that zooms slightly while hovered and
    /// a caption below it. A press becomes an effect, a double click, a drag or a plain selection.
    /// </summary>
    public class ThumbImage : ImagePrimitive
    {
		#region Fields (4) 

        /// <summary>
        /// eThumbnail is the element that zooms. The cell's own Image stays a blank bitmap of the
        /// cell size.
        /// </summary>
        public ImageHover eThumbnail = new ImageHover();
        public TextPrimitive eText = new TextPrimitive();
        public ThumbInfo thumbInfo = null;

        private readonly ThumbViewer cThumb = null;
        private bool bMouseEnter = false;
        /// <summary>
        /// Zoom offset in pixels. timer_Tick keeps it between 0 and 4 in steps of 2.
        /// </summary>
        private int step = 0;
        private readonly Timer timer = new Timer();
        private DateTime previousClickTime; 

		#endregion Fields 

        public ThumbImage(ThumbViewer cThumb1, Size size)
        {
            try
            {
                cThumb = cThumb1;
                Size = size;
                Image = new Bitmap(size.Width, size.Height);

                AutoSize = false;
                ShouldHandleMouseInput = true;
                // 50 ms per tick, so a full zoom in or out (two ticks) takes about 100 ms.
                timer.Interval = 50;
                timer.Tick += timer_Tick;
                // Set text element size
                eText.Size = new Size(size.Width, 15);
                eText.Font = new Font("Tahoma", 8);
                eText.ForeColor = Color.Black;
                eText.AutoSize = false;
                eText.TextAlignment = ContentAlignment.TopCenter;
                eThumbnail.AutoSize = false;

                // The cell starts hidden, and Reset hides it again.
                Visibility = ElementVisibility.Hidden;
                Children.Add(eThumbnail);
                Children.Add(eText);
                previousClickTime = DateTime.Now;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

		#region Delegates and Events (1) 

        public delegate void ThumbMouseDownHandler(MouseEventArgs e, ThumbDropInfo thumbDropInfo, Cursor cursorNo, Cursor cursorOver);

		#endregion Delegates and Events 

		#region Methods (5) 

		// Public Methods (1) 

        public void Reset()
        {
            // Returns the cell to its unused state: hidden, no ThumbInfo, image disposed and
            // caption empty. timer_Tick does nothing while thumbInfo is null.
            try
            {
                // Hide the thumbnail
                Visibility = ElementVisibility.Hidden;
                // Clear thumb info
                thumbInfo = null;
                // Clear image
                if (eThumbnail.Image != null)
                    eThumbnail.Image.Dispose();
                eThumbnail.Image = null;
                // Clear text
                eText.Text = "";
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

		// Protected Methods (4) 

        protected override void OnMouseUp(MouseEventArgs e)
        {
            try
            {
                base.OnMouseUp(e);
                // Restores full opacity after a press on an effect thumbnail dimmed it to 0.7.
                eThumbnail.Opacity = 1;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                // Two presses within SystemInformation.DoubleClickTime count as a double click.
                // The time is updated on every press, so each further quick press also counts as
                // one.
                TimeSpan TimeSinceLastClick = DateTime.Now - previousClickTime;
                TimeSpan ClickThreshold = TimeSpan.FromMilliseconds(SystemInformation.DoubleClickTime);

                bool bDoubleClick = TimeSinceLastClick < ClickThreshold;
                previousClickTime = DateTime.Now;

                base.OnMouseDown(e);
                bMouseEnter = true;
                // step moves by 2 per tick within 0 to 4, so at most two ticks finish the zoom-in
                // from any step. The thumbnail is then at its final scale before it is copied into
                // the drag cursor.
                if (timer.Enabled)
                    timer_Tick(this, null);
                if (timer.Enabled)
                    timer_Tick(this, null);
                // Effect will be changed
                if (cThumb.thumbType == ThumbViewer.ThumbType.Effect)
                {
                    // Effect thumbnails never start a drag. They dim to 0.7 until OnMouseUp and
                    // apply the effect named by the caption.
                    eThumbnail.Opacity = 0.7;
                    cThumb.ImageEffect(eText.Text, eThumbnail);
                }
                else
                {
                    // Prepare data for communication
                    ThumbDropInfo thumbDropInfo = new ThumbDropInfo();
                    thumbDropInfo.path = this.thumbInfo.path;
                    thumbDropInfo.imageSize = this.thumbInfo.imageSize;
                    // Give the origin
                    thumbDropInfo.thumbType = cThumb.thumbType;
                    // A double click takes precedence, so no drag starts on the second press.
                    if (bDoubleClick)
                    {
                        // User double clicked on the thumb
                        cThumb.DoubleClickThumb(thumbDropInfo);
                    }
                    else
                    {
                        // Check whether drop and drap operation is allowed
                        if (cThumb.bDrapDrop)
                        {
                            // Calculate point where mouse pointer on the thumb
                            Point ptMouse = PointFromControl(e.Location);
                            // Measure the bounds for the cursor 
                            Rectangle rcMouse = Rectangle.FromLTRB(ptMouse.X, ptMouse.Y,
                                ptMouse.X + Cursors.Default.Size.Width, ptMouse.Y + Cursors.Default.Size.Height);
                            // Adjust cursor bound top left corner with hot spot point
                            rcMouse.Offset(-Cursors.Default.HotSpot.X, -Cursors.Default.HotSpot.Y);
                            // Get the thumnail boundaries relative to the parent container
                            Rectangle rcThumnail = eThumbnail.BoundingRectangle;
                            // Unite mouse cursor and thumnail bounds in a rectangle
                            Rectangle rcUnion = Rectangle.Union(rcMouse, rcThumnail);
                            // Calculate relative location of the mouse and thumbnail
                            Point ptCursorRelative = new Point(rcMouse.Left - rcUnion.Left, rcMouse.Top - rcUnion.Top);
                            // Example: pointer at (50,40), a 32x32 cursor with hotspot (0,0), and
                            // thumbnail bounds (10,10,80,60). rcMouse spans 50..82 by 40..72. The
                            // union is (10,10)-(90,72), 80x62, with the cursor at (40,30) and the
                            // thumbnail at (0,0) inside it.
                            Point ptThumbnailRelative = new Point(rcThumnail.Left - rcUnion.Left, rcThumnail.Top - rcUnion.Top);
                            // Mouse_down event arguments return the mouse position releative to the thumb control
                            // Because cursor bitmap placed on the different position as pointed with mouse_down event
                            // we need to fix this, stolen from the old thumbviewer
                            ptMouse.X -= rcUnion.Left;
                            // ptMouse is now the pointer inside the union bitmap, (40,30) in the
                            // example. It becomes the hotspot of both cursors, so the picture
                            // keeps its offset to the pointer. thumbDropInfo.rcThumbnail below is
                            // the thumbnail rectangle relative to that point, (-40,-30,80,60) in
                            // the example.
                            ptMouse.Y -= rcUnion.Top;
                            // Create bitmap where we put the cursor and the thumnail on it
                            Bitmap bitmap = new Bitmap(rcUnion.Width, rcUnion.Height);
                            // Both cursors are drawn into this same bitmap without clearing it in
                            // between.
                            Graphics graphics = Graphics.FromImage(bitmap);
                            // Hide thumbnail because it must be drawed with new alpha parameter
                            eThumbnail.SuspendLayout();
                            // Apply new alpha to the UI element
                            eThumbnail.Opacity = 0.7f;
                            // Aero valid white background painted without alpha blending, but black background yes
                            Bitmap bmFaded = BitmapSafe.GetAsBitmap(eThumbnail, false);
                            // GetAsBitmap can return null, in which case the cursor is built from
                            // the pointer image alone.
                            if (bmFaded != null)
                            {
                                graphics.DrawImage(bmFaded, ptThumbnailRelative.X, ptThumbnailRelative.Y);
                                bmFaded.Dispose();
                            }
                            // Reset alpha to the origin state
                            eThumbnail.Opacity = 1;
                            // Opacity is back to 1 before the second capture, so only the first
                            // cursor carries the faded thumbnail.
                            eThumbnail.ResumeLayout(false);
                            // Because of black backgorund cursor must be painted after we apply thumbnail
                            Cursors.Default.Draw(graphics, new Rectangle(ptCursorRelative, Cursors.Default.Size));
                            // Create cursors with a transparent background and aplhablending for the thumnail
                            Cursor cursorNo = CreateCursor(bitmap, ptMouse);
                            // Repeat paining without a transparency cheating
                            Bitmap bmOpaque = BitmapSafe.GetAsBitmap(eThumbnail, false);
                            // Retreat the thumbnail
                            if (bmOpaque != null)
                            {
                                // This pass is drawn over the faded one. The pointer is drawn
                                // again afterwards so it stays above the thumbnail.
                                graphics.DrawImage(bmOpaque, ptThumbnailRelative.X, ptThumbnailRelative.Y);
                                bmOpaque.Dispose();
                            }
                            // Draw the mouse cursor again
                            Cursors.Default.Draw(graphics, new Rectangle(ptCursorRelative, Cursors.Default.Size));
                            // Create anothe cursor this time without a transparency
                            Cursor cursorOver = CreateCursor(bitmap, ptMouse);
                            // Discard painting bitmap
                            bitmap.Dispose();
                            // Quiet graphics locking this file
                            graphics.Dispose();
                            // Adjust thumbnail position from the screen reference
                            Point up = new Point(ptThumbnailRelative.X - ptMouse.X, ptThumbnailRelative.Y - ptMouse.Y);
                            // Set the image targeting rectangle, later used for communication purpose
                            thumbDropInfo.rcThumbnail = Rectangle.FromLTRB(up.X, up.Y,
                                up.X + rcThumnail.Width, up.Y + rcThumnail.Height);
                            // The icon handles the cursors wrap, which disposing the cursors after the drag doesn't free
                            IntPtr hCursorNo = cursorNo == null ? IntPtr.Zero : cursorNo.Handle;
                            // CreateCursor returns null on failure, and a missing cursor gives a
                            // zero handle. The handles are read before the drag and destroyed only
                            // after ThumbDragDrop returns, while the cursors are no longer in use.
                            IntPtr hCursorOver = cursorOver == null ? IntPtr.Zero : cursorOver.Handle;
                            // Execute the drag&drag event
                            cThumb.ThumbDragDrop(e, thumbDropInfo, cursorNo, cursorOver);
                            // Release the icon handles created for the drag operation
                            DllSupport.DestroyIcon(hCursorNo);
                            // After the drag the pointer may already be outside the cell. The
                            // bounds check below then starts the zoom-out.
                            DllSupport.DestroyIcon(hCursorOver);
                            // Get the mouse cursor position
                            Point ptScreen = Cursor.Position;
                            // Get the position of thumb control
                            Rectangle rcControl = Parent.RectangleToScreen(this.Bounds);
                            // If mouse cursor is no longer positioned on the control run the mouse leave activities
                            if (!rcControl.Contains(ptScreen))
                                OnMouseLeave(null);
                        }
                        else
                            cThumb.MouseDownThumb(thumbDropInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }
        // Helper function for creating cursor with transparency support permited by alpha blending with the background layer
        // Used for drag&drop, copy thumbnail image does not support this feature
        public static Cursor CreateCursor(Bitmap bmp, Point ptHot)
        {
            // Builds a cursor from a bitmap with the given hotspot. GetIconInfo returns mask and
            // color bitmaps owned by the caller, and CreateIconIndirect makes its own copies. Both
            // bitmaps and the temporary icon from GetHicon are therefore freed here. On failure
            // the error form is shown and null is returned.
            try
            {
                // Cursor lack of creator Cursor(Bitmap) for using DLLSupport
                // Get the icon handle
                IntPtr intPtr = bmp.GetHicon();
                DllSupport.IconInfo info = new DllSupport.IconInfo();
                // Receive icon information
                DllSupport.GetIconInfo(intPtr, ref info);
                // Set values for hotspot and working as icon not a cursor
                info.xHotspot = ptHot.X;
                info.yHotspot = ptHot.Y;
                // With fIcon false the handle is created as a cursor, which is what makes the
                // hotspot fields take effect.
                info.fIcon = false;
                Cursor cursor = new Cursor(DllSupport.CreateIconIndirect(ref info));

                // We need to discard alocated resource by Icon handle
                if (info.hbmColor != IntPtr.Zero)
                    DllSupport.DeleteObject(info.hbmColor);
                if (info.hbmMask != IntPtr.Zero)
                    DllSupport.DeleteObject(info.hbmMask);
                if (intPtr != IntPtr.Zero)
                    DllSupport.DestroyIcon(intPtr);
                return cursor;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return null;
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            try
            {
                base.OnMouseEnter(e);
                eThumbnail.Opacity = 1;
                // Sets the zoom direction, and the timer then takes step up to 4.
                bMouseEnter = true;
                timer.Start();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            try
            {
                base.OnMouseLeave(e);
                // Zoom-out only starts for a cell that already shows its image. Otherwise
                // bMouseEnter keeps its value.
                if (thumbInfo == null)
                    return;
                if (thumbInfo.imageState != ThumbInfo.IMAGE)
                    return;
                bMouseEnter = false;
                eThumbnail.Opacity = 1;
                timer.Start();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        protected override void PaintElement(Telerik.WinControls.Paint.IGraphics graphics, float angle, SizeF scale)
        {
            try
            {
                // The worker thread sets THUMBNAIL once the bitmap, rectangle and size are
                // written. The first paint after that moves the data into the child elements and
                // switches to IMAGE, so this runs once per thumbnail and on the UI thread.
                if (thumbInfo.imageState == ThumbInfo.THUMBNAIL)
                {
                    thumbInfo.imageState = ThumbInfo.IMAGE;
                    eThumbnail.Image = thumbInfo.imageThumbnail;
                    eThumbnail.Bounds = thumbInfo.rcThumbnail;
                    eThumbnail.UpdateLayout();

                    eText.Text = thumbInfo.name;
                    // The caption sits 1 pixel below the thumbnail and is 15 pixels high.
                    eText.Location = new Point(0, eThumbnail.Bounds.Bottom + 1);
                }
                base.PaintElement(graphics, angle, scale);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

		// Private Methods (1) 

        private void timer_Tick(Object sender, EventArgs e)
        {
            try
            {
                // Nothing to zoom until a thumbnail exists.
                if (thumbInfo == null)
                    return;
                if (thumbInfo.imageThumbnail == null)
                    return;

                if (bMouseEnter)
                {
                    // The timer stops itself once step reaches 4 while hovered, or 0 after
                    // leaving.
                    if (step >= 4)
                    {
                        timer.Stop();
                        return;
                    }
                    step += 2;
                }
                else
                {
                    if (step <= 0)
                    {
                        timer.Stop();
                        return;
                    }
                    step -= 2;
                }
                Point rc = thumbInfo.rcThumbnail.Location;
                float scale;
                int w = thumbInfo.imageThumbnail.Width;
                int h = thumbInfo.imageThumbnail.Height;
                // The longer side grows by step pixels and the shorter side by the same ratio. The
                // image is shifted left and up by half of each growth to stay centered. Example:
                // 100x60 at step 4 gives scale 1.04, a horizontal shift of -2, and a vertical
                // shift of -(62.4-60)/2 = -1.2, truncated to -1.
                if (w > h)
                {
                    scale = (float)(w + step) / w;
                    rc.Offset(-(step / 2), (int)(-((scale * (float)h - (float)h) / 2)));
                }
                else
                {
                    scale = (float)(h + step) / h;
                    rc.Offset((int)(-((scale * (float)w - (float)w) / 2)), -(step / 2));
                }
                eThumbnail.Location = rc;
                eThumbnail.ScaleTransform = new SizeF(scale, scale);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

		#endregion Methods 
    }

    // Implement smooth scaling while zooming image
    public class ImageHover : ImagePrimitive
    {
        /// <summary>
        /// Bicubic interpolation is set on the underlying GDI+ Graphics before the base paint, so
        /// the scale transform from timer_Tick renders smoothly. The cast requires UnderlayGraphics
        /// to be a System.Drawing.Graphics.
        /// </summary>
        protected override void PaintElement(Telerik.WinControls.Paint.IGraphics graphics, float angle, SizeF scale)
        {
            try
            {
                Graphics graphics2 = (Graphics)graphics.UnderlayGraphics;
                graphics2.InterpolationMode = InterpolationMode.HighQualityBicubic;
                base.PaintElement(graphics, angle, scale);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }
    }

}
