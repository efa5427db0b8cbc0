/*
 * Tab strip that, when bAero is set and the control has no Site, turns its back color black and
 * paints through an off-screen ARGB bitmap. Setting the flag and theme changes both run SetAero,
 * which saves the earlier back color and restores it when the flag is cleared. Errors are caught
 * and shown through App_Code.Messages.ShowErrorForm.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using Telerik.WinControls.UI;
using Telerik.WinControls;

namespace OBLARIA.Components
{
	public class AeroTabStrip : RadTabStrip
	{
        bool _bAero;
        Bitmap bitmap;
        /// <summary>
        /// Back color saved before switching to black. Color.Empty means nothing is saved, so
        /// repeated SetAero calls keep the first saved color and never save black.
        /// </summary>
        Color prevBackColor;
        [DefaultValue(false)]
        public virtual bool bAero
        {
            get
            {
                return _bAero;
            }
            set
            {
                try
                {
                    _bAero = value;
                    SetAero();
                }
                catch (Exception ex)
                {
                    App_Code.Messages.ShowErrorForm(ex);
                }
            }
        }

        /// <summary>
        /// Reports the base RadTabStrip name, so this control picks up the themes defined for
        /// RadTabStrip.
        /// </summary>
        public override string ThemeClassName
        {
            get
            {
                return typeof(RadTabStrip).FullName;
            }
        }

        protected override void OnThemeChanged()
        {
            try
            {
                base.OnThemeChanged();

                SetAero();
            }
            catch (Exception ex)
            {
                App_Code.Messages.ShowErrorForm(ex);
            }
        }

        private void SetAero()
        {
            // A control with a Site keeps its back color unchanged.
            if (this.Site == null)
            {
                if (bAero)
                {
                    if (prevBackColor.IsEmpty)
                        prevBackColor = this.BackColor;
                    this.BackColor = System.Drawing.Color.Black;
                }
                else
                {
                    if (!prevBackColor.IsEmpty)
                        this.BackColor = prevBackColor;
                    prevBackColor = Color.Empty;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                if (bAero && Site == null)
                {
                    // The buffer is reused across paints and replaced, after disposing the old
                    // one, only when its size differs from the control's.
                    if (bitmap == null || bitmap.Width != this.Width || bitmap.Height != this.Height)
                    {
                        if (bitmap != null)
                            bitmap.Dispose();
                        bitmap = App_Code.BitmapSafe.New(this.Width, this.Height, PixelFormat.Format32bppArgb, true);
                    }

                    Graphics grb = Graphics.FromImage(bitmap);
                    // The original clip rectangle is passed on, so the base paints only that
                    // region into the buffer before the whole buffer is copied to the screen.
                    PaintEventArgs pea = new PaintEventArgs(grb, e.ClipRectangle);
                    base.OnPaint(pea);
                    grb.Dispose();

                    e.Graphics.DrawImage(bitmap, 0, 0, this.Width, this.Height);
                }
                else
                {
                    base.OnPaint(e);
                }
            }
            catch (Exception ex)
            {
                App_Code.Messages.ShowErrorForm(ex);
            }
        }
    }
}
