/*
 * Exposes through Text the text the document reports for this command. Any failure in that query
 * is shown in an error form, and Text then returns an empty string.
 */
using OBLARIA.App_Code;
using System;

namespace OBLARIA.RadMarkupEditor
{
    public class EditStackCommand : HtmlCommand
    {
        public EditStackCommand(String command, IRadMarkupEditor editor)
            : base(command, editor)
        {
        }

        public String Text
        {
            get
            {
                try
                {
                    return Document.queryCommandText(Command);
                }
                catch (Exception ex)
                {
                    Messages.ShowErrorForm(ex);
                    return "";
                }
            }
        }
    }
}
