using System;
using System.Drawing;

using Telerik.WinControls;

using OBLARIA.Components;

namespace OBLARIA.App_Code
{
    /// <summary>
    /// Serializable snapshot of a shadow's settings. The blur is also held by the EffectBlur in
    /// aEffects, as on the shadow itself.
    /// </summary>
    [Serializable]
    public class ViewTemplateShadow : ViewTemplate
    {
        public float distance;
        public float angle;
        public float shadowOpacity;
        public float blur;
        public Color color;
        public ElementVisibility Visibility;

        /// <summary>
        /// Every number set to value. With -1 this is the "mixed" template: colour Color.Empty and
        /// visibility Collapsed mark those two as mixed as well.
        /// </summary>
        public ViewTemplateShadow(float value)
        {
            distance = angle = shadowOpacity = blur = value;
            color = Color.Empty;
            Visibility = ElementVisibility.Collapsed;
        }

        public ViewTemplateShadow(ViewPageShadow eShadow)
        {
            distance = eShadow.distance;
            angle = eShadow.angle;
            shadowOpacity = eShadow.shadowOpacity;
            blur = eShadow.blur;
            color = eShadow.color;
            Visibility = eShadow.Visibility;
        }

        public ViewPageShadow NewObject(ViewControl cView1)
        {
            try
            {
                return new ViewPageShadow(cView1, null) { distance = distance, angle = angle, color = color, shadowOpacity = shadowOpacity, blur = blur, Visibility = Visibility };
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return null;
            }
        }
    }
}
