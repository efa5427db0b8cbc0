/*
 * Stores a page's size, two colours, gradient style, gradient angle and visibility in a
 * serializable template, and NewObject builds a new ViewPage on a given view from those values.
 * The constructor and NewObject copy the same six values, so a field added to one must be added to
 * the other to survive a round trip.
 */
using System;
using System.Drawing;

using Telerik.WinControls;
using Telerik.WinControls.Elements;

using OBLARIA.Components;

namespace OBLARIA.App_Code
{
    [Serializable]
    public class ViewTemplatePage : ViewTemplate
    {
        //--------
        //Page
        //--------
        public bool bVisible;
        public Color color1;
        public Color color2;
        public Telerik.WinControls.GradientStyles colorStyle;
        public float GradientAngle;
        public Size Size;

        //--------
        //Constructor (from ViewPage)
        //--------
        public ViewTemplatePage(ViewPage ePage)
        {
            Size = ePage.Size;

            color1 = ePage.color1;
            color2 = ePage.color2;
            colorStyle = ePage.colorStyle;
            GradientAngle = ePage.GradientAngle;

            bVisible = ePage.bVisible;
        }

        //--------
        //New Object (from ViewPage)
        //--------
        public ViewPage NewObject(ViewControl _cView)
        {
            try
            {
                ViewPage eElement = new ViewPage(_cView);

                eElement.Size = Size;
                eElement.color1 = color1;
                eElement.color2 = color2;
                eElement.colorStyle = colorStyle;
                eElement.GradientAngle = GradientAngle;

                eElement.bVisible = bVisible;

                return eElement;
            }
            catch (Exception ex)
            {
                // On error the message form is shown and null is returned, so callers must check
                // the result.
                Messages.ShowErrorForm(ex);
                return null;
            }
        }
    }
}
