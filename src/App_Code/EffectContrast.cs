/*
 * Raises or lowers the contrast of a bitmap. A 256-entry lookup table is built from effectValue,
 * then the blue, green and red bytes of each 32bpp ARGB pixel are mapped through it, leaving alpha
 * unchanged. With a source bitmap, the result is written into the destination. Without one, the
 * destination is changed in place.
 */
using System;


using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace OBLARIA.App_Code
{
    /// <summary>
    /// 调整图像对比度
    /// </summary>
    [Serializable]
    class EffectContrast : Effect
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="contrast">对比度值</param>
        public EffectContrast(int contrast)
        {
            this.effectValue = contrast;
            this.bShowTrackbar = true;
        }

        /// <summary>
        /// 调整图像对比度
        /// </summary>
        /// <param name="bmSource">源图像</param>
        /// <param name="bmDest">输出图像</param>
        public unsafe bool Contrast(Bitmap bmSource, ref Bitmap bmDest)
        {
            try
            {
                // The factor is squared. For example, 50 gives 1.5, then 2.25, while -100 gives 0,
                // so every level becomes 127.
                double factor = (100 + (int)this.effectValue) / 100.0;
                factor *= factor;
                byte[] levels = new byte[256];   
                int level = 0;
                while (level < 256)
                {
                    // Each level is centred on 0.5, scaled, and then shifted back. With a factor
                    // of 2.25, level 200 gives 290.5 and is clamped to 255, while level 128 stays
                    // 128.
                    double stretched = (((level / 255f) - 0.5) * factor) + 0.5;
                    stretched *= 255.0;
                    if (stretched < 0.0)
                    {
                        stretched = 0.0;
                    }
                    if (stretched > 255.0)
                    {
                        stretched = 255.0;
                    }
                    // The cast truncates, so the clamped values give bytes from 0 to 255.
                    levels[level] = (byte)stretched;
                    level++;
                }
                // The source is locked with this same destination-sized rectangle, which is why
                // the sizes must match below.
                Rectangle rect = new Rectangle(0, 0, bmDest.Width, bmDest.Height);
                BitmapData dataDest = bmDest.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                BitmapData dataSource = null;
                if (bmSource != null)
                {
                    if (bmDest.Size != bmSource.Size)
                    {
                        // Unlock before the early return so the destination is not left locked.
                        bmDest.UnlockBits(dataDest);
                        return false;
                    }
                    dataSource = bmSource.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                }
                // In memory, each pixel's bytes are ordered blue, green, red, alpha. Rows advance
                // by Stride rather than rowBytes because Stride can include padding.
                int rowBytes = bmDest.Width * 4;
                byte* pDest = (byte*)((void*)dataDest.Scan0);
                if (dataSource != null)
                {
                    byte* pSource = (byte*)((void*)dataSource.Scan0);
                    for (int i = 0; i < bmDest.Height; i++)
                    {
                        for (int n = 0; n < rowBytes; n += 4)
                        {
                            pDest[n] = levels[pSource[n]];
                            pDest[n + 1] = levels[pSource[n + 1]];
                            pDest[n + 2] = levels[pSource[n + 2]];
                        }
                        pDest += dataDest.Stride;
                        pSource += dataSource.Stride;
                    }
                    bmDest.UnlockBits(dataDest);
                    bmSource.UnlockBits(dataSource);
                    return true;
                }
                // With no source, each pixel is rewritten in place.
                for (int j = 0; j < bmDest.Height; j++)
                {
                    for (int x = 0; x < rowBytes; x += 4)
                    {
                        pDest[x] = levels[pDest[x]];
                        pDest[x + 1] = levels[pDest[x + 1]];
                        pDest[x + 2] = levels[pDest[x + 2]];
                    }
                    pDest += dataDest.Stride;
                }
                bmDest.UnlockBits(dataDest);
                return true;
            }
            catch (Exception exception)
            {
                // Any failure is shown to the user and reported as false.
                Messages.ShowErrorForm(exception);
                return false;
            }
        }
    }
}
