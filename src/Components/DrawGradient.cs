/*
 * Renders a gradient fill, configured from a ViewPage's colors, style, angle and number of colors,
 * onto a caller's Graphics. The constructor puts one FillPrimitive the size of the target
 * rectangle into the control's element tree, and DrawOnGraphics prints the control either straight
 * onto the target or, for another scale, into a bitmap that is then stretched into the rectangle.
 */
using System;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using OBLARIA.App_Code;

namespace OBLARIA.Components
{
    public class DrawGradient : RadControl
    {

        /// <summary>
        /// Target rectangle in the caller's coordinates; its size also sets the control and fill
        /// size.
        /// </summary>
        Rectangle rcBounds;
        FillPrimitive eFill = new FillPrimitive();

        public DrawGradient(Rectangle _rcBounds, ViewPage ePage)
        {
            try
            {
                rcBounds = _rcBounds;
                Size = rcBounds.Size;
                eFill.Size = rcBounds.Size;
                eFill.BackColor = ePage.color1;
                eFill.BackColor2 = ePage.color2;
                eFill.GradientStyle = ePage.GradientStyle;
                eFill.GradientAngle = ePage.GradientAngle;
                eFill.NumberOfColors = ePage.NumberOfColors;
                RootElement.Children.Add(eFill);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Scale is a percentage; returns true when drawing finished and false after any exception,
        /// once the objects it created are disposed.
        /// </summary>
        public bool DrawOnGraphics(Graphics gDest, int scale)
        {
            Graphics gContainer = null;
            Graphics gBitmap = null;
            Bitmap bitmap = null;
            try
            {
                if (scale == 100)
                {
                    if (rcBounds.Location != Point.Empty)
                    {
                        eFill.Location = rcBounds.Location;
                        // This translation stays on gDest after the call returns.
                        gDest.TranslateTransform(rcBounds.X, rcBounds.Y);
                    }

                    gContainer = CreateGraphics();
                    PerformLayout();
                    OnPrint(new PaintEventArgs(gDest, rcBounds));
                }
                else
                {
                    // Example: scale 50 on a 200x100 control gives 100x50; Size is overwritten, so
                    // a later call scales from the already scaled size.
                    Size = new Size((int)(scale * 0.01 * Size.Width), (int)(scale * 0.01 * Size.Height));
                    eFill.Size = Size;
                    gContainer = CreateGraphics();
                    bitmap = BitmapSafe.New(Size.Width, Size.Height, PixelFormat.Format32bppArgb, true);
                    gBitmap = Graphics.FromImage(bitmap);
                    PerformLayout();
                    OnPrint(new PaintEventArgs(gBitmap, rcBounds));
                    gBitmap.Dispose();
                    // The scaled bitmap is stretched to the full target rectangle, so a lower
                    // scale gives a coarser gradient over the same area.
                    gDest.DrawImage(bitmap, rcBounds);
                    bitmap.Dispose();
                }
                gContainer.Dispose();
                return true;
            }
            catch
            {
                if (gContainer != null)
                    gContainer.Dispose();
                if (gBitmap != null)
                    gBitmap.Dispose();
                if (bitmap != null)
                    bitmap.Dispose();
                return false;
            }
        }

    }
}
