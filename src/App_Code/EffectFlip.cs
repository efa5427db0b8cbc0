using System;
using System.Drawing;

namespace OBLARIA.App_Code
{
    /// <summary>
    /// Upside-down flip, the vertical counterpart of EffectMirror. Zero is a plain copy.
    /// </summary>
    [Serializable]
    public class EffectFlip : Effect
    {
        public EffectFlip(float value)
        {
            effectValue = value;
            bReverseEffect = true;
            bInverseEffect = true;
            bAffectsShadow = true;
        }

        public bool Flip(Bitmap bmSource, ref Bitmap bmDest)
        {
            try
            {
                // As in EffectMirror: zero copies the source into bmDest, anything else flips
                // bmDest in place.
                if (effectValue == 0)
                {
                    if (bmSource != null)
                    {
                        if (bmDest != null)
                            bmDest.Dispose();
                        bmDest = BitmapSafe.New(bmSource, false);
                        if (bmDest == null)
                            return false;
                    }
                    return true;
                }
                EffectSupport.RotateFlip(bmDest, RotateFlipType.RotateNoneFlipY);
                return true;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return false;
            }
        }
    }
}
