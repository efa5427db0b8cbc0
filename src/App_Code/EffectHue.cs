/*
 * Rotates each pixel's hue by effectValue degrees with a 3x3 matrix applied to red, green and
 * blue, leaving bmDest's alpha bytes unwritten. Hue writes into bmDest and reads from bmSource
 * when one is given, or from bmDest itself otherwise. Clamp rounds each result back into 0..255.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace OBLARIA.App_Code
{
    /// <summary>
    /// Turns every colour round the colour wheel by effectValue degrees (0..360), keeping its
    /// brightness. Zero leaves the colours as they are.
    /// </summary>
    [Serializable]
    public class EffectHue : Effect
    {
        public EffectHue(int hue)
        {
            effectValue = hue;
            bShowTrackbar = true;
        }

        public unsafe bool Hue(Bitmap bmSource, ref Bitmap bmDest)
        {
            try
            {
                Rectangle rect = new Rectangle(0, 0, bmDest.Width, bmDest.Height);
                // Both bitmaps are walked with the one rect, so a size mismatch returns false
                // before anything is locked.
                if (bmSource != null && bmSource.Size != bmDest.Size)
                    return false;
                // Rotation about the grey axis with luminance weights 0.213, 0.715, 0.072.
                double a = effectValue * Math.PI / 180, c = Math.Cos(a), s = Math.Sin(a);
                // Row by row, these give the new red, green and blue from r, g and b. At 0 degrees
                // c is 1 and s is 0, so the rows reduce to 1,0,0 / 0,1,0 / 0,0,1 and colours stay
                // as they are.
                double[] m = {
                    0.213 + c * 0.787 - s * 0.213, 0.715 - c * 0.715 - s * 0.715, 0.072 - c * 0.072 + s * 0.928,
                    0.213 - c * 0.213 + s * 0.143, 0.715 + c * 0.285 + s * 0.140, 0.072 - c * 0.072 - s * 0.283,
                    0.213 - c * 0.213 - s * 0.787, 0.715 - c * 0.715 + s * 0.715, 0.072 + c * 0.928 + s * 0.072 };
                BitmapData dst = bmDest.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                // With no source, reads and writes share one lock. This works because each pixel's
                // channels are copied into locals before any of them is overwritten.
                BitmapData src = bmSource == null ? dst : bmSource.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                for (int y = 0; y < rect.Height; y++)
                {
                    byte* pd = (byte*)dst.Scan0 + y * dst.Stride;
                    byte* ps = (byte*)src.Scan0 + y * src.Stride;
                    for (int x = 0; x < rect.Width * 4; x += 4)
                    {
                        // Pixels are stored as blue, green, red, alpha.
                        double b = ps[x], g = ps[x + 1], r = ps[x + 2];
                        pd[x + 2] = Clamp(m[0] * r + m[1] * g + m[2] * b);
                        pd[x + 1] = Clamp(m[3] * r + m[4] * g + m[5] * b);
                        pd[x] = Clamp(m[6] * r + m[7] * g + m[8] * b);
                    }
                }
                // Only a separately locked source needs unlocking here; dst is always unlocked
                // next.
                if (bmSource != null)
                    bmSource.UnlockBits(src);
                bmDest.UnlockBits(dst);
                return true;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return false;
            }
        }

        private static byte Clamp(double value)
        {
            // Adding 0.5 before the cast rounds to the nearest value. For example, 254.6 becomes
            // 255, -3 becomes 0 and 300 becomes 255.
            return (byte)(value < 0 ? 0 : value > 255 ? 255 : value + 0.5);
        }
    }
}
