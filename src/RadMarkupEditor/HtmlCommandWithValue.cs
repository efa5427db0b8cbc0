using mshtml;

namespace OBLARIA.RadMarkupEditor
{
    /// <summary>
    /// A command whose current value the document reports: a bool for the font styles and the
    /// alignments.
    /// </summary>
    public class HtmlCommandWithValue : HtmlCommand
    {
        public HtmlCommandWithValue(string command, IRadMarkupEditor editor)
            : base(command, editor)
        {
        }

        public virtual object Value
        {
            get { return Document.queryCommandValue(Command); }
        }
    }
}
