/*
 * Holds one font combo item and its editor, plus the font and a flag for whether that font has
 * been loaded.
 */
using OBLARIA.App_Code;
using Telerik.WinControls.UI;
using System.Drawing;

namespace OBLARIA.UserControls
{
    public class ThreadFontData
    {
        public RadComboBoxItem item;
        public bool bFontLoaded;
        public Font font;
        public HtmlEditor editor;

        public ThreadFontData(RadComboBoxItem _item, HtmlEditor _editor)
        {
            item = _item;
            editor = _editor;
        }
    }
}
