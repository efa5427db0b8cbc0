/*
 * Shows an orange outline over a drop target. SetSelectObject frames a page object's control
 * bounds, or hides the outline for null. SetPageFocus frames the whole page and records the
 * background as the target. Both go through Show, which sets the bounds, makes the outline visible
 * and invalidates it so PaintElement runs. The view reads eObject on mouse up to decide whether a
 * dragged photo is dropped.
 */
using System;
using System.Drawing;

using Telerik.WinControls;
using Telerik.WinControls.Primitives;

using OBLARIA.Components;

namespace OBLARIA.App_Code
{
    /// <summary>
    /// Highlight drawn over the current drop target while something is dragged over the view:
    /// a photo slot, or the whole page for backgrounds and templates. eObject is the target.
    /// </summary>
    public class ViewSelectDrop : BasePrimitive
    {
        public ViewPageObject eObject;
        private readonly ViewControl cView;
        /// <summary>
        /// One pen shared by all instances: alpha 200 of 255, 3 pixels wide.
        /// </summary>
        private static readonly Pen pen = new Pen(Color.FromArgb(200, 255, 140, 0), 3);

        public ViewSelectDrop(ViewControl _cView)
        {
            cView = _cView;
            AutoSize = false;
            Visibility = ElementVisibility.Hidden;
        }

        /// <summary>
        /// Null hides the highlight.
        /// </summary>
        public void SetSelectObject(ViewPageObject _eObject)
        {
            try
            {
                eObject = _eObject;
                if (eObject == null)
                    Visibility = ElementVisibility.Hidden;
                else
                    Show(eObject.ControlBoundingRectangle);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        public void SetPageFocus(ViewPageBackground eBackground)
        {
            try
            {
                eObject = eBackground;
                // Uses the page's bounds rather than the background's own, so the outline frames
                // the whole page.
                Show(cView.ePage.ControlBoundingRectangle);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        private void Show(Rectangle rc)
        {
            Bounds = rc;
            Visibility = ElementVisibility.Visible;
            Invalidate();
        }

        protected override void PaintElement(Telerik.WinControls.Paint.IGraphics graphics, float angle, SizeF scale)
        {
            try
            {
                Graphics g = (Graphics)graphics.UnderlayGraphics;
                // A 3-pixel pen spreads one pixel each side of its path, so this inset keeps the
                // stroke inside the element: a 100-wide element draws from x=1 to x=98 and covers
                // 0..99.
                g.DrawRectangle(pen, 1, 1, Size.Width - 3, Size.Height - 3);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }
    }
}
