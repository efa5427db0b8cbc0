/*
 * Hyperlink command that keeps the base value handling but overrides Appropriate to return true in
 * every case.
 */
namespace OBLARIA.RadMarkupEditor
{
    class HyperlinkCommand : HtmlCommandWithValue
    {
        public HyperlinkCommand(string command, IRadMarkupEditor editor)
            : base(command, editor)
        {
        }
        protected override bool Appropriate
        {
            get
            {
                return true;
            }
        }
    }
}
