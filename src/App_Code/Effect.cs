/*
 * Base type for image effects that routes each call to the matching subclass by runtime type
 * checks. ProcessEffect tests the instance against each listed effect class in turn and calls that
 * class's own method with the source and destination bitmaps. EffectTransparency is not among
 * them; it changes an object's Opacity through ProcessObject instead. FromEffectTemplate builds a
 * new instance of a template's class from its effectValue. Each public method catches exceptions,
 * shows them through Messages.ShowErrorForm and returns a failure value rather than throwing.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using OBLARIA.Components;

namespace OBLARIA.App_Code
{
    [Serializable]
    public class Effect
    {
        /// <summary>
        /// Strength of the effect, which subclasses read directly; FromEffectTemplate copies it but
        /// truncates it to int for saturation, hue, brightness and contrast.
        /// </summary>
        public float effectValue;

        public bool bShowTrackbar;
        public bool bProcessHighQuality;
        public bool bAffectsShadow;
        public bool bNoImageProcess;
        public bool bReverseEffect;
        public bool bInverseEffect;

        /// <summary>
        /// Runtime-only state: [NonSerialized] keeps this field out of binary serialization, as it
        /// does for the two fields below, and the field starts at -1.
        /// </summary>
        [NonSerialized]
        public float prevEffectValue = -1;
        [NonSerialized]
        public bool bProcessed;
        [NonSerialized]
        public bool bEffectCache;

        /// <summary>
        /// Passes a null source so the subclass works from bmDest alone; EffectGrayscale, for one,
        /// then converts bmDest in place.
        /// </summary>
        public bool ProcessEffect(ref Bitmap bmDest)
        {
            try
            {
                return ProcessEffect(null, ref bmDest);
            }
            catch (Exception err)
            {
                Messages.ShowErrorForm(err);
                return false;
            }
        }


        /// <summary>
        /// Returns the subclass method's result, or false when the instance is none of the listed
        /// classes (a plain Effect or EffectTransparency) or when an exception was shown. bmDest is
        /// passed by ref because a subclass may swap it for a new bitmap, as EffectGrayscale does
        /// when its value is 0.
        /// </summary>
        public bool ProcessEffect(Bitmap bmSource, ref Bitmap bmDest)
        {
            try
            {
                if (this is EffectSaturation)
                {
                    EffectSaturation effect = (EffectSaturation)this;
                    return effect.Saturation(bmSource, ref bmDest);
                }

                if (this is EffectHue)
                {
                    EffectHue effect = (EffectHue)this;
                    return effect.Hue(bmSource, ref bmDest);
                }


                if (this is EffectBrightness)
                {
                    EffectBrightness effect = (EffectBrightness)this;
                    return effect.Brightness(bmSource, ref bmDest);
                }

                if (this is EffectContrast)
                {
                    EffectContrast effect = (EffectContrast)this;
                    return effect.Contrast(bmSource, ref bmDest);
                }

                if (this is EffectInvert)
                {
                    EffectInvert effect = (EffectInvert)this;
                    return effect.Invert(bmSource, ref bmDest);
                }

                if (this is EffectGrayscale)
                {
                    EffectGrayscale effect = (EffectGrayscale)this;
                    return effect.GrayScale(bmSource, ref bmDest);
                }

                if (this is EffectEmboss)
                {
                    EffectEmboss effect = (EffectEmboss)this;
                    return effect.Emboss(bmSource, ref bmDest);
                }

                if (this is EffectBlur)
                {
                    EffectBlur effect = (EffectBlur)this;
                    return effect.Blur(bmSource, ref bmDest, false);
                }

                if (this is EffectFlip)
                {
                    EffectFlip effect = (EffectFlip)this;
                    return effect.Flip(bmSource, ref bmDest);
                }

                if (this is EffectMirror)
                {
                    EffectMirror effect = (EffectMirror)this;
                    return effect.Mirror(bmSource, ref bmDest);
                }
                return false;
            }
            catch (Exception err)
            {
                Messages.ShowErrorForm(err);
                return false;
            }
        }


        /// <summary>
        /// Copies only effectValue from the template; the boolean flags come from each subclass
        /// constructor. Saturation, hue, brightness and contrast receive an int, so 37.8 becomes
        /// 37. A null or unrecognized template yields a plain Effect, and an exception yields null.
        /// </summary>
        public static Effect FromEffectTemplate(Effect effectTemplate)
        {
            try
            {
                if (effectTemplate is EffectTransparency)
                {
                    return new EffectTransparency(effectTemplate.effectValue);
                }

                if (effectTemplate is EffectSaturation)
                {
                    return new EffectSaturation((int)effectTemplate.effectValue);
                }
                
                if (effectTemplate is EffectHue)
                {
                    return new EffectHue((int)effectTemplate.effectValue);
                }

                if (effectTemplate is EffectBrightness)
                {
                    return new EffectBrightness((int)effectTemplate.effectValue);
                }

                if (effectTemplate is EffectContrast)
                {
                    return new EffectContrast((int)effectTemplate.effectValue);
                }

                if (effectTemplate is EffectBlur)
                {
                    return new EffectBlur(effectTemplate.effectValue);
                }

                if (effectTemplate is EffectEmboss)
                {
                    return new EffectEmboss(effectTemplate.effectValue);
                }

                if (effectTemplate is EffectGrayscale)
                {
                    return new EffectGrayscale(effectTemplate.effectValue);
                }

                if (effectTemplate is EffectFlip)
                {
                    return new EffectFlip(effectTemplate.effectValue);
                }

                if (effectTemplate is EffectMirror)
                {
                    return new EffectMirror(effectTemplate.effectValue);
                }

                if (effectTemplate is EffectInvert)
                {
                    return new EffectInvert(effectTemplate.effectValue);
                }

                return new Effect();
            }
            catch (Exception err)
            {
                Messages.ShowErrorForm(err);
                return null;
            }
        }

        /// <summary>
        /// Only EffectTransparency acts here, copying effectValue straight into Opacity; any other
        /// class leaves eObject unchanged.
        /// </summary>
        public void ProcessObject(ViewPageObject eObject)
        {
            try
            {
                if (this is EffectTransparency)
                {
                    eObject.Opacity = this.effectValue;
                }
            }
            catch (Exception err)
            {
                Messages.ShowErrorForm(err);
                
            }
        }        
    }
}
