using mshtml;

namespace OBLARIA.RadMarkupEditor
{
    /// <summary>
    /// The editor that owns a design view and its commands.
    /// </summary>
    public interface IRadMarkupEditor
    {
        IHTMLDocument2 DesignViewDomDocument { get; }
        void InvokeUpdateUI();
        void ChangeModeInternal(EditorMode em);
        void InsertHtml(string html);
    }

    public enum EditorMode
    {
        Design
    }
}
