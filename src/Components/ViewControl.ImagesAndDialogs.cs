/*
 * Renders a view page to bitmaps and opens the dialogs that act on that page: save as image,
 * print, page setup, email, collage mall, new, register, Facebook and about. GetThumbnail and
 * GetImage both draw the page background and then each visible child with one shared transform
 * chain. For children they draw the rotation, then the child's translation, then the scale from
 * page units to output pixels. SaveAsImage and the dialog openers depend on those two methods, and
 * most dialog openers pause the image thread around them with StopImageThread and
 * StartImageThread. Page resizing runs through PageSizeChanged. It first stretches the page back
 * to ePage.sizeOriginal and then forward to the new size, so each resize starts from the original
 * layout. The dialog forms are kept in fields and built lazily.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;

using Telerik.WinControls;
using Telerik.WinControls.UI;

using OBLARIA.Properties;
using OBLARIA.App_Code;
using OBLARIA.Forms;

namespace OBLARIA.Components
{
    public partial class ViewControl : RadControl
    {
        /// <summary>
        /// Draws the page from the children's existing BitmapMain images, scaled into finalSize. A
        /// non-empty printSize switches to print preview mode. In that mode the output covers the
        /// whole printed sheet, fitted to finalSize, and the page is placed inside it at
        /// printPageBounds scaled to the same ratio. Any exception disposes the partial bitmap,
        /// shows the error form and returns null.
        /// </summary>
        public Bitmap GetThumbnail(Size finalSize, Size printSize, Rectangle printPageBounds)
        {
            Bitmap bm = null;
            Graphics g = null;

            try
            {
                // Size.Empty as printSize means a plain thumbnail, and any other size means a
                // print preview.
                bool bPrinting = printSize != Size.Empty;
                Rectangle rcTotal, rcPage;
                if (bPrinting)
                {
                    // ratioThumbnail maps sheet coordinates to thumbnail pixels. For example, if
                    // the fitted sheet is 425x550 for a print size of 850x1100, the ratio is 0.5
                    // on both axes.
                    rcTotal = new Rectangle(Point.Empty, Size.Round(ViewSupport.AdjustAspectRatio(printSize, finalSize)));
                    SizeF ratioThumbnail = new SizeF((float)rcTotal.Width / (float)printSize.Width, (float)rcTotal.Height / (float)printSize.Height);
                    rcPage = printPageBounds;
                    // X and Y are rounded up and Width and Height are truncated, so the scaled
                    // page stays inside the sheet. With a ratio of 0.5, bounds (25, 25, 800, 1050)
                    // become (13, 13, 400, 525).
                    rcPage.X = (int)Math.Ceiling((double)rcPage.X * (double)ratioThumbnail.Width);
                    rcPage.Y = (int)Math.Ceiling((double)rcPage.Y * (double)ratioThumbnail.Height);
                    rcPage.Width = (int)(rcPage.Width * ratioThumbnail.Width);
                    rcPage.Height = (int)(rcPage.Height * ratioThumbnail.Height);
                }
                else
                {
                    // Without printing, the page fills the bitmap from its origin, so rcPage and
                    // rcTotal are the same rectangle.
                    rcPage = new Rectangle(Point.Empty, Size.Round(ViewSupport.AdjustAspectRatio(ePage.Size, finalSize)));
                    rcTotal = rcPage;
                }
                // The 32bpp ARGB format is required because SetTransparency edits the alpha byte
                // of 32-bit pixels.
                bm = BitmapSafe.New(rcTotal.Width, rcTotal.Height, PixelFormat.Format32bppArgb, true);
                g = Graphics.FromImage(bm);
                // ratio converts page units to pixels of rcPage. It is used as the last scale step
                // of every child's transform.
                SizeF ratio = new SizeF((float)rcPage.Width / (float)ePage.Size.Width, (float)rcPage.Height / (float)ePage.Size.Height);

                if (bPrinting)
                {
                    // Only the print preview fills the whole sheet white, because there the page
                    // does not cover the sheet's margins.
                    g.FillRectangle(Brushes.White, rcTotal);
                }
                // A hidden page background is replaced by plain white inside rcPage. A failed
                // render throws, which reaches the catch below.
                if (ePage.bVisible)
                {
                    if (!RenderViewPage.RenderPage(g, rcPage, ePage))
                    {
                        throw new Exception("RenderViewPage.RenderPage");
                    }
                }
                else
                {
                    g.FillRectangle(Brushes.White, rcPage);
                }

                // Clipping to rcPage stops children that reach past the page edge from drawing
                // into the sheet margins.
                g.SetClip(rcPage);
                foreach (ViewPageObject eChild in ePage.Children)
                {
                    if (eChild.BitmapMain != null && eChild.Visibility == ElementVisibility.Visible)
                    {
                        // The transforms are appended, so a child is rotated about its own origin
                        // first, then moved by its DX and DY, then scaled to pixels. In the print
                        // preview it is finally offset to where the page sits on the sheet.
                        g.ResetTransform();
                        g.RotateTransform(eChild.AngleTransform, MatrixOrder.Append);
                        g.TranslateTransform(eChild.Transform.DX, eChild.Transform.DY, MatrixOrder.Append);
                        g.ScaleTransform(ratio.Width, ratio.Height, MatrixOrder.Append);
                        if (bPrinting)
                        {
                            g.TranslateTransform(rcPage.X, rcPage.Y, MatrixOrder.Append);
                        }
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        if (eChild.Opacity < 1.0)
                        {
                            // A clone is faded so that SetTransparency does not change the child's
                            // own BitmapMain. The clone is disposed right after drawing.
                            Bitmap bmOpacity = (Bitmap)eChild.BitmapMain.Clone();
                            ViewControl.SetTransparency(ref bmOpacity, eChild.Opacity);
                            // The image is drawn at 0,0 in the child's own coordinates, at the
                            // child's Bounds size, and the transform above places it on the page.
                            g.DrawImage(bmOpacity, 0, 0, eChild.Bounds.Width, eChild.Bounds.Height);
                            bmOpacity.Dispose();
                        }
                        else
                        {
                            g.DrawImage(eChild.BitmapMain, 0, 0, eChild.Bounds.Width, eChild.Bounds.Height);
                        }
                    }
                }

                if (bPrinting)
                {
                    // When Program.bExpired is set, the print preview gets a watermark over the
                    // page area.
                    if (Program.bExpired)
                    {
                        ViewWatermark eWatermark = new ViewWatermark(rcPage, this, ImageType.Print);
                        eWatermark.DrawWatermark(g, false);
                    }
                }

                g.Dispose();
                return bm;
            }
            catch (Exception ex)
            {
                // Either object may still be null if the failure happened before it was created.
                if (g != null)
                {
                    g.Dispose();
                }
                if (bm != null)
                {
                    bm.Dispose();
                }
                Messages.ShowErrorForm(ex);
                return null;
            }
        }

        /// <summary>
        /// Renders the page at the requested output DPI, builds shadows fresh from their parents,
        /// and draws the watermark. It returns null when no DPI step succeeds. On any failure it
        /// frees what it has made, forces a garbage collection and calls itself again at a lower
        /// DPI. The steps go 300, then 150, then 96, then 72, and any other DPI that fails returns
        /// null.
        /// </summary>
        public static Bitmap GetImage(ViewControl cView, Size dpiOut, ImageType imageType)
        {
            Bitmap bm = null;
            Graphics g = null;
            ObjectImages images = null;
            try
            {
                Rectangle rcTotalLocal;
                if (imageType == ImageType.EmailCollage)
                {
                    // An email collage is fitted into a square box that grows with the output DPI.
                    // At 300 DPI the box is 1500x1500, and at 150 DPI it is 750x750.
                    rcTotalLocal = new Rectangle(Point.Empty, Size.Round(ViewSupport.AdjustAspectRatio(cView.ePage.Size, new Size((int)((dpiOut.Width / 300f) * 1500f), (int)((dpiOut.Width / 300f) * 1500f)))));
                }
                else
                {
                    // Other image types convert page units to pixels as size / 10000 × DPI. A page
                    // width of 85000 at 300 DPI gives 2550 pixels.
                    rcTotalLocal = new Rectangle(Point.Empty, new Size((int)((cView.ePage.Size.Width / 10000f) * dpiOut.Width), (int)((cView.ePage.Size.Height / 10000f) * dpiOut.Height)));
                }

                // The watermark object derives both the final bitmap size (rcTotalDevice) and the
                // page rectangle inside it (rcPageDevice) from rcTotalLocal. The bitmap is sized
                // from those results, not from rcTotalLocal.
                ViewWatermark eWatermark = new ViewWatermark(rcTotalLocal, cView, imageType);
                Rectangle rcTotal = eWatermark.rcTotalDevice;
                Rectangle rcPage = eWatermark.rcPageDevice;

                SizeF ratio = new SizeF((float)rcPage.Width / (float)cView.ePage.Size.Width,
                    (float)rcPage.Height / (float)cView.ePage.Size.Height);

                // The bitmap's DPI metadata is set to the output DPI. Without it, a saved file
                // would carry a default resolution that does not match the pixel size.
                bm = BitmapSafe.New(rcTotal.Width, rcTotal.Height, PixelFormat.Format32bppArgb, true);
                bm.SetResolution(dpiOut.Width, dpiOut.Height);
                g = Graphics.FromImage(bm);

                // This check reads Settings.Default.ImageFormat, which ShowFormSaveAsImage sets
                // before saving. For PNG the margins stay transparent.
                if (Settings.Default.ImageFormat != ImageFormat.Png)
                {
                    //Fill in the margins with white
                    g.FillRectangle(Brushes.White, rcTotal);
                }

                //Paint the page background
                if (cView.ePage.bVisible)
                {
                    // Unlike GetThumbnail, a hidden page background leaves rcPage unfilled here.
                    if (!RenderViewPage.RenderPage(g, rcPage, cView.ePage))
                    {
                        throw new Exception();
                    }
                }

                // The clip keeps children inside the page rectangle, out of the margins added by
                // the watermark's layout.
                g.SetClip(rcPage);

                //Iterate to paint all children.
                foreach (ViewPageObject eChild in cView.ePage.Children)
                {
                    Bitmap bmLocal = null;
                    // A shadow is skipped when its parent is hidden or has an empty size.
                    // Otherwise the parent's images are rendered again at this output ratio, so
                    // the shadow matches the output resolution.
                    if (eChild is ViewPageShadow)
                    {
                        ViewPageObject eParent = ((ViewPageShadow)eChild).eParent;
                        if (eParent.Visibility != ElementVisibility.Visible || eParent.Size == Size.Empty)
                        {
                            continue;
                        }

                        //UPDATE SHADOW
                        double OldZoom = 0;
                        // A text parent's zoom is set to 0 only for the call to GetObjectImages,
                        // then put back to its old value.
                        if (eParent is ViewPageText)
                        {
                            ViewPageText oText = (ViewPageText)eParent;
                            OldZoom = oText.zoom;
                            oText.zoom = 0;
                        }
                        
                        // The images from the previous shadow are cleared before they are
                        // replaced, so only one set is held at a time.
                        if (images != null)
                        {
                            images.Clear();
                        }
                        
                        // The parent is rendered at its own size from the origin, using the
                        // page-to-pixel ratio. The bmShadow from the result is what gets drawn.
                        images = ViewThreadImage.GetObjectImages(eParent, new Rectangle(Point.Empty, eParent.Size), ratio, false);
                       
                        if (eParent is ViewPageText)
                        {
                            ((ViewPageText)eParent).zoom = OldZoom;
                        }

                        // The shadow's stream bitmaps are released after the new images are made.
                        eChild.DisposeStreamBitmaps();

                        // An exception stored in the result is thrown again. It reaches the catch
                        // block, which starts the lower-DPI retry.
                        if (images.exception != null)
                        {
                            throw images.exception;
                        }
                        bmLocal = images.bmShadow;
                    }
                    else
                    {
                        // A non-shadow child draws the bmMain from the images last fetched for a
                        // shadow's parent. Before any shadow has been handled, images is null and
                        // the child is not drawn.
                        if (images != null)
                        {
                            bmLocal = images.bmMain;
                        }
                    }
                    if (bmLocal != null && eChild.Visibility == ElementVisibility.Visible)
                    {
                        // The fade is applied in place to bmLocal. That bitmap belongs to images,
                        // which is cleared later.
                        if (eChild.Opacity < 1.0)
                        {
                            ViewControl.SetTransparency(ref bmLocal, eChild.Opacity);
                        }

                        // The transform order is the same as in GetThumbnail. The final offset to
                        // rcPage is always applied, because the page may sit inside margins.
                        g.ResetTransform();
                        g.RotateTransform(eChild.AngleTransform, MatrixOrder.Append);
                        g.TranslateTransform(eChild.Transform.DX, eChild.Transform.DY, MatrixOrder.Append);
                        g.ScaleTransform(ratio.Width, ratio.Height, MatrixOrder.Append);
                        g.TranslateTransform(rcPage.X, rcPage.Y, MatrixOrder.Append);
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        g.DrawImage(bmLocal, 0, 0, eChild.Bounds.Width, eChild.Bounds.Height);
                    }
                }

                //PAINT Watermark
                eWatermark.DrawWatermark(g, true);

                // The Graphics is disposed before the bitmap is returned, so the caller gets a
                // bitmap with no drawing context still attached.
                g.Dispose();

                if (images != null)
                {
                    images.Clear();
                }

                return bm;
            }
            catch
            {
                // Every exception lands here, including the ones thrown for a failed page render
                // and from images.exception.
                if (g != null)
                {
                    g.Dispose();
                }
                if (images != null)
                {
                    images.Clear();
                }
                if (bm != null)
                {
                    bm.Dispose();
                }
                // Memory is collected and finalizers are run before the retry, so the smaller
                // bitmap has freed memory to use.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                // A failure at 300 DPI retries at 150 DPI. That call can then fall back to 96 DPI
                // and then to 72 DPI, and a failure at 72 DPI returns null.
                if (dpiOut == new Size(300, 300))
                {
                    return ViewControl.GetImage(cView, new Size(150, 150), imageType);
                }
                else if (dpiOut == new Size(150, 150))
                {
                    return ViewControl.GetImage(cView, new Size(96, 96), imageType);
                }
                else if (dpiOut == new Size(96, 96))
                {
                    return ViewControl.GetImage(cView, new Size(72, 72), imageType);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Asks for a file name, works out the image format from its extension, stores that format
        /// in the settings, and saves the page at up to 300 DPI. The image thread is paused while
        /// saving.
        /// </summary>
        private void ShowFormSaveAsImage(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = Resources.FilterSaveAsImage;
                sfd.Title = Resources.SaveAsImage;
                sfd.InitialDirectory = Settings.Default.directorySaveAsImage;
                sfd.FileName = Resources.Untitled;
                sfd.AddExtension = true;

                // FilterIndex counts from 1. These values preselect the filter entry that matches
                // the last format used. Any other format leaves the dialog's default selection.
                ImageFormat format = Settings.Default.ImageFormat;
                if (format == ImageFormat.Jpeg)
                {
                    sfd.FilterIndex = 1;
                }
                else if (format == ImageFormat.Png)
                {
                    sfd.FilterIndex = 2;
                }
                else if (format == ImageFormat.Tiff)
                {
                    sfd.FilterIndex = 3;
                }
                else if (format == ImageFormat.Bmp)
                {
                    sfd.FilterIndex = 4;
                }
                else if (format == ImageFormat.Gif)
                {
                    sfd.FilterIndex = 5;
                }
  
                // Cancelling the dialog returns before any setting or thread state has changed.
                if (sfd.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // The lowercased name is matched on its ending without the dot, so "photo.JPEG" is
                // saved as JPEG. A name with no known ending shows a message and saves nothing.
                string sNewName = sfd.FileName.ToLower();
                if (sNewName.EndsWith("jpg") || sNewName.EndsWith("jpeg"))
                {
                    Settings.Default.ImageFormat = ImageFormat.Jpeg;
                }
                else if (sNewName.EndsWith("png"))
                {
                    Settings.Default.ImageFormat = ImageFormat.Png;
                }
                else if (sNewName.EndsWith("tif") || sNewName.EndsWith("tiff"))
                {
                    Settings.Default.ImageFormat = ImageFormat.Tiff;
                }
                else if (sNewName.EndsWith("bmp") || sNewName.EndsWith("dib"))
                {
                    Settings.Default.ImageFormat = ImageFormat.Bmp;
                }
                else if (sNewName.EndsWith("gif"))
                {
                    Settings.Default.ImageFormat = ImageFormat.Gif;
                }
                else
                {
                    MessageBox.Show("Invalid Image Format.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (TopLevelControl != null)
                {
                    TopLevelControl.Cursor = Cursors.WaitCursor;
                }

                // StopImageThread's result decides below whether the thread is started again, so a
                // thread that was not running stays stopped.
                bool bStopped = StopImageThread();

                if (SaveAsImage(this, sfd.FileName, Settings.Default.ImageFormat, ImageType.SaveAsImage))
                {
                    // On success, the folder is remembered as the text before the last directory
                    // separator in the chosen path.
                    Settings.Default.directorySaveAsImage = sfd.FileName.Substring(0, sfd.FileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
                }
                else
                {
                    // On failure the cursor is reset before the message box, so the wait cursor is
                    // not shown while the message is up.
                    if (TopLevelControl != null)
                    {
                        TopLevelControl.Cursor = Cursors.Default;
                    }
                    MessageBox.Show("There was a problem saving the image due to low memory.\r\nPlease close all other programs and try again.", "Low Memory", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                if (bStopped)
                {
                    StartImageThread(true);
                }

                if (TopLevelControl != null)
                {
                    TopLevelControl.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Renders the page at 300 DPI, or at the lower DPI that GetImage falls back to, and writes
        /// it to path in imageFormat. It returns false when rendering fails or when any exception
        /// is thrown while writing. An existing file at path is overwritten by File.Create.
        /// </summary>
        public static bool SaveAsImage(ViewControl cView, string path, ImageFormat imageFormat, ImageType imageType)
        {
            Bitmap bmBig = null;
            try
            {
                bmBig = GetImage(cView, new Size(300, 300), imageType);
                if (bmBig == null)
                {
                    return false;
                }
                // The using block closes the file stream before the bitmap is disposed.
                using (System.IO.FileStream fs = System.IO.File.Create(path)) bmBig.Save(fs, imageFormat);
                bmBig.Dispose();
                return true;
            }
            catch
            {
                if (bmBig != null)
                {
                    bmBig.Dispose();
                }
                return false;
            }
        }

        /// <summary>
        /// Multiplies every pixel's alpha by opacity, working in place on a 32bpp ARGB bitmap
        /// through unsafe pointers. A null bitmap is left alone. For example, an alpha of 200 at an
        /// opacity of 0.5 becomes 200 / 255 × 127.5 = 100.
        /// </summary>
        public static void SetTransparency(ref Bitmap bm, double opacity)
        {
            if (bm == null)
            {
                return;
            }
            unsafe
            {
                // ratio is the highest alpha any pixel can reach, opacity × 255.
                float ratio = (float)(opacity * 255.0);
                int bytesPerPixel = 4;//32bpp == 4 bytes per pixel

                // The bits are locked as Format32bppArgb, so the loop can step 4 bytes per pixel
                // and treat byte 3 of each pixel as alpha.
                BitmapData bmd = bm.LockBits(new Rectangle(0, 0, bm.Width, bm.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

                int heightInPixels = bm.Height;
                int widthInBytes = bm.Width * bytesPerPixel;
                // Each row is walked by width × 4 bytes. The pointer then moves by Stride, because
                // rows can be padded past their pixel data.
                byte* ptr = (byte*)bmd.Scan0;

                for (int y = 0; y < heightInPixels; y++)
                {
                    //Each pixel is Blue, Green, Red, Alpha
                    int x = 0;
                    while (x < widthInBytes)
                    {
                        //Scale the alpha byte of the pixel by the opacity
                        ptr[x + 3] = (byte)((ptr[x + 3] / 255f) * ratio);
                        x += bytesPerPixel;
                    }

                    ptr += bmd.Stride;
                }

                // The bits must be unlocked before the bitmap is drawn or disposed.
                bm.UnlockBits(bmd);
            }
        }

        /// <summary>
        /// Places form manually before it is shown. With a menu item or null as the parent it is
        /// centered on the top-level window, and otherwise it opens just below the parent element.
        /// Without a top-level window in the centering case, the form's position is left unchanged.
        /// </summary>
        public void SetFormStartPosition(RadElement parentElement, Form form)
        {
            try
            {
                Point startLocation;
                if (parentElement is RadMenuItem || parentElement == null)
                {
                    if (TopLevelControl == null)
                    {
                        return;
                    }
                    //Center the smaller form in the larger one
                    Rectangle rcParent = TopLevelControl.Bounds;
                    // For example, parent edges at 100 and 900 give a center of 500, so a form 400
                    // wide starts at X = 300.
                    startLocation = new Point(((rcParent.Left + rcParent.Right) / 2) - (form.Width / 2),
                       (rcParent.Top + rcParent.Bottom) / 2 - (form.Height / 2));
                }
                else
                {
                    //Show the form right below the parent element
                    startLocation = parentElement.PointToScreen(new Point(0, parentElement.Bounds.Height));
                    //offset by 6 so that the form will not overlap the RadRibbonBar button
                    startLocation.Offset(6, 6);
                }

                // The right and bottom edges are kept inside the working area. With a width of
                // 1920, a form 500 wide at X = 1600 moves to X = 1420.
                if (startLocation.X + form.Width > SystemInformation.WorkingArea.Width)
                {
                    startLocation.X = SystemInformation.WorkingArea.Width - form.Width;
                }
                if (startLocation.Y + form.Height > SystemInformation.WorkingArea.Height)
                {
                    startLocation.Y = SystemInformation.WorkingArea.Height - form.Height;
                }

                form.StartPosition = FormStartPosition.Manual;
                form.Location = startLocation;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Maps an event sender to the element that dialogs are placed against. A RadButton gives
        /// its RootElement, a RadMenuItem gives itself, and anything else gives null, which makes
        /// SetFormStartPosition center the form.
        /// </summary>
        public RadElement GetParentElement(object sender)
        {
            try
            {
                if (sender is RadButton)
                {
                    return ((RadButton)sender).RootElement;
                }
                else if (sender is RadMenuItem)
                {
                    return (RadMenuItem)sender;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return null;
            }
        }

        /// <summary>
        /// Opens the page setup form without blocking the caller. Nothing happens when no page is
        /// loaded.
        /// </summary>
        private void ShowFormPageSetup(object sender, EventArgs e)
        {
            try
            {
                if (ePage == null)
                {
                    return;
                }

                RadElement eParent = GetParentElement(sender);

                // InitializeFormPageSetup must run first, because SetFormStartPosition uses
                // formPageSetup.
                InitializeFormPageSetup(eParent);
                SetFormStartPosition(eParent, formPageSetup);
                formPageSetup.Visible = true;
                formPageSetup.BringToFront();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Builds the page setup form once and hooks its PageSizeChanged event to this control.
        /// Later calls only update the parent element it is shown against, so the handler is
        /// attached only once.
        /// </summary>
        private void InitializeFormPageSetup(RadElement parentElement)
        {
            try
            {
                if (formPageSetup != null)
                {
                    formPageSetup.parentElement = parentElement;
                    return;
                }

                formPageSetup = new FormPageSetup(parentElement, (Form)TopLevelControl, this);
                formPageSetup.PageSizeChanged +=new FormPageSetup.PageSizeEventHandler(PageSizeChanged);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Forward stretch: it also updates the zoom limits before resizing.
        /// </summary>
        private void StretchPage(Size newSize)
        {
            StretchPage(newSize, false);
        }

        /// <summary>
        /// This function sets the zoom limits for the given page size
        /// </summary>
        private void SetZoomLimits(Size sizePage)
        {
            // Without a listener on ZoomLimitsChanged, nothing is computed. Each limit is a
            // percentage: the width of the page adjusted to a monitor-based box, divided by the
            // page width at 300 DPI, times 100. The upper box is 1.5 times the primary monitor,
            // and the lower box is a square of 0.2 times the monitor height.
            if (ZoomLimitsChanged != null)
            {
                Size size300dpi = InchesToDevice(sizePage, ScaleWithoutZoom);
                SizeF primaryMonitorSize = SystemInformation.PrimaryMonitorSize;

                SizeF sizeMax = ViewSupport.AdjustAspectRatio(size300dpi, 
                    new SizeF(primaryMonitorSize.Width * 1.5f, primaryMonitorSize.Height * 1.5f));

                SizeF sizeMin = ViewSupport.AdjustAspectRatio(size300dpi,
                    new SizeF(primaryMonitorSize.Height * .2f, primaryMonitorSize.Height * .2f));

                // For example, an adjusted width of 1275 against a page width of 2550 gives a
                // limit of 50.
                Int32 iMax = (Int32)((sizeMax.Width / size300dpi.Width) * 100.0f);
                Int32 iMin = (Int32)((sizeMin.Width / size300dpi.Width) * 100.0f);

                ZoomLimitsChanged(iMin, iMax);
            }
        }

        /// <summary>
        /// This function will stretch the Page and its objects to fit the new resolution size
        /// </summary>
        /// <param name="newPageSize">The new size of the Page</param>
        private void StretchPage(Size newPageSize, bool bReverse)
        {
            try
            {
                // Zoom limits are updated even when the size is unchanged, because that check
                // comes after this call.
                if (!bReverse)
                {
                    SetZoomLimits(newPageSize);
                }

                if (ePage.Size == newPageSize)
                {
                    return;
                }
                //First stop the image thread so it won't interfere with the UI
                StopImageThread();

                //Compare the aspect ratios so the objects can be scaled appropriately
                double inAspectRatio = (double)ePage.Size.Width / (double)ePage.Size.Height;
                double outAspectRatio = (double)newPageSize.Width / (double)newPageSize.Height;

                // The forward stretch scales by the axis that keeps the old layout inside the new
                // page and centers it. The reverse stretch picks the other axis, which undoes the
                // forward stretch exactly. From 1000x500 to 800x800, the forward scale is 0.8 with
                // an offset of (0, 200). Back from 800x800 to 1000x500, the reverse scale is 1.25
                // with an offset of (0, -250), and 1.25 × (0.8y + 200) − 250 = y.
                PointF dScale;
                //we need to scale up in the like axis
                if (bReverse)
                {
                    if (inAspectRatio < outAspectRatio) //Scale on the width axis by widths
                    {
                        dScale = new PointF((float)newPageSize.Width / (float)ePage.Size.Width, (float)newPageSize.Width / (float)ePage.Size.Width);
                    }
                    else //Scale on the height axis by heights
                    {
                        dScale = new PointF((float)newPageSize.Height / (float)ePage.Size.Height, (float)newPageSize.Height / (float)ePage.Size.Height);
                    }
                }
                else
                {
                    if (inAspectRatio > outAspectRatio) //Scale on the width axis by widths
                    {
                        dScale = new PointF((float)newPageSize.Width / (float)ePage.Size.Width, (float)newPageSize.Width / (float)ePage.Size.Width);
                    }
                    else //Scale on the height axis by heights
                    {
                        dScale = new PointF((float)newPageSize.Height / (float)ePage.Size.Height, (float)newPageSize.Height / (float)ePage.Size.Height);
                    }
                }

                //Now scale it
                SizeF newPageSizeF = new SizeF(ePage.Size.Width * dScale.X, ePage.Size.Height * dScale.Y);//this is the overall page size with transformed children
                // The translation centers the uniformly scaled layout on the new page. It is
                // negative when the layout overflows.
                PointF translation = new PointF((newPageSize.Width - newPageSizeF.Width) / 2, (newPageSize.Height - newPageSizeF.Height) / 2);//translate all bounding boxes by this amount

                // The page size is set before the children are moved. Assigning the background's
                // layout to itself redraws the background at that size.
                ePage.Size = newPageSize;
                eBackground.layout = eBackground.layout;//repaint the background

                foreach (RadElement eChild in ePage.Children)
                {
                    // The background is skipped here because it follows the page size. Children
                    // with an empty size are skipped as well, since they have no corners to move.
                    if ((eChild is ViewPageBackground) || eChild.Size == Size.Empty)
                    {
                        continue; //skip the Page background
                    }
                    //Get 4 child transformed points
                    ViewPageObject eObject = (ViewPageObject)eChild;
                    // The child's four transformed corners already include its rotation, so
                    // scaling and moving the points keeps rotated children in place.
                    PointF[] ptArray = eObject.GetTransformedPoints(new RectangleF(PointF.Empty, eObject.Size));

                    //Transform the child to the new current Page size
                    Matrix eTransform = new Matrix();
                    eTransform.Scale(dScale.X, dScale.Y, MatrixOrder.Append);
                    eTransform.Translate(translation.X, translation.Y, MatrixOrder.Append);
                    eTransform.TransformPoints(ptArray);

                    //Retrieve the bounding box of the child from the transformed points.
                    GraphicsPath gSize = new GraphicsPath();
                    gSize.AddLines(ptArray);
                    // The new location is the top-left of the box that encloses all four moved
                    // corners, rounded to whole pixels.
                    Point newChildLocation = Point.Round(gSize.GetBounds().Location);
                    gSize.Dispose();

                    //Retrieve the Width and the Height of child
                    float xWidth = Math.Abs(ptArray[0].X - ptArray[1].X);
                    float yWidth = Math.Abs(ptArray[0].Y - ptArray[1].Y);
                    float xHeight = Math.Abs(ptArray[1].X - ptArray[2].X);
                    float yHeight = Math.Abs(ptArray[1].Y - ptArray[2].Y);
                    // The width is the distance from corner 0 to corner 1, and the height is the
                    // distance from corner 1 to corner 2. This gives the unrotated size even for a
                    // rotated child, so a side 100 long becomes 80 at a scale of 0.8.
                    Size newChildSize = new Size((int)Math.Sqrt(xWidth * xWidth + yWidth * yWidth),
                      (int)Math.Sqrt(xHeight * xHeight + yHeight * yHeight));

                    eChild.Bounds = new Rectangle(newChildLocation, newChildSize);

                    // A text child's zoom is reset to 0 after its bounds change.
                    if (eChild is ViewPageText)
                    {
                        ((ViewPageText)eChild).zoom = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Handles a new page size from the page setup form. The page is first stretched back to
        /// sizeOriginal with the reverse stretch, then stretched forward to newSize. Each resize
        /// therefore starts from the original layout, not from the previous resized one.
        /// </summary>
        private void PageSizeChanged(Size newSize, bool bRedraw)
        {
            try
            {
                if (ePage.Size != ePage.sizeOriginal)
                {
                    StretchPage(ePage.sizeOriginal, true);
                    ePage.UpdateLayout();
                }
                // The forward call also resets the zoom limits, and MaximizeZoom then fits the
                // view to them.
                StretchPage(newSize);
                MaximizeZoom(false);
                ePage.UpdateLayout();
                // With bRedraw set, the image thread runs twice. The first run has only the
                // background flagged for redraw, and the second has only the children flagged.
                if (bRedraw)
                {
                    foreach (ViewPageObject eChild in ePage.Children)
                    {
                        eChild.bRedrawMainImage = false;
                    }
                    eBackground.bRedrawMainImage = true;
                    StartImageThread(false, false);

                    foreach (ViewPageObject eChild in ePage.Children)
                    {
                        eChild.bRedrawMainImage = true;
                    }
                    eBackground.bRedrawMainImage = false;
                    // The children's flags are set after the background pass has started, so the
                    // second start redraws the children.
                    StartImageThread(true, true);
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Opens the print dialog modally. It does nothing when no printers are installed or no
        /// page is loaded. A running image thread is stopped and restarted with both arguments
        /// false before the dialog opens.
        /// </summary>
        public void ShowFormPrint(object sender, System.EventArgs args)
        {
            try
            {
                if (PrinterSettings.InstalledPrinters.Count == 0)
                {
                    MessageBox.Show("There are currently no printers installed on your computer.", 
                        "No Printers Found", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (ePage == null)
                {
                    return;
                }

                RadElement eParent = GetParentElement(sender);

                InitializeFormPrint(eParent);
                SetFormStartPosition(eParent, formPrint);

                if (StopImageThread())
                {
                    StartImageThread(false, false);
                }

                formPrint.ShowDialog();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Builds the print form once. Later calls only point it at the new parent element.
        /// </summary>
        private void InitializeFormPrint(RadElement parentElement)
        {
            try
            {
                if (formPrint != null)
                {
                    formPrint.parentElement = parentElement;
                    return;
                }

                formPrint = new FormPrint(this, parentElement);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Shows the New dialog centered on the window. Afterwards a page always exists, either the
        /// loaded template or a default one.
        /// </summary>
        public void ShowFormNew()
        {
            try
            {
                InitializeFormNew();
                SetFormStartPosition(null, formNew);
                if (formNew.ShowDialog() == DialogResult.OK)
                {
                    // If loading fails with no page left, the default template is added (a
                    // cancelled "Save changes?" keeps the page); on cancel a default is loaded
                    // only when no page exists, so there is always a page.
                    if (!LoadTemplate(formNew.path, true) && ePage == null)
                    {
                        AddDefaultTemplate();
                    }
                }
                else
                {
                    if (ePage == null)
                    {
                        LoadDefaultTemplate();
                    }
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Builds the New form once with the default template path. It keeps no parent element,
        /// because it is always centered.
        /// </summary>
        private void InitializeFormNew()
        {
            try
            {
                if (formNew != null)
                {
                    return;
                }

                formNew = new FormNew(pathDefaultTemplate, this);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Opens the email dialog with a fresh page thumbnail. Nothing happens when no page is
        /// loaded.
        /// </summary>
        private void ShowFormEmail(object sender, EventArgs args)
        {
            try
            {
                if (ePage == null)
                {
                    return;
                }

                RadElement eParent = GetParentElement(sender);

                InitializeFormEmail(eParent);
                SetFormStartPosition(eParent, formEmail);

                if (StopImageThread())
                {
                    StartImageThread(false, false);
                }

                // The thumbnail is made after the image thread restart above, and a new one is
                // passed in each time the dialog opens.
                formEmail.ResetDialog(GetThumbnail(new Size(300, 300)));
                formEmail.ShowDialog(TopLevelControl);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Opens the collage mall dialog modally for the current page.
        /// </summary>
        private void ShowCollageMall(object sender, EventArgs args)
        {
            try
            {
                if (ePage == null)
                {
                    return;
                }

                RadElement eParent = GetParentElement(sender);

                InitializeFormMall(eParent);
                SetFormStartPosition(eParent, formMall);

                if (StopImageThread())
                {
                    StartImageThread(false, false);
                }
                
                formMall.ShowDialog(TopLevelControl);
                // The collage mall form is disposed and cleared after each use, so the next call
                // builds a new one.
                formMall.Dispose();
                formMall = null;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Builds the collage mall form when none exists. Otherwise it only updates the parent
        /// element.
        /// </summary>
        private void InitializeFormMall(RadElement parentElement)
        {
            try
            {
                if (formMall != null)
                {
                    formMall.parentElement = parentElement;
                    return;
                }

                formMall = new FormMall(this, parentElement);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Builds the email form once. Later calls only update the element it is shown against.
        /// </summary>
        private void InitializeFormEmail(RadElement parentElement)
        {
            try
            {
                if (formEmail != null)
                {
                    formEmail.parentElement = parentElement;
                    return;
                }

                formEmail = new FormEmail(this, parentElement);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Shows the register form without blocking. It is built once and reused, and receives a
        /// new parent form and message ID on every call.
        /// </summary>
        public void ShowFormRegister(Form _parentForm, Int32 _messageID)
        {
            try
            {
                if (formRegister == null)
                {
                    formRegister = new FormRegister(this);
                }

                // These fields are set before every show, so a reused form has the current
                // caller's values.
                formRegister.parentForm = _parentForm;
                formRegister.messageID = _messageID;

                SetFormStartPosition(null, formRegister);
                formRegister.Visible = true;
                formRegister.BringToFront();
                // On Mono a modal dialog's loop disables every other window, this one too when it
                // was made before the dialog or shown from its Shown event (print). Once the loop
                // runs, the prompt takes clicks again.
                formRegister.BeginInvoke((MethodInvoker)delegate { formRegister.Enabled = false; formRegister.Enabled = true; });
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }
      
        /// <summary>
        /// Opens the Facebook dialog with a page thumbnail. It first checks for an internet
        /// connection and, on first use, connects the service with stream read and publish
        /// permissions. The service is kept between calls once a session key has been obtained.
        /// </summary>
        public void ShowFormFacebook(object sender, System.EventArgs args)
        {
            try
            {
                if (ePage == null)
                {
                    return;
                }

                // With no connection, the method returns before any service or form is created.
                if (!NetworkConnections.CheckInternet(true))
                {
                    return;
                }

                RadElement eParent = GetParentElement(sender);

                if (facebookService == null)
                {
                    facebookService = new Facebook.FacebookService();

                    facebookService.ApplicationKey = Resources.FBApplicationKey;
                    facebookService.SessionKey = "";

                    facebookService.ConnectToFacebook(
                        new System.Collections.Generic.List<Facebook.Enums.ExtendedPermissions>(new[]
                        {
                            Facebook.Enums.ExtendedPermissions.read_stream,
                            Facebook.Enums.ExtendedPermissions.publish_stream,
                        }));

                    // An empty session key after connecting means no session was made. The failure
                    // message is shown only when the user did not cancel.
                    if (facebookService.SessionKey == "")
                    {
                        if (!facebookService.bCancel)
                        {
                            MessageBox.Show("Oops! We weren't able to connect to Facebook.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        // Clearing the service makes the next call connect again, instead of
                        // reusing the service that failed.
                        facebookService = null;
                        return;
                    }
                }

                if (formFacebook == null)
                {
                    formFacebook = new FormFacebook(this);
                }

                // The form is reused, but it is given the current service on every call.
                formFacebook.facebookService = facebookService;

                if (StopImageThread())
                {
                    StartImageThread(false, false);
                }

                // A new thumbnail is made after the image thread restart, as in ShowFormEmail.
                formFacebook.ResetDialog(GetThumbnail(new Size(300, 300)));

                SetFormStartPosition(eParent, formFacebook);
                formFacebook.ShowDialog();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Shows the about form without blocking, centered on the window. It needs a top-level
        /// window to own it, and it is built once.
        /// </summary>
        public void ShowFormAbout()
        {
            try
            {
                if (TopLevelControl == null)
                {
                    return;
                }

                if (formAbout == null)
                {
                    formAbout = new FormAbout((Form)TopLevelControl, this);
                }

                SetFormStartPosition(null, formAbout);
                formAbout.Visible = true;
                formAbout.BringToFront();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }
    }
}
