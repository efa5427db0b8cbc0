/*
 * A Telerik toggle button with an aero mode that works only outside the designer, where Site is
 * null. Turning bAero on saves the current BackColor and paints the background black. Turning it
 * off restores the saved colour. While the mode is on, OnPaint draws the base painting into an
 * off-screen 32-bit ARGB bitmap, which is kept between paints, and then copies that bitmap onto
 * the control.
 */
using System;
using System.Windows.Forms;
using OBLARIA.App_Code;
using Telerik.WinControls.UI;
using System.Drawing;
using System.Drawing.Imaging;

namespace OBLARIA.Components
{
    public class AeroToggleButton : RadToggleButton
    {
        public override string ThemeClassName { get { return typeof(RadToggleButton).FullName; } }

        private bool _bAero = false;
        public virtual bool bAero
        {
            get { return _bAero; }
            set
            {
                try
                {
                    _bAero = value;
                    SetAero();
                }
                catch (Exception ex) { Messages.ShowErrorForm(ex); }
            }
        }

        /// <summary>
        /// Empty means no colour is saved. Only the first switch-on saves one, so setting bAero to
        /// true twice still restores the original colour, not black.
        /// </summary>
        private Color prevBackColor = Color.Empty;
        private void SetAero()
        {
            try
            {
                // Controls hosted in a designer have a Site, so there the colour is left
                // untouched.
                if (this.Site == null)
                {
                    if (bAero)
                    {
                        if (prevBackColor.IsEmpty)
                            prevBackColor = this.BackColor;

                        BackColor = Color.Black;
                    }
                    else
                    {
                        if (!prevBackColor.IsEmpty)
                            BackColor = prevBackColor;

                        prevBackColor = Color.Empty;
                    }
                }
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        private Bitmap bitmap;
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                if (bAero && this.Site == null)
                {
                    // Created on the first aero paint and reused on later paints of the same size.
                    if (bitmap == null || bitmap.Width != Width || bitmap.Height != Height)
                    {
                        // When the size changes, for example from 80×24 to 100×24, the old bitmap
                        // is disposed before a new one replaces it.
                        if (bitmap != null)
                            bitmap.Dispose();
                        bitmap = BitmapSafe.New(Width, Height, PixelFormat.Format32bppArgb, true);
                    }

                    Graphics g = Graphics.FromImage(bitmap);
                    // The base painting uses the original clip rectangle but targets the bitmap;
                    // drawing the bitmap at (0, 0) then covers the whole control.
                    PaintEventArgs pe = new PaintEventArgs(g, e.ClipRectangle);
                    base.OnPaint(pe);

                    // Only the bitmap's Graphics is released on each paint; the bitmap itself is
                    // kept for reuse.
                    g.Dispose();

                    e.Graphics.DrawImage(bitmap, 0, 0, Width, Height);
                }
                else
                {
                    base.OnPaint(e);
                }
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }
    }
}
