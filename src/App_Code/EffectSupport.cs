/*
 * Shared pixel helpers for the effects. CreateLookupTables fills the static tables in lookup,
 * which hold zeros until it runs. Conv3x3 applies a ConvMatrix kernel to the colour bytes of a
 * 32bpp ARGB bitmap's interior pixels, reading from a separate source bitmap. RotateFlip turns a
 * bitmap in place by drawing a turned copy over it. GetAlphaTransparency classifies a bitmap's
 * pixel format as alpha-capable or not.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing;

namespace OBLARIA.App_Code
{
    public class EffectSupport
    {
        public struct lookup
        {
            /// <summary>
            /// Static arrays shared by every caller. Their sizes fix the index ranges: Lum 0..510,
            /// QTab 0..255, factor 0..100, and sat rows 0..100 by columns 0..200.
            /// </summary>
            public static int[] Lum = new int[511];
            public static float[] QTab = new float[256];
            public static float[] factor = new float[101];
            public static int[,] sat = new int[101, 201];
        }

        public static void CreateLookupTables()
        {
            try
            {
                for (int Luminance = 0; Luminance < 511; Luminance++)// Look up for the luminace for RGB
                {
                    // Integer division rounds down, so index 255 gives 50, 510 gives 100 and 5
                    // gives 0.
                    lookup.Lum[Luminance] = (100 * Luminance / 510);//510 = 255 * 2 
                }
                for (int Saturation = 0; Saturation < 0x65; Saturation++) //look up for Saturation
                {
                    // Indices 0 and 1 use log 2 because log 0 is undefined and log 1 is zero.
                    // Otherwise factor is log(s)/log(100), so factor[10] = 0.5 and factor[100] =
                    // 1.
                    if (Saturation < 2)
                        lookup.factor[Saturation] =
                            (float)Math.Log((double)2) / (float)(Math.Log((double)100));
                    else
                        lookup.factor[Saturation] = (float)Math.Log((double)Saturation) / (float)(Math.Log((double)100));
                }

                // Slot 0 is set to 0 so a zero index never yields infinity. The other slots hold
                // 60/q, for example QTab[30] = 2.
                lookup.QTab[0] = (float)0.0;//Initializing an index with 0
                for (long Quantisation = 1; Quantisation < 0x100; Quantisation++)// 256   
                {
                    lookup.QTab[Quantisation] = (float)60 / (Quantisation);// inverse of the value
                }

                for (int Tempfctr = 0; Tempfctr < 0x65; Tempfctr++) //101
                {
                    // Column c stands for an adjustment of c - 100, scaled by the row's factor and
                    // clamped to 0..100. Row 10, column 150 gives 10 + 50 * 0.5 = 35; row 100,
                    // column 0 gives 0.
                    for (int Tempcol = 0; Tempcol < 0xC9; Tempcol++) //201
                    {
                        float temp;
                        temp = (float)Tempfctr + (Tempcol - 100) * lookup.factor[Tempfctr];
                        if (temp > 100)
                            temp = 100;
                        if (temp < 0)
                            temp = 0;
                        lookup.sat[Tempfctr, Tempcol] = (int)(temp);
                    }
                }
            }
            catch (Exception eX)
            {
                Messages.ShowErrorForm(eX);
            }
        }

        public static unsafe bool Conv3x3(Bitmap bmSource, Bitmap bmDest, ConvMatrix m)
        {
            try
            {
                // A zero Factor would divide by zero in every pixel sum, so it is rejected before
                // anything is locked.
                if (m.Factor == 0) return false;

                bool bSourceCreated = false;
                // With no source, a bitmap created from bmDest by BitmapSafe.New serves as the
                // source and is disposed at the end.
                if (bmSource == null)
                {
                    bmSource = BitmapSafe.New(bmDest, false);
                    if (bmSource == null) return false;
                    bSourceCreated = true;
                }

                BitmapData bmData = bmDest.LockBits(new Rectangle(0, 0, bmDest.Width, bmDest.Height),
                    ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                BitmapData bmSrc = bmSource.LockBits(new Rectangle(0, 0, bmSource.Width, bmSource.Height),
                    ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

                // The dest stride and width step through both bitmaps, so the source must have
                // dest's size.
                int stride = bmData.Stride;
                int stride2 = stride * 2;
                IntPtr Scan0 = bmData.Scan0;
                IntPtr SrcScan0 = bmSrc.Scan0;

                byte* p = (byte*)(void*)Scan0;
                byte* pSrc = (byte*)(void*)SrcScan0;


                // Each row walks W - 2 pixels, advancing 4W - 8 bytes, so adding stride + 8 - 4W
                // lands on the next row's start. For W = 100 and stride 400, nOffset is 8, and 392
                // + 8 = 400.
                int nOffset = stride + 8 - bmDest.Width * 4;
                // Only interior pixels are written, so the one-pixel border keeps dest's values. A
                // bitmap under 3 pixels wide or high is left unchanged.
                int nWidth = bmDest.Width - 2;
                int nHeight = bmDest.Height - 2;

                int TR = m.TopRight;
                int MR = m.MidRight;
                int BR = m.BottomRight;
                int TM = m.TopMid;
                int Pix = m.Pixel;
                int BM = m.BottomMid;
                int TL = m.TopLeft;
                int ML = m.MidLeft;
                int BL = m.BottomLeft;
                int Off = m.Offset;
                int Fac = m.Factor;
                int nPixel;


                for (int y = 0; y < nHeight; ++y)
                {
                    for (int x = 0; x < nWidth; ++x)
                    {
                        // pSrc points at the top-left of the 3x3 window. Offsets +0, +4 and +8
                        // pick the left, middle and right pixels, and +stride and +stride2 pick
                        // the lower rows. Byte 2 is red, 1 is green and 0 is blue, and the result
                        // goes to the window's centre at 4 + stride.
                        nPixel = ((pSrc[2] * TL) + (pSrc[6] * TM) + (pSrc[10] * TR) +
                                     (pSrc[2 + stride] * ML) + (pSrc[6 + stride] * Pix) + (pSrc[10 + stride] * MR) +
                                     (pSrc[2 + stride2] * BL) + (pSrc[6 + stride2] * BM) + (pSrc[10 + stride2] * BR)) / Fac + Off;

                        // Results are clamped to 0..255, and the alpha byte is never written. With
                        // all weights 1, Factor 9 and Offset 0 this is an integer average: a sum
                        // of 1000 gives 111.
                        if (nPixel < 0) nPixel = 0;
                        if (nPixel > 255) nPixel = 255;
                        p[6 + stride] = (byte)nPixel;

                        nPixel = ((pSrc[1] * TL) + (pSrc[5] * TM) + (pSrc[9] * TR) +
                              (pSrc[1 + stride] * ML) + (pSrc[5 + stride] * Pix) + (pSrc[9 + stride] * MR) +
                              (pSrc[1 + stride2] * BL) + (pSrc[5 + stride2] * BM) + (pSrc[9 + stride2] * BR)) / Fac + Off;
                        if (nPixel < 0) nPixel = 0;
                        if (nPixel > 255) nPixel = 255;
                        p[5 + stride] = (byte)nPixel;

                        nPixel = ((pSrc[0] * TL) + (pSrc[4] * TM) + (pSrc[8] * TR) +
                                  (pSrc[0 + stride] * ML) + (pSrc[4 + stride] * Pix) + (pSrc[8 + stride] * MR) +
                                  (pSrc[0 + stride2] * BL) + (pSrc[4 + stride2] * BM) + (pSrc[8 + stride2] * BR)) / Fac + Off;
                        if (nPixel < 0) nPixel = 0;
                        if (nPixel > 255) nPixel = 255;
                        p[4 + stride] = (byte)nPixel;
                        p += 4;
                        pSrc += 4;
                    }
                    p += nOffset;
                    pSrc += nOffset;
                }

                bmDest.UnlockBits(bmData);
                bmSource.UnlockBits(bmSrc);
                if (bSourceCreated) bmSource.Dispose();
                return true;
            }
            catch (Exception eX)
            {
                Messages.ShowErrorForm(eX);
                return false;
            }
        }

        /// <summary>
        /// Turns bm in place. Mono's RotateFlip leaves a bitmap that has been drawn into as it
        /// was, so a copy is turned and drawn back over it.
        /// </summary>
        public static void RotateFlip(Bitmap bm, RotateFlipType type)
        {
            using (Bitmap turned = (Bitmap)bm.Clone())
            using (Graphics g = Graphics.FromImage(bm))
            {
                turned.RotateFlip(type);
                // SourceCopy replaces bm's pixels, alpha included, instead of blending over them,
                // and nearest-neighbour sampling avoids smoothing.
                g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                // bm keeps its own size, so for a 90 or 270 degree turn of a non-square bitmap the
                // turned copy is scaled to bm's rectangle.
                g.DrawImage(turned, new Rectangle(0, 0, bm.Width, bm.Height));
            }
        }

        /// <summary>
        /// Returns false for null and for any format not listed, such as 24bpp RGB. An exception
        /// shows the error form and also gives false.
        /// </summary>
        public static bool GetAlphaTransparency(Bitmap bm)
        {
            try
            {
                if (bm == null) return false;

                bool hasAlpha = true;
                
                switch (bm.PixelFormat)
                {
                    case PixelFormat.Undefined:
                    case PixelFormat.Format8bppIndexed:
                    case PixelFormat.Alpha:
                    case PixelFormat.Format16bppArgb1555:
                    case PixelFormat.PAlpha:
                    case PixelFormat.Format32bppPArgb:
                    case PixelFormat.Format64bppPArgb:
                    case PixelFormat.Format32bppArgb:
                    case PixelFormat.Format64bppArgb:
                        hasAlpha = true;
                        break;
                    default:
                        hasAlpha = false;
                        break;
                }
                return hasAlpha;
            }
            catch (Exception eX)
            {
                Messages.ShowErrorForm(eX);
                return false;
            }
        }
    }
}
