/*
 * Orders objects by ascending ZIndex for non-generic sorts. Two ViewPageObjects are compared
 * through their RadElement ZIndex, and two ViewTemplates through their own ZIndex. Any other
 * pairing, including one of each, compares as equal.
 */
using System;
using System.Collections;
using Telerik.WinControls;

namespace OBLARIA.App_Code
{
    public class SortZIndex : IComparer
    {
        public int Compare(object x, object y)
        {
            try
            {
                int res;
                if (x is ViewPageObject && y is ViewPageObject)
                    res = ((RadElement)x).ZIndex.CompareTo(((RadElement)y).ZIndex);
                else if (x is ViewTemplate && y is ViewTemplate)
                    res = ((ViewTemplate)x).ZIndex.CompareTo(((ViewTemplate)y).ZIndex);
                else
                    res = 0;
                return res;
            }
            catch (Exception eX)
            {
                Messages.ShowErrorForm(eX);
                return 0;
            }
        }
    }
}
