/*
 * Helpers for opening web pages and for view geometry. OpenURL tries the registry's default HTTP
 * handler, then IExplore.exe, then an in-app FormWebBrowser, moving on only when the previous
 * attempt throws. AdjustAspectRatio fits a size into a box while keeping its shape. GetQuadrant,
 * GetAngle and AdjustForDragAngle work in screen coordinates with Y growing downward, and the
 * quadrant of a point decides how the other two compute their angles.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using OBLARIA.Forms;

namespace OBLARIA.App_Code
{
    public class ViewSupport
    {
        public static void OpenURL(string url)
        {
            try
            {
                try
                {
                    ProcessStartInfo startInf = new ProcessStartInfo();
                    // An empty result from GetDefaultBrowser makes Start throw, which moves on to
                    // the next fallback.
                    startInf.FileName = GetDefaultBrowser();
                    startInf.Arguments = url;
                    startInf.WindowStyle = ProcessWindowStyle.Maximized;
                    Process dP = new Process();
                    dP.StartInfo = startInf;
                    dP.Start();
                }
                catch
                {
                    try
                    {
                        ProcessStartInfo startInf = new ProcessStartInfo();
                        startInf.FileName = "IExplore.exe";
                        startInf.Arguments = url;
                        startInf.WindowStyle = ProcessWindowStyle.Maximized;
                        Process dP = new Process();
                        dP.StartInfo = startInf;
                        dP.Start();
                    }
                    catch
                    {
                        // Last resort: a maximized browser form shown modelessly inside the
                        // application.
                        FormWebBrowser to = new FormWebBrowser(url);
                        to.WindowState = FormWindowState.Maximized;
                        to.Show();
                    }
                }
            }
            catch (Exception eX)
            {
                Messages.ShowErrorForm(eX);
            }
        }

        private static string GetDefaultBrowser()
        {
            try
            {
                //get the path where your browser application is installed from the registry
                Microsoft.Win32.RegistryKey regkey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"HTTP\shell\open\command", false);

                //from the value retrieved from the registry take out the .exe part which is what we need 
                //i.e. firefox.exe,iexplorer.exe

                if (regkey == null)
                {
                    return "";
                }

                // Lowercases the value, strips quotes, then cuts after the last ".exe". For
                // example, "c:\apps\browser.exe" -- "%1" becomes c:\apps\browser.exe. A missing
                // default value throws here instead, and the catch returns an empty string.
                string args = regkey.GetValue(null).ToString().ToLower().Replace("\"", "");
                regkey.Close();

                if (!args.EndsWith("exe"))
                {
                    args = args.Substring(0, args.LastIndexOf(".exe") + 4);
                }

                return args;
            }
            catch (Exception eX)
            {
                Messages.ShowErrorForm(eX);
                return "";
            }
        }

        /// <summary>
        /// Scales sizeIn up or down until it touches sizeMax on the limiting side. For 400x200 into
        /// 300x300, the aspect 2 exceeds 1, so the width is 300 and the height is 300 / 400 * 200 =
        /// 150. Equal aspects return sizeMax itself.
        /// </summary>
        public static SizeF AdjustAspectRatio(SizeF sizeIn, SizeF sizeMax)
        {
            try
            {
                SizeF sizeOut = new SizeF();

                double aspectIn = (double)sizeIn.Width / sizeIn.Height;
                double aspectMax = (double)sizeMax.Width / sizeMax.Height;
                if (aspectIn > aspectMax)
                {
                    sizeOut.Width = sizeMax.Width; // fill in horizontal
                    sizeOut.Height = sizeMax.Width / sizeIn.Width * sizeIn.Height;
                }
                else if (aspectIn < aspectMax)
                {
                    sizeOut.Width = sizeMax.Height / sizeIn.Height * sizeIn.Width;
                    sizeOut.Height = sizeMax.Height; // fill in vertical
                }
                else
                    sizeOut = sizeMax;
                return sizeOut;
            }
            catch (Exception eX)
            {
                Messages.ShowErrorForm(eX);
                return SizeF.Empty;
            }
        }

        /// <summary>
        /// Quadrant 1 is right and up (Y negative), 2 is left-up, 3 is left-down and 4 is
        /// right-down. X = 0 counts as right and Y = 0 as down. Only NaN coordinates reach the
        /// final return of 1.
        /// </summary>
        public static int GetQuadrant(PointF pt)
        {
            try
            {
                if (pt.X >= 0 && pt.Y < 0)
                    return 1;
                else if (pt.X < 0 && pt.Y < 0)
                    return 2;
                else if (pt.X < 0 && pt.Y >= 0)
                    return 3;
                else if (pt.X >= 0 && pt.Y >= 0)
                    return 4;
                return 1;
            }
            catch (Exception eX)
            {
                Messages.ShowErrorForm(eX);
                return 1;
            }
        }

        public static float GetAngle(PointF pt1, PointF pt2)
        {
            try
            {
                // pt is the offset of pt1 from pt2.
                PointF pt = new PointF(pt1.X - pt2.X, pt1.Y - pt2.Y);
                int quadrant = GetQuadrant(pt);

                pt.X = Math.Abs(pt.X);
                pt.Y = Math.Abs(pt.Y);

                // A zero Y is nudged so X / Y stays finite. The arctangent then comes out near 90,
                // or 0 when X is also 0.
                if (pt.Y == 0.0f)
                    pt.Y = 1e-29f;
                // 57.29577951308232 is 180 / pi. preAngle is the angle between the offset and the
                // vertical axis, from 0 to 90.
                double preAngle = Math.Atan((double)pt.X / (double)pt.Y) * 57.29577951308232;
                double angle;

                // Maps the result to 0..360 degrees, clockwise from straight up. For example,
                // (1,-1) gives 45, (1,1) gives 135, (-1,1) gives 225, (-1,-1) gives 315 and (5,0)
                // gives about 90. Coincident points give 180.
                if (quadrant == 4)
                {
                    angle = 90 - preAngle + 90;
                }
                else if (quadrant == 3)
                {
                    angle = preAngle + 180;
                }
                else if (quadrant == 2)
                {
                    angle = 90 - preAngle + 270;
                }
                else
                {
                    angle = preAngle;
                }
                return (float)angle;
            }
            catch (Exception eX)
            {
                Messages.ShowErrorForm(eX);
                return 0.0f;
            }
        }

        /// <summary>
        /// Rotates pt about the origin by angle degrees, counter-clockwise as seen with Y pointing
        /// down, the opposite sense to GetAngle, while keeping its length r. An angle of exactly 0
        /// returns pt unchanged; (10, 0) with 90 becomes about (0, -10).
        /// </summary>
        public static PointF AdjustForDragAngle(PointF pt, float angle)
        {
            try
            {
                if (angle == 0) return pt;
                double r = Math.Sqrt((double)(pt.X * pt.X + pt.Y * pt.Y));
                int quadrant = GetQuadrant(pt);
                PointF abs_xy = new PointF(Math.Abs(pt.X), Math.Abs(pt.Y));

                double preAngle;
                // preAngle is measured from the horizontal axis in quadrants 1 and 3 and from the
                // vertical axis in 2 and 4. A zero divisor is nudged so the ratio stays finite.
                if (quadrant == 1 || quadrant == 3)
                {
                    if (abs_xy.X == 0)
                        abs_xy.X = 0.00000000000000000000000001f;
                    preAngle = Math.Atan((double)abs_xy.Y / abs_xy.X) * 57.29577951308232;
                }
                else
                {
                    if (abs_xy.Y == 0)
                        abs_xy.Y = 0.00000000000000000000000001f;
                    preAngle = Math.Atan((double)abs_xy.X / abs_xy.Y) * 57.29577951308232;
                }

                // Subtracting angle here, with sin and cos swapped per quadrant, yields the
                // rotated components. The original quadrant's signs are then reapplied, so a
                // component that went negative in the trig flips with them.
                double anAngle = 90 - preAngle - angle;

                if (quadrant == 1 || quadrant == 3)
                {
                    abs_xy.X = (float)(r * Math.Sin(0.017453292519943295 * anAngle));
                    abs_xy.Y = (float)(r * Math.Cos(0.017453292519943295 * anAngle));
                }
                else
                {
                    abs_xy.X = (float)(r * Math.Cos(0.017453292519943295 * anAngle));
                    abs_xy.Y = (float)(r * Math.Sin(0.017453292519943295 * anAngle));
                }

                if (quadrant == 2 || quadrant == 3)
                    abs_xy.X = -abs_xy.X;

                if (quadrant == 1 || quadrant == 2)
                    abs_xy.Y = -abs_xy.Y;
                return abs_xy;
            }
            catch (Exception eX)
            {
                Messages.ShowErrorForm(eX);
                return PointF.Empty;
            }
        }

    }
}
