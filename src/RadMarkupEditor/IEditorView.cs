using mshtml;

namespace OBLARIA.RadMarkupEditor
{
    /// <summary>
    /// A view in which the editor's content is edited.
    /// </summary>
    public interface IEditorView
    {
        string Value { get; set; }
        bool AutoScrollers { get; set; }
        IHTMLDocument2 DomDocument { get; }
        IHTMLElement EditableElement { get; }
        string Text { get; }
        string SelectedText { get; }
        int SelectionStart { get; set; }
        int SelectionLength { get; set; }
        void SelectAll();
        void InsertHtml(string html);
        void InsertText(string text, int selectionOffset);
        void SetCssStyle(string value);
    }

    /// <summary>
    /// DOM node types, as nodeType reports them.
    /// </summary>
    public enum NodeType
    {
        ElementNode = 1,
        TextNode = 3
    }
}
