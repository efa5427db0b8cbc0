/*
 * Brightness shifts the blue, green and red bytes of 32bpp ARGB pixels by effectValue through a
 * clamped 256-entry lookup table, leaving alpha untouched. With a source bitmap it reads source
 * pixels and writes dest; with a null source it adjusts dest in place. The constructor stores the
 * offset in effectValue and sets bShowTrackbar, both inherited from Effect.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Management;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using log4net.Core;
using Microsoft.Win32;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace OBLARIA.App_Code
{
    [Serializable]
    public class EffectBrightness : Effect
    {
        /// <summary>
        /// Rebuilt on every Brightness call from the current effectValue, so a changed value takes
        /// effect on the next call.
        /// </summary>
        readonly byte[] aLookup = new byte[256];

        public EffectBrightness(int brightness1)
        {
            effectValue = brightness1;
            bShowTrackbar = true;
        }

        public bool Brightness(Bitmap bmSource, ref Bitmap bmDest)
        {
            try
            {
                int i;
                // Entry i holds i plus the offset, clamped to 0..255. With an offset of 40, 10
                // maps to 50 and 230 maps to 255; with -40, 20 maps to 0.
                for (i = 0; i < 0x100; i++)
                {
                    int j = i + (int)effectValue;
                    if (j < 0) j = 0;
                    if (j > 0xff) j = 0xff;
                    aLookup[i] = (byte)j;
                }

                Rectangle rect = new Rectangle(0, 0, bmDest.Width, bmDest.Height);

                // Locking as Format32bppArgb makes every pixel four bytes in the order B, G, R, A,
                // whatever the bitmap's stored format.
                BitmapData dstbmpdata = bmDest.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

                BitmapData srcbmpdata = null;
                if (bmSource != null)
                {
                    // A size mismatch returns false after unlocking dest, because the dest
                    // rectangle is also used to lock the source.
                    if (bmDest.Size != bmSource.Size)
                    {
                        bmDest.UnlockBits(dstbmpdata);
                        return false;
                    }
                    srcbmpdata = bmSource.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                }

                // Bytes of pixel data per row. Rows are stepped by Stride because a row can
                // include padding beyond these bytes.
                int nWidth = bmDest.Width * 4;

                unsafe
                {
                    byte* dst = (byte*)dstbmpdata.Scan0;
                    if (srcbmpdata != null)
                    {
                        byte* src = (byte*)srcbmpdata.Scan0;
                        for (i = 0; i < bmDest.Height; ++i)
                        {
                            for (int k = 0; k < nWidth; k += 4)
                            {
                                dst[k] = aLookup[src[k]]; //Blue
                                dst[k + 1] = aLookup[src[k + 1]]; //Green
                                dst[k + 2] = aLookup[src[k + 2]]; //Red
                            }
                            dst += dstbmpdata.Stride;
                            src += srcbmpdata.Stride;
                        }
                        bmDest.UnlockBits(dstbmpdata);
                        bmSource.UnlockBits(srcbmpdata);
                    }
                    else
                    {
                        for (i = 0; i < bmDest.Height; ++i)
                        {
                            for (int k = 0; k < nWidth; k += 4)
                            {
                                dst[k] = aLookup[dst[k]]; //Blue
                                dst[k + 1] = aLookup[dst[k + 1]]; //Green
                                dst[k + 2] = aLookup[dst[k + 2]]; //Red
                            }
                            dst += dstbmpdata.Stride;
                        }
                        bmDest.UnlockBits(dstbmpdata);
                    }
                }
                return true;
            }
            catch (Exception eX)
            {
                Messages.ShowErrorForm(eX);
                return false;
            }
        }
    }
}
