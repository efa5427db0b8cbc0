/*
 * Declares the delegate for the editor's HtmlChanged event, whose handlers receive the edited
 * markup wrapped in html tags.
 */
using System.Windows.Forms;
using System.Drawing.Design;
using mshtml;
using OBLARIA.RadMarkupEditor;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Primitives;

namespace OBLARIA.UserControls
{
    public partial class HtmlEditor : UserControl, OBLARIA.RadMarkupEditor.IRadMarkupEditor
    {
        /// <summary>
        /// Raised only when the markup differs from the last markup seen, with each non-breaking
        /// space entity turned into a plain space.
        /// </summary>
        public delegate void HTMLEventHandler(string Text);
    }
}
