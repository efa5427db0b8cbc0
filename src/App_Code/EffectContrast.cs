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
        /// <param name="contrast1">对比度值</param>
        public EffectContrast(int contrast1)
        {
            this.effectValue = contrast1;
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
                // Factor is ((100 + value) / 100) squared, so 20 gives 1.44 and -100 gives 0,
                // which maps every channel to mid-grey 127.
                double num = (100 + (int)this.effectValue) / 100.0;
                num *= num;
                byte[] numArray1 = new byte[256];   
                int num1 = 0;
                while (num1 < 256)
                {
                    // Stretches each level away from mid-grey 0.5 by the factor.
                    double num2 = (((num1 / 255f) - 0.5) * num) + 0.5;
                    num2 *= 255.0;
                    if (num2 < 0.0)
                    {
                        num2 = 0.0;
                    }
                    if (num2 > 255.0)
                    {
                        num2 = 255.0;
                    }
                    // Clamping first keeps the truncating byte cast in 0..255.
                    numArray1[num1] = (byte)num2;
                    num1++;
                }
                Rectangle rect = new Rectangle(0, 0, bmDest.Width, bmDest.Height);
                BitmapData bitmapdata = bmDest.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                BitmapData bitmapdata2 = null;
                if (bmSource != null)
                {
                    if (bmDest.Size != bmSource.Size)
                    {
                        // Unlocks the destination before returning false, leaving it unchanged.
                        bmDest.UnlockBits(bitmapdata);
                        return false;
                    }
                    // The destination rectangle fits the source only because the sizes match.
                    bitmapdata2 = bmSource.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                }
                int num6 = bmDest.Width * 4;
                byte* numPtr = (byte*)((void*)bitmapdata.Scan0);
                if (bitmapdata2 != null)
                {
                    byte* numPtr2 = (byte*)((void*)bitmapdata2.Scan0);
                    for (int i = 0; i < bmDest.Height; i++)
                    {
                        // Only bytes 0..2 of each 4-byte pixel change; byte 3, alpha, is kept.
                        for (int n = 0; n < num6; n += 4)
                        {
                            numPtr[n] = numArray1[numPtr2[n]];
                            numPtr[n + 1] = numArray1[numPtr2[n + 1]];
                            numPtr[n + 2] = numArray1[numPtr2[n + 2]];
                        }
                        // Rows are Stride bytes apart, which can differ from the width times 4.
                        numPtr += bitmapdata.Stride;
                        numPtr2 += bitmapdata2.Stride;
                    }
                    bmDest.UnlockBits(bitmapdata);
                    bmSource.UnlockBits(bitmapdata2);
                    return true;
                }
                // Without a source, the destination is adjusted in place.
                for (int j = 0; j < bmDest.Height; j++)
                {
                    for (int num8 = 0; num8 < num6; num8 += 4)
                    {
                        numPtr[num8] = numArray1[numPtr[num8]];
                        numPtr[num8 + 1] = numArray1[numPtr[num8 + 1]];
                        numPtr[num8 + 2] = numArray1[numPtr[num8 + 2]];
                    }
                    numPtr += bitmapdata.Stride;
                }
                bmDest.UnlockBits(bitmapdata);
                return true;
            }
            catch (Exception exception)
            {
                Messages.ShowErrorForm(exception);
                return false;
            }
        }
    }
}
