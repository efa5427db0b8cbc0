/*
 * Tracks drag start state, lays out and draws a watermark over a rendered page, rebuilds page
 * backgrounds from a template, and defines transparency and emboss effects. ViewWatermark works in
 * two steps: its constructor sizes the font, text, page and watermark rectangles from the page
 * rectangle and image type, and DrawWatermark then paints using them, so the constructor must run
 * first. Display and Print scale the text to the page width and draw it as a gray, translucent,
 * optionally embossed bitmap centred on the page. PostToFacebook and EmailCollage reserve a band
 * under the page and draw the text in a box there.
 */
namespace OBLARIA.App_Code
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Drawing.Text;
    using System.Windows.Forms;
    using OBLARIA.Components;
    using Telerik.WinControls;

    /// <summary>
    /// Mutable snapshot of values taken when a drag begins; Clone returns a new instance with all
    /// ten fields copied from this one.
    /// </summary>
    public class DragStartInfo
    {

        public Point ptStart;

        public Rectangle rcStart;

        public Point ptAnchor;

        public Point ptCenter;

        public float startAngle;

        public float angleOffset;

        public int selectIndex;

        public float angleOriginal;

        public PointF ptCenterPhotoFrame;

        public ViewSelect eMainSelection;

        public DragStartInfo Clone()
        {
            return new DragStartInfo { ptStart = this.ptStart, rcStart = this.rcStart, ptAnchor = this.ptAnchor, ptCenter = this.ptCenter, startAngle = this.startAngle, angleOffset = this.angleOffset, selectIndex = this.selectIndex, angleOriginal = this.angleOriginal, ptCenterPhotoFrame = this.ptCenterPhotoFrame, eMainSelection = this.eMainSelection };
        }
    }

    public class ViewWatermark
    {
        private ViewControl cView;

        private Font font;

        private string text;

        /// <summary>
        /// Whole output area in device pixels, which for the band layouts includes the page plus
        /// the watermark band.
        /// </summary>
        public Rectangle rcTotalDevice;

        /// <summary>
        /// Area inside rcTotalDevice where the page itself is drawn.
        /// </summary>
        public Rectangle rcPageDevice;

        StringFormat stringFormat = new StringFormat();

        /// <summary>
        /// Starts empty; the constructor sets its size, and the band layouts also set its Y, while
        /// DrawWatermark moves it for the centred layouts.
        /// </summary>
        Rectangle rcWatermark = Rectangle.Empty;

        private OBLARIA.Components.ImageType imageType;

        public ViewWatermark(System.Drawing.Rectangle rcPage, ViewControl _cView, OBLARIA.Components.ImageType _imageType)
        {
            try
            {
                this.cView = _cView;
                this.imageType = _imageType;
                // With Print and Program.bExpired false, no font or text is created; DrawWatermark
                // returns early on the same test, so they are never read.
                if ((this.imageType == ImageType.Print) && !Program.bExpired)
                {
                    this.rcPageDevice = this.rcTotalDevice = rcPage;
                }
                else
                {
                    this.stringFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
                    this.stringFormat.Alignment = StringAlignment.Center;
                    this.stringFormat.LineAlignment = StringAlignment.Center;
                    Graphics graphics = this.cView.CreateGraphics();
                    graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
                    this.rcTotalDevice = rcPage;
                    if (this.imageType == ImageType.Display || this.imageType == ImageType.Print)
                    {
                        this.rcPageDevice = rcPage;
                        this.text = "Trial Version";
                        // A 400 pixel font is only the starting guess that SetFontHeight resizes.
                        this.font = new Font("Arial", 400f, FontStyle.Regular, GraphicsUnit.Pixel);
                        this.SetFontHeight(graphics, rcPage.Width);
                        this.rcWatermark.Width = rcPage.Width;
                        // The bitmap height is the final font size in pixels, truncated.
                        this.rcWatermark.Height = (int)this.font.Size;
                    }
                    else if (this.imageType == ImageType.PostToFacebook || this.imageType == ImageType.EmailCollage)
                    {
                        int maxWidth;
                        // The font is sized from the longer side: a 1000x800 page gives maxWidth
                        // 1000 and a 20 pixel font.
                        if (this.rcTotalDevice.Width > this.rcTotalDevice.Height)
                        {
                            maxWidth = this.rcTotalDevice.Width;
                        }
                        else
                        {
                            maxWidth = this.rcTotalDevice.Height;
                        }
                        float fSize = maxWidth * 0.02f;
                        this.text = "Created using Bradavik Photo Collage Maker - Trial Version\r\nwww.BradavikSoft.example";
                        this.font = new Font("Arial", fSize, FontStyle.Regular, GraphicsUnit.Pixel);
                        this.rcWatermark.Width = (int)(graphics.MeasureString(this.text, this.font, 0, this.stringFormat).Width + fSize);
                        if (this.rcTotalDevice.Width > this.rcTotalDevice.Height)
                        {
                            // Landscape: the band is 5.5% of the width and is added below the
                            // page, so 1000x800 becomes 1000x855; the height is capped at the
                            // width so the total never becomes taller than wide.
                            this.rcWatermark.Height = (int)(this.rcTotalDevice.Width * 0.055f);
                            this.rcTotalDevice.Height += this.rcWatermark.Height;
                            if (this.rcTotalDevice.Height > this.rcTotalDevice.Width)
                            {
                                this.rcTotalDevice.Height = this.rcTotalDevice.Width;
                            }
                        }
                        else
                        {
                            // Portrait: the total height is not grown, so the page itself shrinks
                            // to leave room for the band.
                            this.rcWatermark.Height = (int)(this.rcTotalDevice.Height * 0.055f);
                        }
                        // Fits the page's aspect ratio into the area left above the band, anchored
                        // at the origin.
                        this.rcPageDevice = new Rectangle(Point.Empty, Size.Round(ViewSupport.AdjustAspectRatio(this.cView.ePage.Size, new SizeF((float)this.rcTotalDevice.Size.Width, (float)(this.rcTotalDevice.Size.Height - this.rcWatermark.Height)))));
                        // If the text is wider than the fitted page, the total widens to the text;
                        // otherwise band and total take the page width.
                        if (this.rcWatermark.Width > this.rcPageDevice.Width)
                        {
                            this.rcTotalDevice.Width = this.rcWatermark.Width;
                        }
                        else
                        {
                            this.rcWatermark.Width = this.rcTotalDevice.Width = this.rcPageDevice.Width;
                        }
                        this.rcWatermark.Y = this.rcTotalDevice.Height - this.rcWatermark.Height;
                        // Centres the page horizontally when the total was widened to fit the
                        // text.
                        this.rcPageDevice.X = (this.rcTotalDevice.Width - this.rcPageDevice.Width) / 2;
                    }
                    graphics.Dispose();
                }
            }
            catch (Exception exception)
            {
                // A failure is reported and leaves the object partly initialised.
                Messages.ShowErrorForm(exception);
            }
        }

        /// <summary>
        /// Searches for the font size whose padded text width just fits maxWidth. The size grows
        /// 10% per step until some size is too wide, then bisects between the largest size that fit
        /// and the smallest that did not. Example: a 400 pixel font too wide for the page sets
        /// upper=400, lower=0 and tries 200; if 200 fits, the next try is 300. The loop stops after
        /// 21 measurements, or once an upper bound exists and the bracket is under one pixel. The
        /// size kept is the last midpoint, not necessarily the last size that fit.
        /// </summary>
        private void SetFontHeight(Graphics g, int maxWidth)
        {
            try
            {
                float lower = 0f;
                float upper = 0f;
                int iterations = 0;
                do
                {
                    int width = (int)g.MeasureString(this.text, this.font, 0, this.stringFormat).Width;
                    // The 1.2 factor pads the measured width, so the text fills at most about 83%
                    // of maxWidth.
                    width = (int)(width * 1.2f);
                    if (width < maxWidth)
                    {
                        lower = this.font.Size;
                    }
                    else
                    {
                        upper = this.font.Size;
                    }
                    float emSize;
                    if (upper == 0f)
                    {
                        emSize = lower * 1.1f;
                    }
                    else
                    {
                        emSize = (lower + upper) / 2f;
                    }
                    // Each replaced Font is disposed, because a new one is made every step.
                    Font font = this.font;
                    this.font = new Font(this.font.FontFamily, emSize, this.font.Style, this.font.Unit);
                    font.Dispose();
                    iterations++;
                }
                while ((iterations <= 20) && ((upper <= 0f) || ((upper - lower) >= 1f)));
            }
            catch (Exception exception)
            {
                Messages.ShowErrorForm(exception);
            }
        }

        public void DrawWatermark(Graphics g, bool bEmboss)
        {
            GraphicsPath path = null;
            Bitmap image = null;
            Graphics graphics = null;
            try
            {
                if ((this.imageType == ImageType.Print) && !Program.bExpired)
                {
                    return;
                }
                // Clearing clip and transform puts rcWatermark and rcPageDevice in raw device
                // coordinates.
                g.ResetClip();
                g.ResetTransform();
                if (this.imageType == ImageType.Display || this.imageType == ImageType.Print)
                {
                    path = new GraphicsPath();
                    if (this.font != null)
                    {
                        // Style 1 is FontStyle.Bold. The path is laid out in rcWatermark before
                        // that rectangle is moved to the page below, so it lands inside the
                        // bitmap.
                        path.AddString(this.text, this.font.FontFamily, 1, this.font.Size, this.rcWatermark, this.stringFormat);
                    }
                    image = BitmapSafe.New(this.rcWatermark.Width, this.rcWatermark.Height, PixelFormat.Format32bppArgb, true);
                    graphics = Graphics.FromImage(image);
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    graphics.FillPath(Brushes.Gray, path);
                    graphics.Dispose();
                    path.Dispose();
                    if (bEmboss)
                    {
                        // The emboss is applied with a null source and this bitmap as the
                        // destination.
                        new EffectEmboss(1f).Emboss(null, ref image);
                    }
                    ViewControl.SetTransparency(ref image, 0.85f);
                    this.rcWatermark.Location = this.rcPageDevice.Location;
                    // Centres the watermark on the page. Example: a 1000x800 page with a 1000x160
                    // watermark is offset by (0, 320).
                    this.rcWatermark.Offset((this.rcPageDevice.Width - this.rcWatermark.Width) / 2, (this.rcPageDevice.Height - this.rcWatermark.Height) / 2);
                    g.DrawImage(image, this.rcWatermark, 0, 0, this.rcWatermark.Width, this.rcWatermark.Height, GraphicsUnit.Pixel);
                    image.Dispose();
                }
                else
                {
                    if (this.imageType != ImageType.PostToFacebook && this.imageType != ImageType.EmailCollage)
                    {
                        return;
                    }
                    g.TextRenderingHint = TextRenderingHint.AntiAlias;
                    g.DrawString(this.text, this.font, Brushes.Black, this.rcWatermark, this.stringFormat);
                    // DrawRectangle covers width+1 by height+1 pixels, so shrinking by one keeps
                    // the outline inside the band.
                    this.rcWatermark.Width--;
                    this.rcWatermark.Height--;
                    g.DrawRectangle(Pens.Black, this.rcWatermark);
                }
            }
            catch (Exception exception)
            {
                if (image != null)
                {
                    image.Dispose();
                }
                if (graphics != null)
                {
                    graphics.Dispose();
                }
                if (path != null)
                {
                    path.Dispose();
                }
                // Releases whatever was created before the failure, then rethrows with only the
                // original message.
                throw new Exception(exception.Message);
            }
        }
    }

    /// <summary>
    /// Serializable snapshot of a page background's layout, tile index and visibility, used to
    /// recreate the background.
    /// </summary>
    [Serializable]
    public class ViewTemplateBackground : ViewTemplate
    {
        public ViewPageBackground.Layout layout;

        public int tileIndex;

        public ElementVisibility Visibility;

        public ViewTemplateBackground(ViewPageBackground eBackground)
        {
            this.layout = eBackground.layout;
            this.tileIndex = eBackground.tileIndex;
            this.Visibility = eBackground.Visibility;
        }

        public ViewPageObject NewObject(ViewControl cView1)
        {
            try
            {
                // The new background receives the three stored values after construction.
                return new ViewPageBackground(cView1, false) { layout = this.layout, tileIndex = this.tileIndex, Visibility = this.Visibility };
            }
            catch (Exception exception)
            {
                Messages.ShowErrorForm(exception);
                // Returns null on failure, so callers must check the result.
                return null;
            }
        }
    }

    [Serializable]
    public class EffectTransparency : Effect
    {
        /// <summary>
        /// Stores the transparency as the effect value and sets the base flags for this effect.
        /// </summary>
        public EffectTransparency(float transparency)
        {
            this.effectValue = transparency;
            this.bNoImageProcess = true;
            this.bShowTrackbar = true;
        }
    }

    [Serializable]
    public class EffectEmboss : Effect
    {
        public EffectEmboss(float value)
        {
            this.effectValue = value;
            this.bReverseEffect = true;
            this.bProcessHighQuality = true;
        }

        public bool Emboss(Bitmap bmSource, ref Bitmap bmDest)
        {
            try
            {
                // A zero strength means no emboss: the source is copied into a fresh destination
                // after disposing the old one. With a null source, bmDest is left untouched and
                // the call still returns true.
                if (this.effectValue == 0f)
                {
                    if (bmSource != null)
                    {
                        if (bmDest != null)
                        {
                            bmDest.Dispose();
                        }
                        if ((bmDest = BitmapSafe.New(bmSource, false)) == null)
                        {
                            return false;
                        }
                    }
                    return true;
                }
                ConvMatrix m = new ConvMatrix();
                // The kernel subtracts the top row from the bottom row with a zero centre, so a
                // flat region sums to zero and comes out at the 127 offset before any scaling
                // Conv3x3 applies.
                m.TopLeft = m.TopMid = m.TopRight = -1;
                m.MidLeft = m.Pixel = m.MidRight = 0;
                m.BottomLeft = m.BottomMid = m.BottomRight = 1;
                m.Offset = 127;
                if (!EffectSupport.Conv3x3(bmSource, bmDest, m))
                {
                    return false;
                }
                return true;
            }
            catch (Exception exception)
            {
                // Errors are shown to the user and reported as false rather than thrown.
                Messages.ShowErrorForm(exception);
                return false;
            }
        }
    }
}
