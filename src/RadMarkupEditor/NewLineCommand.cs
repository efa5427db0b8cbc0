/*
 * An editor command that is always applicable; when executed, it inserts a <br> line break through
 * the editor and reports success.
 */
namespace OBLARIA.RadMarkupEditor
{
    public class NewLineCommand : HtmlCommand
    {
        public NewLineCommand(IRadMarkupEditor editor)
            : base(string.Empty, editor)
        {
        }
        protected override bool Appropriate
        {
            get
            {
                return true;
            }
        }
        public override bool Execute(object value)
        {
            Editor.InsertHtml("<br>");
            return true;
        }
    }
}
