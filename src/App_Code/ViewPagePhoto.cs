/*
 * Renders a photo element whose cached main bitmap is built from a cropped, zoomed photo, an
 * optional alpha mask and an optional frame overlay. PaintElement rebuilds that cache when the
 * element size changes or bDrawCachedImages is set, in the order photo, mask, frame, then shadow
 * for alpha streams, before base painting. An element with no main stream shows centred
 * placeholder text instead. Static helpers turn padFactor into insets, compute the source crop
 * from zoom and ptCenterPhotoFrame, and size a cache rectangle. Frame and mask streams and bitmaps
 * sit behind setters that can dispose the previous value.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Imaging = System.Drawing.Imaging;

using Telerik.WinControls;
using Telerik.WinControls.Paint;
using Telerik.WinControls.Primitives;

using OBLARIA.Components;

namespace OBLARIA.App_Code
{
    public class ViewPagePhoto : ViewPageObject
    {
        /// <summary>
        /// Desired photo centre as fractions of the source size; (.5, .5) centres the photo, and
        /// GetCropRectangle moves the crop window so its centre lands on this point.
        /// </summary>
        public PointF ptCenterPhotoFrame = new PointF(.5f, .5f);
        /// <summary>
        /// Reused for the placeholder text: one line, centred both ways in the target rectangle.
        /// </summary>
        readonly StringFormat sf = new StringFormat() { FormatFlags = StringFormatFlags.NoWrap, Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };

        /// <summary>
        /// GetCropRectangle multiplies the crop window by zoom, so values above 1 take a larger
        /// source area and show more of the photo. GetPhotoCacheSize divides by it.
        /// </summary>
        public float zoom = 1;

        /// <summary>
        /// Frame insets as fractions of the rectangle; null means no padding. SetStreamFrame clears
        /// it when bResetData is true.
        /// </summary>
        public PaddingFactor padFactor;
        /// <summary>
        /// Requests a full cache rebuild on the next paint; PaintElement clears it before
        /// rebuilding.
        /// </summary>
        public bool bDrawCachedImages;
        /// <summary>
        /// Requests that only the frame be drawn again over the current main bitmap on the next
        /// paint.
        /// </summary>
        public bool bDrawFrame;

        #region PROPERTIES

        /// <summary>
        /// SetStreamFrame empties it when called with bResetData.
        /// </summary>
        public string pathFrame = ""; //Used for serialization
        BitmapStream _StreamFrame;
        public BitmapStream StreamFrame
        {
            get { return _StreamFrame; }
        }
        /// <summary>
        /// bDispose disposes the old frame stream first. bResetData also flags the main image for
        /// redraw and clears pathFrame and padFactor, so the old frame's padding no longer shapes
        /// the photo.
        /// </summary>
        public void SetStreamFrame(BitmapStream stream, bool bDispose, bool bResetData)
        {
            try
            {
                if (bDispose && (_StreamFrame != null))
                    _StreamFrame.Dispose();
                _StreamFrame = stream;
                if (bResetData)
                {
                    bRedrawMainImage = true;
                    pathFrame = "";
                    padFactor = null;
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return;
            }
        }

        public string pathMask = ""; //Used for serialization
        BitmapStream _StreamMask;
        public BitmapStream StreamMask
        {
            get { return _StreamMask; }
        }
        /// <summary>
        /// Same pattern as SetStreamFrame, but reset data leaves padFactor alone because a mask
        /// adds no padding.
        /// </summary>
        public void SetStreamMask(BitmapStream stream, bool bDispose, bool bResetData)
        {
            try
            {
                if (bDispose && (_StreamMask != null))
                    _StreamMask.Dispose();
                _StreamMask = stream;
                if (bResetData)
                {
                    bRedrawMainImage = true;
                    pathMask = "";
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return;
            }
        }

        #region IMAGES

        Bitmap _BitmapPhoto;
        public Bitmap BitmapPhoto
        {
            get { return _BitmapPhoto; }
        }
        /// <summary>
        /// Replaces the photo bitmap and disposes the previous one only when bDispose is true; the
        /// frame and mask setters below follow the same rule.
        /// </summary>
        public void SetBitmapPhoto(Bitmap bm, bool bDispose)
        {
            try
            {
                if (bDispose && (_BitmapPhoto != null))
                    _BitmapPhoto.Dispose();
                _BitmapPhoto = bm;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return;
            }
        }

        Bitmap _BitmapFrame;
        public Bitmap BitmapFrame
        {
            get { return _BitmapFrame; }
        }
        public void SetBitmapFrame(Bitmap bm, bool bDispose)
        {
            try
            {
                if (bDispose && (_BitmapFrame != null))
                    _BitmapFrame.Dispose();
                _BitmapFrame = bm;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return;
            }
        }

        Bitmap _BitmapMask;
        public Bitmap BitmapMask
        {
            get { return _BitmapMask; }
        }
        public void SetBitmapMask(Bitmap bm, bool bDispose)
        {
            try
            {
                if (bDispose && (_BitmapMask != null))
                    _BitmapMask.Dispose();
                _BitmapMask = bm;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return;
            }
        }        
        #endregion

        #endregion

        #region CONSTUCTOR

        /// <summary>
        /// Unlike the background element, the shadow made here keeps its default visibility and
        /// z-order.
        /// </summary>
        public ViewPagePhoto(ViewControl cView1, bool bNewShadow)
        {
            try
            {
                cView = cView1;
                if (bNewShadow)
                    eShadow = new ViewPageShadow(cView1, this);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return;
            }
        }
        #endregion

        #region PAINT METHODS

        /// <summary>
        /// Each flag is cleared before its work runs, so one request is done once. The cache is
        /// rebuilt before base.PaintElement draws it, so a size change shows in the same paint.
        /// </summary>
        protected override void PaintElement(IGraphics graphics, float angle, SizeF scale)
        {
            try
            {
                // The crop depends on Bounds, so a new size, for example after a resize, forces
                // the cached images to be rebuilt.
                if (prevObjectSize != Bounds.Size)
                {
                    prevObjectSize = Bounds.Size;
                    bDrawCachedImages = true;
                }
                if (bDrawCachedImages)
                {
                    bDrawCachedImages = false;
                    DrawCachedImages();
                }
                if (bDrawFrame)
                {
                    bDrawFrame = false;
                    DrawCachedFrame(null);
                }
                base.PaintElement(graphics, angle, scale);
                // Drawn after the base paint so it sits on top; it returns at once when a main
                // stream exists.
                AddDropPhotoText(graphics);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return;
            }
        }

        /// <summary>
        /// Rebuilds the main bitmap in place: photo first, then the mask, which cuts alpha from the
        /// photo only, then the frame, which stays unmasked. It needs both BitmapMain and
        /// StreamMain; without either it returns and the cache stays as it was.
        /// </summary>
        void DrawCachedImages()
        {
            try
            {
                if (BitmapMain == null || StreamMain == null)
                    return;

                Graphics g = Graphics.FromImage(BitmapMain);

                DrawCroppedPhoto(g);
                ApplyCachedMask();
                DrawCachedFrame(g);
                // Only streams with alpha get a shadow redraw here, and eShadow must exist, as it
                // does when the element was built with bNewShadow.
                if (StreamMain.bHasAlpha)
                    eShadow.RedrawShadow(false);
                g.Dispose();
                // Hands the same bitmap back with both flags false, so it is neither disposed nor
                // reset.
                SetBitmapMain(BitmapMain, false, false);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return;
            }
        }

        /// <summary>
        /// The underlay transform is reset, so the text position is worked out by hand. The offset
        /// between the element centre and the padded area centre is rotated by AngleTransform and
        /// added to ControlBoundingRectangle, which keeps the text centred on the padded area of a
        /// rotated frame.
        /// </summary>
        void AddDropPhotoText(IGraphics graphics)
        {
            try
            {
                if (StreamMain != null)
                    return;

                Graphics g = (Graphics)graphics.UnderlayGraphics;
                g.ResetTransform();

                // The element's bounding size is placed at the origin to get local coordinates.
                RectangleF rect = new RectangleF(PointF.Empty, ControlBoundingRectangle.Size); //Bounds unitialized
                RectangleF rcPaddedRect = GetPaddedRectangle(this, rect);

                //Get the center point of empty rect
                PointF ptBaseObject = new PointF(
                    rect.Width / 2, rect.Height / 2);

                //Get the center point of the padded area (frame may have no padding)
                PointF ptEffClippedArea = new PointF(
                    (rcPaddedRect.Left + rcPaddedRect.Right) / 2,
                    (rcPaddedRect.Top + rcPaddedRect.Bottom) / 2);

                //Get offset between centers
                PointF ptDest = new PointF(
                    ptEffClippedArea.X - ptBaseObject.X,
                    ptEffClippedArea.Y - ptBaseObject.Y);

                //Transform offset
                GraphicsPath path = new GraphicsPath();
                // Rotating a line from the origin to the offset, then reading its last point,
                // rotates the offset vector. For example, (10, 0) at 90 degrees becomes about (0,
                // 10).
                path.AddLine(Point.Empty, ptDest);
                Matrix mx = new Matrix();
                mx.Rotate(AngleTransform);
                path.Transform(mx);
                ptDest = path.GetLastPoint();
                path.Dispose();

                //Apply offset to Bounds and draw
                Rectangle rcFinal = this.ControlBoundingRectangle;
                rcFinal.Offset(Point.Round(ptDest));
                g.DrawString("Drop Photo Here",
                    new Font("Arial", 10, FontStyle.Bold),
                    Brushes.Black, rcFinal, sf);

            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return;
            }
        }
        #endregion

        #region IMAGE METHODS        

        /// <summary>
        /// The crop shape comes from the padded Bounds, while drawing targets the padded area of
        /// BitmapMain's own size. The photo therefore fills the inside of the frame at the bitmap's
        /// scale.
        /// </summary>
        void DrawCroppedPhoto(Graphics g)
        {
            try
            {
                if (BitmapPhoto == null)
                    return;

                //Get raw photo size
                RectangleF rcSource = new Rectangle(0, 0, BitmapPhoto.Width, BitmapPhoto.Height);

                //Get rectangle with padding
                RectangleF rcDestWithPadding = GetPaddedRectangle(this, Bounds);

                //Calculate actual crop amount based on photo, destination rectangle and padding
                RectangleF rcNewSource = GetCropRectangle(this, rcSource, rcDestWithPadding);

                //Get final rect without padding
                RectangleF rcDestWithoutPadding = GetPaddedRectangle(this,
                    new Rectangle(Point.Empty, BitmapMain.Size));

                //Background stuff
                if (StreamMain.bHasAlpha)
                    g.Clear(Color.Transparent);
                else if (rcNewSource.X < rcSource.X || rcNewSource.Y < rcSource.Y ||
                     rcNewSource.Right > rcSource.Right || rcNewSource.Bottom > rcSource.Height)
                    g.FillRectangle(Brushes.Black, rcDestWithoutPadding);

                // Alpha streams are cleared to transparent first. Other streams get black behind
                // the padded area only when the crop window reaches past the photo, for example
                // with zoom above 1 or a centre near an edge. DrawImage then scales rcNewSource
                // into that area.
                g.DrawImage(BitmapPhoto, rcDestWithoutPadding, rcNewSource, GraphicsUnit.Pixel);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return;
            }
        }

        /// <summary>
        /// Copies the mask's first byte of each pixel into the alpha byte of the main bitmap. Both
        /// bitmaps must be 4 bytes per pixel with alpha at offset 3 and be the same size, because
        /// both are locked with BitmapMain's bounds while the loops walk the mask's size.
        /// </summary>
        unsafe void ApplyCachedMask()
        {
            try
            {
                //Mask bitmap
                if (BitmapMask == null)
                    return;

                Rectangle bounds = new Rectangle(0, 0, BitmapMain.Width, BitmapMain.Height);

                Imaging.BitmapData resultBits =
                    BitmapMain.LockBits(bounds, Imaging.ImageLockMode.ReadWrite, BitmapMain.PixelFormat);
                Imaging.BitmapData maskBits =
                    BitmapMask.LockBits(bounds, Imaging.ImageLockMode.ReadOnly, BitmapMask.PixelFormat);

                // With an alpha photo the mask scales the existing alpha: mask 128 with alpha 255
                // gives 128, and mask 128 with alpha 128 gives 128*128/255, about 64. Without
                // alpha the mask byte simply replaces alpha.
                if (StreamMain.bHasAlpha)
                {
                    for (int y = 0; y < BitmapMask.Height; y++)
                    {
                        // Rows are addressed through Stride rather than Width*4, since the locked
                        // row length can differ.
                        byte* result = (byte*)resultBits.Scan0.ToPointer() + (resultBits.Stride * y);
                        byte* masked = (byte*)maskBits.Scan0.ToPointer() + (maskBits.Stride * y);
                        for (int x = 0; x < BitmapMask.Width; x++)
                            result[x * 4 + 3] = (byte)(((float)masked[x * 4] / 255) *
                                (result[x * 4 + 3] / 255f) * 255f);
                    }
                }
                else
                {
                    for (int y = 0; y < BitmapMask.Height; y++)
                    {
                        byte* result = (byte*)resultBits.Scan0.ToPointer() + (resultBits.Stride * y);
                        byte* masked = (byte*)maskBits.Scan0.ToPointer() + (maskBits.Stride * y);

                        for (int x = 0; x < BitmapMask.Width; x++)
                            result[x * 4 + 3] = masked[x * 4];
                    }

                }

                // Both bitmaps must be unlocked before DrawCachedFrame draws on BitmapMain next.
                BitmapMain.UnlockBits(resultBits);
                BitmapMask.UnlockBits(maskBits);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return;
            }
        }

        /// <summary>
        /// With a Graphics from the caller the frame is drawn on it. With null, as in
        /// PaintElement's frame-only redraw, it opens and disposes its own Graphics on BitmapMain.
        /// The frame is always stretched to BitmapMain's full size.
        /// </summary>
        void DrawCachedFrame(Graphics g)
        {
            try
            {
                //Draw frame over the main image
                if (BitmapFrame != null)
                {
                    if (g == null)
                    {
                        g = Graphics.FromImage(BitmapMain);
                        g.DrawImage(BitmapFrame, new Rectangle(Point.Empty, BitmapMain.Size));
                        g.Dispose();
                    }
                    else
                        g.DrawImage(BitmapFrame, new Rectangle(Point.Empty, BitmapMain.Size));
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return;
            }
        }
        #endregion

        #region STATIC PHOTO METHODS
        /// <summary>
        /// Non-photo objects, and photos without padFactor, get rc back unchanged. Insets are cut
        /// to whole pixels: rc (0,0,200,100) with factors left 0.1, top 0.05, right 0.1, bottom
        /// 0.15 gives insets 20, 5, 20, 15 and the result (20, 5, 160, 80). On error it returns
        /// RectangleF.Empty.
        /// </summary>
        public static RectangleF GetPaddedRectangle(ViewPageObject eObject, RectangleF rc)
        {
            try
            {
                if (eObject is ViewPagePhoto == false)
                    return rc;

                ViewPagePhoto ePhoto = (ViewPagePhoto)eObject;

                #region Padding

                if (ePhoto.padFactor != null)
                {
                    //Apply frame padding
                    Padding padding = new Padding(0);
                    padding.Left = (int)(ePhoto.padFactor.Left * rc.Width);
                    padding.Top = (int)(ePhoto.padFactor.Top * rc.Height);
                    padding.Right = (int)(ePhoto.padFactor.Right * rc.Width);
                    padding.Bottom = (int)(ePhoto.padFactor.Bottom * rc.Height);
                    rc.X += padding.Left;
                    rc.Y += padding.Top;
                    rc.Width -= padding.Horizontal;
                    rc.Height -= padding.Vertical;
                }
                #endregion

                return rc;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return RectangleF.Empty;
            }
        }

        /// <summary>
        /// First shrinks the source window to the destination's aspect ratio. Source 1000x500 into
        /// a 300x300 destination takes the second branch, giving width (int)(500/300*300)=500 and a
        /// 500x500 window. For photos the window is then scaled by zoom and moved so its centre
        /// meets ptCenterPhotoFrame: zoom 1 at (.5,.5) gives offset (250, 0) and the window
        /// (250,0,500,500). Other objects are centred. The window may reach past the photo's edges.
        /// </summary>
        public static RectangleF GetCropRectangle(ViewPageObject eObject, RectangleF rcSource, RectangleF rcDest)
        {
            try
            {
                //This will center crop and apply zoom
                RectangleF rc = rcSource;

                //Crop center or fill
                double dblRatioStream = (double)rcSource.Width / (double)rcSource.Height;
                double dblWidth = rcDest.Width;
                double dblHeight = rcDest.Height;
                double dblRatioRect = dblWidth / dblHeight;

                // Equal ratios take the first branch, which recomputes the same height, so the
                // full source is kept.
                if (dblRatioRect >= dblRatioStream) //Crop left & right
                    rc.Height = (int)(rcSource.Width / dblWidth * dblHeight);
                else if (dblRatioRect < dblRatioStream) //Crop top & bottom
                    rc.Width = (int)(rcSource.Height / dblHeight * dblWidth);

                #region Apply Effects

                if (eObject is ViewPagePhoto)
                {
                    ViewPagePhoto ePhoto = (ViewPagePhoto)eObject;

                    rc.Width *= ePhoto.zoom;
                    rc.Height *= ePhoto.zoom;

                    //Get the desired center point of the image
                    PointF ptCenter = new PointF(
                        rcSource.Width * ePhoto.ptCenterPhotoFrame.X,
                        rcSource.Height * ePhoto.ptCenterPhotoFrame.Y);

                    //Get the center of the actual source
                    PointF ptCenter2 = new PointF(
                        rc.Width / 2,
                        rc.Height / 2);

                    //Get the offset, and apply it
                    PointF ptOffset = new PointF(
                        ptCenter.X - ptCenter2.X,
                        ptCenter.Y - ptCenter2.Y);

                    rc.Offset(ptOffset);
                }
                else
                    rc.Offset((rcSource.Width - rc.Width) / 2f, (rcSource.Height - rc.Height) / 2f);
                #endregion

                return rc;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return RectangleF.Empty;
            }
        }

        /// <summary>
        /// Grows one side of the destination to match the source's aspect ratio and keeps the
        /// other, then divides by zoom and returns that size at the origin. Source 1000x500 and
        /// destination 300x300 give 600x300, or 300x150 at zoom 2.
        /// </summary>
        public static RectangleF GetPhotoCacheSize(ViewPagePhoto ePhoto, RectangleF rcSource, RectangleF rcDest)
        {
            try
            {
                double dblRatioRect = (double)rcDest.Width / (double)rcDest.Height;
                double dblRatioSource = (double)rcSource.Width / (double)rcSource.Height;

                if (dblRatioRect >= dblRatioSource)
                    rcDest.Height = (int)(rcDest.Width / (double)rcSource.Width * (double)rcSource.Height);
                else if (dblRatioRect < dblRatioSource)
                    rcDest.Width = (int)(rcDest.Height / (double)rcSource.Height * (double)rcSource.Width);

                rcDest.Width /= ePhoto.zoom;
                rcDest.Height /= ePhoto.zoom;

                return new RectangleF(Point.Empty, rcDest.Size);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return RectangleF.Empty;
            }
        }
        #endregion
    }
}
