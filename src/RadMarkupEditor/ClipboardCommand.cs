namespace OBLARIA.RadMarkupEditor
{
    /// <summary>
    /// "Cut", "Copy", "Paste" or "Delete" on the design view's selection.
    /// </summary>
    public class ClipboardCommand : HtmlCommand
    {
        public ClipboardCommand(string command, IRadMarkupEditor editor)
            : base(command, editor)
        {
        }
    }
}
