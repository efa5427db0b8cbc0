/*
 * Grayscale effect that works as an on/off switch. A value of 0 replaces the destination with a
 * copy of the source, and any other value rewrites each destination pixel in place.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using OBLARIA.Components;

namespace OBLARIA.App_Code
{
    [Serializable]
    public class EffectGrayscale : Effect
    {
        public EffectGrayscale(float value)
        {
            effectValue = value;
            bReverseEffect = true;
        }

        public unsafe bool GrayScale(Bitmap bmSource, ref Bitmap bmDest)
        {
            try
            {
                // When the value is 0, the old destination is disposed and replaced by a copy of
                // the source. With no source, bmDest is kept and the call still succeeds.
                if (this.effectValue == 0)
                {
                    if (bmSource != null)
                    {
                        if (bmDest != null)
                        {
                            // Destroy temporary image
                            bmDest.Dispose();
                        }
                        bmDest = App_Code.BitmapSafe.New(bmSource, false);
                        if (bmDest == null)
                        {
                            return false;
                        }
                    }
                    return true;
                }

                // A nonzero value never reads bmSource, so bmDest must already hold the image.
                BitmapData bmData = bmDest.LockBits(new Rectangle(0, 0, bmDest.Width, bmDest.Height),
                                    ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                int scanline = bmDest.Width * 4;

                byte* p = (byte*)(void*)bmData.Scan0;
                int h, w;
                
                for (h = 0; h < bmDest.Height; h++)
                {
                    // A pure red pixel (R=255) gives 255 × .299 = 76.245, truncated to 76. Alpha
                    // at w + 3 is untouched.
                    for (w = 0; w < scanline; w += 4)
                    {
                        // Pixels are stored as blue, green, red, alpha
                        p[w] = p[w + 1] = p[w + 2] = (byte)(p[w + 2] * .299 + p[w + 1] * .587 + p[w] * .114);
                    }
                    p += bmData.Stride;
                }

                bmDest.UnlockBits(bmData);
                return true;
            }
            catch (Exception err)
            {
                Messages.ShowErrorForm(err);
                return false;
            }
        }
    }
}
