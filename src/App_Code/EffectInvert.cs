using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace OBLARIA.App_Code
{
    /// <summary>
    /// Colour negative. Zero is a plain copy; applying it twice gives the original back.
    /// </summary>
    [Serializable]
    public class EffectInvert : Effect
    {
        public EffectInvert(float value)
        {
            effectValue = value;
            bReverseEffect = true;
            bInverseEffect = true;
        }

        public unsafe bool Invert(Bitmap bmSource, ref Bitmap bmDest)
        {
            try
            {
                // As in EffectGrayscale: zero copies the source into bmDest, anything else inverts
                // bmDest in place.
                if (effectValue == 0)
                {
                    if (bmSource != null)
                    {
                        if (bmDest != null)
                            bmDest.Dispose();
                        bmDest = BitmapSafe.New(bmSource, false);
                        if (bmDest == null)
                            return false;
                    }
                    return true;
                }
                BitmapData bmData = bmDest.LockBits(new Rectangle(0, 0, bmDest.Width, bmDest.Height),
                    ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                byte* p = (byte*)bmData.Scan0;
                for (int y = 0; y < bmDest.Height; y++)
                {
                    // Blue, green and red are inverted; alpha is kept.
                    for (int x = 0; x < bmDest.Width * 4; x += 4)
                    {
                        p[x] = (byte)(255 - p[x]);
                        p[x + 1] = (byte)(255 - p[x + 1]);
                        p[x + 2] = (byte)(255 - p[x + 2]);
                    }
                    p += bmData.Stride;
                }
                bmDest.UnlockBits(bmData);
                return true;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return false;
            }
        }
    }
}
