using System;

using OBLARIA.Components;

namespace OBLARIA.App_Code
{
    /// <summary>
    /// Serializable snapshot of a text object: its html and whether its font was missing.
    /// </summary>
    [Serializable]
    public class ViewTemplateText : ViewTemplate
    {
        public string Text;
        public bool bFontMissing;

        public ViewTemplateText(ViewPageText eText)
        {
            Text = eText.html;
            bFontMissing = eText.bFontMissing;
        }

        public ViewPageObject NewObject(ViewControl cView1)
        {
            try
            {
                return new ViewPageText(cView1, false) { html = Text, bFontMissing = bFontMissing };
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return null;
            }
        }
    }
}
