/*
 * Places a page background element on the page. Setting the layout recomputes Bounds at once:
 * Center fits the main stream's aspect ratio inside the page and centres it, and every other
 * layout fills the whole page. The element also holds an optional tile bitmap and tile index. The
 * constructor clears the main stream and can create a shadow that starts hidden.
 */
using System;
using System.Drawing;

using Telerik.WinControls;
using Telerik.WinControls.Paint;
using Telerik.WinControls.Primitives;

using OBLARIA.Components;

namespace OBLARIA.App_Code
{
    public class ViewPageBackground : ViewPageObject
    {
        public enum Layout
        {
            None,
            Center,
            CenterCrop,
            Stretch,
            Tile
        }

        Layout _layout;
        /// <summary>
        /// The setter calls SetBounds right away, so Bounds follows the latest layout; the new
        /// value is stored before SetBounds runs.
        /// </summary>
        public Layout layout
        {
            get { return _layout; }
            set
            {
                try
                {
                    _layout = value;

                    SetBounds();
                }
                catch (Exception ex)
                {
                    Messages.ShowErrorForm(ex);
                    return;
                }
            }
        }
        public int tileIndex = 0; // for tiled format
        Bitmap _BitmapTile;
        public Bitmap BitmapTile
        {
            get { return _BitmapTile; }
        }
        /// <summary>
        /// With bDispose true the previous tile is disposed before it is replaced. Passing the
        /// current tile again with true would dispose the bitmap that is being kept.
        /// </summary>
        public void SetBitmapTile(Bitmap bm, bool bDispose)
        {
            try
            {
                if (bDispose && (_BitmapTile != null))
                    _BitmapTile.Dispose();
                _BitmapTile = bm;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return;
            }
        }
        public ViewPageBackground(ViewControl cView1, bool bNewShadow)
        {
            try
            {
                cView = cView1;

                //Hide
                SetStreamMain(null, false, true);

                // The shadow is linked to this element and starts hidden with ZIndex 0.
                if (bNewShadow)
                {
                    //Link shadow to Element
                    eShadow = new ViewPageShadow(cView1, this);
                    eShadow.Visibility = Telerik.WinControls.ElementVisibility.Hidden;
                    eShadow.ZIndex = 0;
                }

            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return;
            }
        }
        public void SetBounds()
        {
            try
            {
                Rectangle rc;

                // None, CenterCrop, Stretch and Tile all take the full page rectangle here; only
                // Center computes a fitted box.
                if (layout != Layout.Center)
                    rc = new Rectangle(0, 0, cView.ePage.Size.Width, cView.ePage.Size.Height);
                else
                {
                    RectangleF rcBoundsF = new Rectangle(0, 0, cView.ePage.Size.Width, cView.ePage.Size.Height);
                    double dblWinWidth = rcBoundsF.Width;
                    double dblWinHeight = rcBoundsF.Height;

                    double dblWinRatio = dblWinWidth / dblWinHeight;

                    //Get media dimensions
                    double dblMediaWidth, dblMediaHeight;
                    // With no main stream, or one with an empty size, the media is treated as a
                    // square the width of the page.
                    if (StreamMain != null && StreamMain.Size != Size.Empty)
                    {
                        dblMediaWidth = StreamMain.Width;
                        dblMediaHeight = StreamMain.Height;
                    }
                    else
                        dblMediaWidth = dblMediaHeight = rcBoundsF.Width;

                    // Example: a page of 800x600 (ratio 1.33) and media of 1600x900 (1.78). The
                    // media ratio is larger, so the box keeps width 800 and its height becomes
                    // (int)(800/1600*900)=450, which fits the whole media with bands above and
                    // below.
                    double dblRatioMedia = dblMediaWidth / dblMediaHeight;

                    //Calculate area to crop
                    if (dblRatioMedia >= dblWinRatio) //Crop left & right
                        rcBoundsF.Height = (int)(rcBoundsF.Width / dblMediaWidth * dblMediaHeight);
                    else if (dblRatioMedia < dblWinRatio) //Crop top & bottom
                        rcBoundsF.Width = (int)(rcBoundsF.Height / dblMediaHeight * dblMediaWidth);

                    // Moves the fitted box so its centre matches the page centre; 800x450 on an
                    // 800x600 page gets an offset of (0, 75).
                    rcBoundsF.Offset(
                        (cView.ePage.Size.Width / 2f) - rcBoundsF.Width / 2,
                        (cView.ePage.Size.Height / 2f) - rcBoundsF.Height / 2);

                    rc = Rectangle.Round(rcBoundsF);
                }

                // Bounds is assigned only when the rectangle differs from the current one.
                if (rc != Bounds)
                    Bounds = rc;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return;
            }
        }
    }
}
