using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace OBLARIA.App_Code
{
    /// <summary>
    /// Box blur whose radius is effectValue times the longer side of the bitmap, so 0.05 blurs a
    /// 400 px wide picture by 20 px. Shadows keep one at aEffects[1].
    /// </summary>
    [Serializable]
    public class EffectBlur : Effect
    {
        public EffectBlur(float value)
        {
            effectValue = value;
            bShowTrackbar = true;
        }

        /// <summary>
        /// The radius in pixels for these bitmaps (the source when there is one); 0 or less means
        /// no blur.
        /// </summary>
        public int GetRadiusPixel(Bitmap bmBefore, Bitmap bmAfter)
        {
            Bitmap bm = bmBefore != null ? bmBefore : bmAfter;
            if (bm == null) return 0;
            return (int)(effectValue * Math.Max(bm.Width, bm.Height));
        }

        /// <summary>
        /// Blurs bmSource (or bmDest itself when there is no source) into bmDest with three box
        /// passes, close to a gaussian. Colours repeat the edge pixels. With bSoftEdges (shadows)
        /// alpha fades out past the edges too, so an opaque outline blurs softly; without, it
        /// repeats as well and a picture keeps its outline. With no radius the source is copied
        /// into bmDest, as the other effects do at zero.
        /// </summary>
        public bool Blur(Bitmap bmSource, ref Bitmap bmDest, bool bSoftEdges)
        {
            try
            {
                int radius = GetRadiusPixel(bmSource, bmDest);
                if (radius <= 0)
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
                if (bmDest == null || (bmSource != null && bmSource.Size != bmDest.Size))
                    return false;
                int w = bmDest.Width, h = bmDest.Height;
                byte[] pixels = ReadPixels(bmSource != null ? bmSource : bmDest);
                byte[] temp = new byte[pixels.Length];
                for (int pass = 0; pass < 3; pass++)
                {
                    BoxBlur(pixels, temp, w, h, 4, w * 4, radius, bSoftEdges);
                    BoxBlur(temp, pixels, h, w, w * 4, 4, radius, bSoftEdges);
                }
                Rectangle rect = new Rectangle(0, 0, w, h);
                BitmapData data = bmDest.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
                bmDest.UnlockBits(data);
                return true;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return false;
            }
        }

        private static byte[] ReadPixels(Bitmap bm)
        {
            Rectangle rect = new Rectangle(0, 0, bm.Width, bm.Height);
            BitmapData data = bm.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            byte[] pixels = new byte[bm.Width * bm.Height * 4];
            Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
            bm.UnlockBits(data);
            return pixels;
        }

        /// <summary>
        /// One box pass along lines of count pixels, step bytes apart; lines are lineStep bytes
        /// apart. Pixels are stored as blue, green, red, alpha: past the ends the end pixel
        /// repeats, except alpha with bSoftEdges, which is 0 there.
        /// </summary>
        private static void BoxBlur(byte[] src, byte[] dst, int count, int lines, int step, int lineStep, int radius, bool bSoftEdges)
        {
            int window = 2 * radius + 1;
            for (int line = 0; line < lines; line++)
            {
                for (int c = 0; c < 4; c++)
                {
                    int first = line * lineStep + c, last = first + (count - 1) * step;
                    int outside1 = c == 3 && bSoftEdges ? 0 : src[first], outside2 = c == 3 && bSoftEdges ? 0 : src[last];
                    int sum = 0;
                    for (int i = -radius; i <= radius; i++)
                        sum += i < 0 ? outside1 : i >= count ? outside2 : src[first + i * step];
                    for (int i = 0, p = first; i < count; i++, p += step)
                    {
                        dst[p] = (byte)(sum / window);
                        int add = i + radius + 1, remove = i - radius;
                        sum += (add < count ? src[first + add * step] : outside2) - (remove >= 0 ? src[first + remove * step] : outside1);
                    }
                }
            }
        }
    }
}
