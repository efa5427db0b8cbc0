using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using OBLARIA.App_Code;
namespace OBLARIA.Components
{
    // a places to override RadHScrollBar
    public class HScrollBar : RadHScrollBar
    {
        // dialog's need a square little area where the horizontal meets the vertical scroll bar
        // this is a poor man's way to put a blank area in this place in the scroll bar
        public bool bShowBlankSpot = false;
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            try
            {
                // optionally make the bounds smaller to provide blank spot for vertical scroll bar
                if (bShowBlankSpot)
                {
                    // remove area where horizontal and vertical meet and should be blank
                    width = width - height;
                }
                base.SetBoundsCore(x, y, width, height, specified);
            }
            catch (Exception e)
            {
                // Errors are shown rather than thrown, so the bounds may stay unchanged.
                Messages.ShowErrorForm(e);
            }
        }
    }
}
