/*
 * Changes the saturation of a 32-bit ARGB bitmap while keeping hue and lightness, either copying
 * from a same-sized source into the destination or editing the destination in place. Each pixel
 * goes through FastRGBtoHSL. Its saturation is then replaced by an entry of
 * EffectSupport.lookup.sat, chosen by the stored effect value and clamped to 0..100, and
 * FastHSLtoRGB writes it back. Alpha bytes are never written.
 */
using System;
using System.Drawing;
namespace OBLARIA.App_Code
{
    /// <summary>
    /// Summary description for EffectSaturation.
    /// </summary>
    /// 
    [Serializable]
    public class EffectSaturation : Effect
    {
        /// <summary>
        /// Saturation later uses effectValue + 100 as the sat table column, so values -100..100 map
        /// to columns 0..200.
        /// </summary>
        public EffectSaturation(int saturation)
        {
            this.effectValue = saturation;
            this.bShowTrackbar = true;
        }        
        //saturation is [-100 , 100]
        public unsafe bool Saturation(Bitmap bmSource, ref Bitmap bmDest)
        {
            // Returns false on a size mismatch or a caught exception, and true otherwise. With
            // bmSource null the destination is changed in place.
            try
            {
                int s, l, r, g, b;
                int h = 0;
                r = g = b = 0;
                l = s = h = 0;
                Rectangle rct = new Rectangle(0, 0, bmDest.Width, bmDest.Height);

                // Locking as Format32bppArgb makes every pixel four bytes whatever the stored
                // format. The same rectangle is also used to lock the source, which is why the
                // sizes must match.
                System.Drawing.Imaging.BitmapData bmd = bmDest.LockBits(rct, System.Drawing.Imaging.ImageLockMode.ReadWrite,
                    System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                System.Drawing.Imaging.BitmapData bmd2 = null;
                if (bmSource != null)
                {
                    if (bmDest.Size != bmSource.Size)
                    {
                        bmDest.UnlockBits(bmd);
                        return false;
                    }
                    bmd2 = bmSource.LockBits(rct, System.Drawing.Imaging.ImageLockMode.ReadOnly,
                                       System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                }

                // Pixel bytes per row, e.g. width 10 gives 40. Rows advance by bmd.Stride instead,
                // which can include padding.
                int stride = bmDest.Width * 4;

                byte* temp = (byte*)bmd.Scan0;
                byte* orig;
                int y, x, k;

                if (bmd2 != null)
                {
                    orig = (byte*)bmd2.Scan0;
                    for (y = 0; y < bmDest.Height; ++y)
                    {
                        for (x = 0; x < stride; x = x + 4)
                        {
                            #region saturation

                            // Memory order is blue, green, red, alpha, so local r holds blue and b
                            // holds red. The call below passes b as the converter's r, so the
                            // swapped names cancel and the converter sees true red, green and
                            // blue.
                            r = orig[x];
                            g = orig[x + 1];
                            b = orig[x + 2];
                            FastRGBtoHSL(ref b, ref g, ref r, ref h, ref s, ref l);

                            // The row is the current saturation and the column is the effect value
                            // shifted by 100. The table result is clamped to 0..100 before
                            // converting back.
                            s = EffectSupport.lookup.sat[s, (int)effectValue + 100];
                            if (s > 100)
                                s = 100;
                            else
                                if (s < 0)
                                    s = 0;

                            // The same swap works on the way out: the converter's red lands in
                            // local b and is written to byte x + 2, the red byte.
                            FastHSLtoRGB(ref h, ref s, ref l, ref b, ref g, ref r);

                            temp[x] = (byte)r;
                            temp[x + 1] = (byte)g;
                            temp[x + 2] = (byte)b;

                            #endregion

                        }
                        temp += bmd.Stride;
                        orig += bmd2.Stride;
                    }
                    bmDest.UnlockBits(bmd);
                    bmSource.UnlockBits(bmd2);
                }
                else
                {
                    for (y = 0; y < bmDest.Height; ++y)
                    {

                        for (k = 0; k < stride; k = k + 4)
                        {
                            r = temp[k];
                            g = temp[k + 1];
                            b = temp[k + 2];
                            FastRGBtoHSL(ref b, ref g, ref r, ref h, ref s, ref l);
                            s = EffectSupport.lookup.sat[s, (int)effectValue + 100];

                            if (s > 100)
                                s = 100;
                            else
                                if (s < 0)
                                    s = 0;
                            FastHSLtoRGB(ref h, ref s, ref l, ref b, ref g, ref r);

                            temp[k] = (byte)r;
                            temp[k + 1] = (byte)g;
                            temp[k + 2] = (byte)b;

                        }
                        temp += bmd.Stride;
                    }
                    bmDest.UnlockBits(bmd);
                }
                return true;
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); return false; }
        }
        #region заимствовано
        /// <summary>
        /// Converts 0..255 channels to an integer hue in degrees plus saturation and lightness in
        /// percent. Lightness comes from the Lum table indexed by Max + Min (0..510), and hue uses
        /// the QTab entry for Delta, so both tables must cover those ranges.
        /// </summary>
        private static void FastRGBtoHSL(ref int r, ref int g, ref int b,
           ref int h, ref int s, ref int l)
        {
            try
            {
                float QTab;
                int Max, Min, Delta, Sum;

                if (r > g)
                {
                    Max = r;
                    Min = g;
                }
                else
                {
                    Max = g;
                    Min = r;
                }
                if (b > Max)
                    Max = b;

                else
                    if (b < Min)
                        Min = b;

                Delta = Max - Min;
                Sum = Max + Min;
                l = EffectSupport.lookup.Lum[Sum];

                if (Delta == 0)
                {
                    h = 0;
                    s = 0;
                }
                else
                {
                    // Integer division truncates. Example: r 200, g 100, b 50 gives Delta 150 and
                    // Sum 250; when l is below 50, s = 15000 / 250 = 60.
                    if (l < 50)
                        s = 100 * Delta / Sum;
                    else
                        s = 100 * Delta / (510 - Sum);

                    QTab = EffectSupport.lookup.QTab[Delta];

                    // The hue sector is chosen by the largest channel, checking red first, so ties
                    // go to red and then green. The 120 and 240 offsets place the green and blue
                    // sectors, and adding 360 keeps a red-sector hue non-negative when b exceeds
                    // g.
                    if (Max == r)
                    {

                        if (b > g)
                            h = (int)(QTab * (g - b) + 360);
                        else
                            h = (int)(QTab * (g - b));
                    }
                    else
                        if (Max == g)
                            h = (int)(QTab * (b - r) + 120);
                        else
                            if (Max == b)
                                h = (int)(QTab * (r - g) + 240);
                }
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }
        /// <summary>
        /// Inverse of FastRGBtoHSL, working in floats from 0 to 1. C is the smallest channel, m the
        /// largest and x their difference. The sector h / 60 decides which channel gets m, which
        /// gets C and which one ramps between them.
        /// </summary>
        private void FastHSLtoRGB(ref int h, ref int s, ref int l, ref int r, ref int g, ref int b)
        {
            try
            {
                float R, G, B;
                float H, S, L;
                float C, m, x;
                int i;
                // Grey: the lightness percent is multiplied by 2.55 and truncated, e.g. l 50 gives
                // 127.
                if (s == 0)
                    r = g = b = (int)(2.55f * l);

                else
                {
                    H = h / 60.0f;
                    S = s / 100.0f;
                    L = l / 100.0f;

                    if (L < 0.5)
                        C = L * (1.0f - S);
                    else
                        C = L - (S * (1.0f - L));

                    // Example: h 30, s 60, l 50 gives C = 0.5 - 0.6 * 0.5 = 0.2, m = 0.8 and x =
                    // 0.6. Sector 0 then gives R 0.8, B 0.2 and G 0.5 * 0.6 + 0.2 = 0.5, each
                    // scaled by 255 and truncated.
                    m = 2.0f * L - C;
                    x = m - C;


                    i = h / 60;
                    switch (i)
                    {
                        case 0:
                            R = m;
                            B = C;
                            G = ((H) * x + C);
                            break;
                        case 1:
                            G = m;
                            B = C;
                            R = (C - ((H) - 2.0f) * x);
                            break;
                        case 2:
                            G = m;
                            R = C;
                            B = (((H) - 2.0f) * x + C);
                            break;
                        case 3:
                            B = m;
                            R = C;
                            G = (C - ((H) - 4.0f) * x);
                            break;
                        case 4:
                            B = m;
                            G = C;
                            R = (((H) - 4.0f) * x + C);
                            break;
                        default:
                            R = m;
                            G = C;
                            B = (C - ((H) - 6.0f) * x);
                            break;

                    }
                    r = (int)(R * 255);
                    g = (int)(G * 255);
                    b = (int)(B * 255);

                }
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }
        #endregion
    }
}
