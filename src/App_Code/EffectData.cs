/*
 * Prepares an effect edit for a set of selected page objects and works out the value the effect's
 * control should start from. Callers build it with the target element, an effect template and the
 * selection list, then call Initialize. Initialize first drops photos without a bitmap from that
 * list, except for transparency, then asks GetEffectValue for the value the selection shares. The
 * result is written into effectTemplate.effectValue, and bNewEffect tells whether no shared value
 * existed so a default was used instead.
 */
using System;
using System.Collections.Generic;

using Telerik.WinControls.Primitives;
using OBLARIA.Components;
using System.Collections;

namespace OBLARIA.App_Code
{
    public class EffectData
	{
		public Effect effectTemplate;
		public ArrayList aSelected;
		/// <summary>
		/// True only after Initialize found no shared value; it stays false otherwise.
		/// </summary>
		public bool bNewEffect;
		public ImagePrimitive parentElement;

        public EffectData(ImagePrimitive _parentElement, Effect _effectTemplate, ArrayList _aSelected)
		{
			parentElement=_parentElement;
			effectTemplate=_effectTemplate;
			// The list is kept by reference, so FilterSelectedObjects removes items from the
			// caller's own list.
			aSelected=_aSelected;
		}

        public bool Initialize()
        {
            try
            {
                if (!FilterSelectedObjects())
                {
                    return false;
                }
                effectTemplate.effectValue = GetEffectValue();
                // -1 is the marker GetEffectValue returns when objects lack the effect, disagree
                // on its value, or an error was caught.
                if (effectTemplate.effectValue == -1)
                {
                    bNewEffect = true;
                    // A new effect starts at 1 when reversed and 0 otherwise, the same pair
                    // GetEffectValue swaps for reversed effects.
                    if (effectTemplate.bReverseEffect)
                    {
                        effectTemplate.effectValue = 1f;
                    }
                    else
                    {
                        effectTemplate.effectValue = 0;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return false;
            }
        }

        private bool FilterSelectedObjects()
        {
            try
            {
                // Transparency keeps every selected object, including photos with no bitmap.
                if (effectTemplate is EffectTransparency)
                {
                    return true;
                }
                // Walks backward so removing an item does not shift the ones still to be checked.
                for (int i = aSelected.Count - 1; i >= 0; i--)
                {
                    ViewPageObject eObject = (ViewPageObject)aSelected[i];
                    if (eObject is ViewPagePhoto && ((ViewPagePhoto)eObject).BitmapPhoto == null)
                    {
                        aSelected.Remove(eObject);
                    }
                }
                // An empty selection makes Initialize return false before any value is read.
                if (aSelected.Count == 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return false;
            }
        }

        private float GetEffectValue()
        {
            try
            {
                // Transparency is averaged across objects, and an object with an effect list but
                // no transparency effect counts as 1, so values 1 and 0.5 give 0.75. Objects with
                // no effect list are left out, and if none are left the result is 1.
                if (effectTemplate is EffectTransparency)
                {
                    float fValue = 0;
                    int iCount = 0;
                    foreach (ViewPageObject eObject in aSelected)
                    {
                        if (eObject.aEffects != null)
                        {
                            Effect eNew = eObject.aEffects.GetLastEffect(effectTemplate);
                            if (eNew == null)
                            {
                                fValue++;
                            }
                            else
                            {
                                fValue += eNew.effectValue;
                            }
                            iCount++;
                        }
                    }

                    if (iCount == 0)
                    {
                        return 1;
                    }
                    else
                    {
                        return fValue / iCount;
                    }
                }
                else
                {
                    // Any other effect needs one value shared by every object; a missing effect
                    // list, a missing effect or two differing values returns -1.
                    float fValue = -1;
                    float fValueTmp = 0;
                    foreach (ViewPageObject eObject in aSelected)
                    {
                        if (eObject.aEffects == null)
                        {
                            return -1;
                        }
                        Effect eNew = eObject.aEffects.GetLastEffect(effectTemplate);
                        if (eNew == null)
                        {
                            return -1;
                        }
                        fValueTmp = eNew.effectValue;
                        if (fValue == -1)
                        {
                            fValue = fValueTmp;
                        }
                        if (fValue != fValueTmp)
                        {
                            return -1;
                        }
                    }
                    // For a reversed effect a shared 0 reads as 1 and any other shared value reads
                    // as 0.
                    if (effectTemplate.bReverseEffect)
                    {
                        if (fValueTmp == 0)
                        {
                            fValueTmp = 1;
                        }
                        else
                        {
                            fValueTmp = 0;
                        }
                    }
                    return fValueTmp;
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return -1;
            }
        }

	}
}
