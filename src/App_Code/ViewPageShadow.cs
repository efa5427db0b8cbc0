using System;
using System.Drawing;
using System.Drawing.Imaging;

using Telerik.WinControls;

using OBLARIA.Components;

namespace OBLARIA.App_Code
{
    /// <summary>
    /// Drop shadow of a page object. It sits on the page one ZIndex below its parent, has the
    /// parent's size and angle, and is moved by distance (a fraction of the parent's mean side)
    /// in the direction angle (degrees, 0 to the right, 90 down). Its picture is the parent's
    /// alpha in the shadow colour, blurred by the EffectBlur at aEffects[1]; the
    /// EffectTransparency at aEffects[0] holds the opacity.
    /// </summary>
    public class ViewPageShadow : ViewPageObject
    {
        public ViewPageObject eParent;
        public float distance;
        public float angle;
        public Color color;

        public ViewPageShadow(ViewControl cView1, ViewPageObject parent)
        {
            try
            {
                cView = cView1;
                eParent = parent;
                ViewTemplateShadow defaults = GetDefaults();
                distance = defaults.distance;
                angle = defaults.angle;
                color = defaults.color;
                EffectArray effects = new EffectArray();
                effects.Add(new EffectTransparency(defaults.shadowOpacity));
                effects.Add(new EffectBlur(defaults.blur));
                SetEffects(effects, false);
                shadowOpacity = defaults.shadowOpacity;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Opacity relative to the parent: the element shows shadowOpacity times the parent's
        /// opacity.
        /// </summary>
        public float shadowOpacity
        {
            get { return ((Effect)aEffects[0]).effectValue; }
            set
            {
                ((Effect)aEffects[0]).effectValue = value;
                Opacity = value * (eParent != null ? eParent.Opacity : 1.0);
            }
        }

        /// <summary>
        /// Only stored; the picture is blurred again when the shadow is next made.
        /// </summary>
        public float blur
        {
            get { return ((Effect)aEffects[1]).effectValue; }
            set { ((Effect)aEffects[1]).effectValue = value; }
        }

        public static ViewTemplateShadow GetDefaults()
        {
            return new ViewTemplateShadow(0) { distance = 0.03f, angle = 45, shadowOpacity = 0.5f, blur = 0.02f, color = Color.Black, Visibility = ElementVisibility.Visible };
        }

        public void SetShadowBounds(bool bUpdateLayout)
        {
            if (eParent != null)
                SetShadowBounds(bUpdateLayout, eParent.Bounds);
        }

        /// <summary>
        /// Places the shadow on its parent's current bounds and angle. The offset is measured on
        /// rcStart, so during a resize it keeps the length it had when the drag began.
        /// </summary>
        public void SetShadowBounds(bool bUpdateLayout, Rectangle rcStart)
        {
            try
            {
                if (eParent == null)
                    return;
                double length = distance * (rcStart.Width + rcStart.Height) / 2.0;
                double radians = angle * Math.PI / 180;
                Rectangle rc = eParent.Bounds;
                rc.Offset((int)Math.Round(length * Math.Cos(radians)), (int)Math.Round(length * Math.Sin(radians)));
                Bounds = rc;
                AngleTransform = eParent.AngleTransform;
                if (bUpdateLayout)
                    UpdateLayout();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Makes the picture again from the parent's current bitmap, or with bUseThread leaves
        /// it to the image thread. Hidden shadows are left alone.
        /// </summary>
        public void RedrawShadow(bool bUseThread)
        {
            try
            {
                if (eParent == null || Visibility != ElementVisibility.Visible)
                    return;
                if (bUseThread)
                {
                    eParent.bRedrawMainImage = true;
                    cView.StartImageThread(true);
                    return;
                }
                Bitmap bmShadow = null, bmBeforeEffect = null;
                CreateShadowImage(eParent, eParent.BitmapMain, ref bmShadow, ref bmBeforeEffect);
                if (bmShadow == null)
                    return;
                aEffects.SetBitmapBeforeEffect(bmBeforeEffect, true, true);
                SetBitmapMain(bmShadow, true, false);
                SetShadowBounds(true);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Recolours in place: every pixel gets the colour and keeps its alpha.
        /// </summary>
        public static unsafe void ChangeShadowColor(Bitmap bm, Color color)
        {
            if (bm == null)
                return;
            BitmapData data = bm.LockBits(new Rectangle(0, 0, bm.Width, bm.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            for (int y = 0; y < bm.Height; y++)
            {
                byte* p = (byte*)data.Scan0 + y * data.Stride;
                for (int x = 0; x < bm.Width * 4; x += 4)
                {
                    p[x] = color.B;
                    p[x + 1] = color.G;
                    p[x + 2] = color.R;
                }
            }
            bm.UnlockBits(data);
        }

        /// <summary>
        /// Builds the shadow of eObject from its finished picture: bmBeforeEffectShadow is the
        /// picture's alpha in the shadow colour, bmShadow the same blurred. Nothing is made while
        /// the shadow is hidden.
        /// </summary>
        public static void CreateShadowImage(ViewPageObject eObject, Bitmap bmMain, ref Bitmap bmShadow, ref Bitmap bmBeforeEffectShadow)
        {
            ViewPageShadow eShadow = eObject.eShadow;
            if (bmMain == null || eShadow == null || eShadow.Visibility != ElementVisibility.Visible)
                return;
            bmBeforeEffectShadow = BitmapSafe.New(bmMain, true);
            ChangeShadowColor(bmBeforeEffectShadow, eShadow.color);
            bmShadow = BitmapSafe.New(bmBeforeEffectShadow, true);
            ((EffectBlur)eShadow.aEffects[1]).Blur(bmBeforeEffectShadow, ref bmShadow, true);
        }
    }
}
