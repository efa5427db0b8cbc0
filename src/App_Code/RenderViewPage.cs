/*
 * Renders a page onto a Graphics, retrying at lower resolutions until drawing succeeds.
 */
using System;
using System.Drawing;
using OBLARIA.Components;

namespace OBLARIA.App_Code
{
    public class RenderViewPage
    {
        public static bool RenderPage(Graphics gDest, Rectangle rcBounds, ViewPage ePage)
        {
            try
            {
                int dpi = 100;
                // Tries 100, 90 and down to 10, collecting memory after each failure. If all ten
                // fail the loop ends at 0 and false is returned; failing at 100 and 90, then
                // succeeding at 80, returns true.
                for (; dpi >= 10; dpi -= 10)
                {
                    DrawGradient cDraw = new DrawGradient(rcBounds, ePage);
                    bool bTest = cDraw.DrawOnGraphics(gDest, dpi);
                    cDraw.Dispose();
                    if (bTest)
                    {
                        break;
                    }
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
                if (dpi >= 10)
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
    }
}
