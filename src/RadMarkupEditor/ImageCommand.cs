/*
 * Inserts an image tag whose src is the passed value's string form, without calling the base
 * command's Execute.
 */
using OBLARIA.App_Code;
using System;

namespace OBLARIA.RadMarkupEditor
{
    class ImageCommand : HtmlCommandWithValue
    {
        public ImageCommand(string command, IRadMarkupEditor editor)
            : base(command, editor)
        {
        }
        public override bool Execute(Object value)
        {
            try
            {
                // For example, "a.png" inserts <image src="a.png"/>, and the method returns true
                // unless InsertHtml throws.
                Editor.InsertHtml("<image src=\"" + value + "\"/>");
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
