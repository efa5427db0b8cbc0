// Stands in for the MSHTML interop assembly (Microsoft.mshtml.dll, the COM interfaces of Internet
// Explorer's HTML engine). Only the interfaces the code names, with only the members it calls, so
// that RadMarkupEditor/ and UserControls/HtmlEditor* compile. Nothing here implements them: that was
// Internet Explorer, which Mono has not. On Mono, DesignView edits in a RichTextBox and implements
// IHTMLDocument2 itself for the editing commands (execCommand and the queries).
using System.Collections;

namespace mshtml
{
    public interface IHTMLDocument2
    {
        IHTMLElement body { get; }
        IHTMLSelectionObject selection { get; }
        /// <summary>
        /// The interop interface also lets title be set; this stub gives it a getter only, so any
        /// code here can only read it.
        /// </summary>
        string title { get; }
        IHTMLElement createElement(string eTag);
        bool execCommand(string cmdID, bool showUI, object value);
        bool queryCommandEnabled(string cmdID);
        object queryCommandValue(string cmdID);
        string queryCommandText(string cmdID);
    }

    public interface IHTMLDocument3
    {
        IHTMLElement getElementById(string v);
        IHTMLElementCollection getElementsByTagName(string v);
    }

    public interface IHTMLSelectionObject
    {
        object createRange();
    }

    public interface IHTMLElement
    {
        string innerHTML { get; set; }
        /// <summary>
        /// The interop interface can also set outerHTML; this stub declares only the getter.
        /// </summary>
        string outerHTML { get; }
        string innerText { get; set; }
        string tagName { get; }
        string className { get; set; }
        IHTMLStyle style { get; }
        object children { get; }
        object getAttribute(string strAttributeName, int lFlags);
        void setAttribute(string strAttributeName, object AttributeValue, int lFlags);
        bool removeAttribute(string strAttributeName, int lFlags);
    }

    public interface IHTMLElement2
    {
        IHTMLElementCollection getElementsByTagName(string v);
        void mergeAttributes(IHTMLElement mergeThis);
        bool canHaveChildren { get; }
        IHTMLCurrentStyle currentStyle { get; }
        object createControlRange();
        void focus();
    }

    public interface IHTMLStyle
    {
        string cssText { get; set; }
        string fontFamily { get; set; }
        object fontSize { get; set; }
        object color { get; set; }
        string overflow { get; set; }
        string listStyleType { get; set; }
        object getAttribute(string strAttributeName, int lFlags);
        void setAttribute(string strAttributeName, object AttributeValue, int lFlags);
        bool removeAttribute(string strAttributeName, int lFlags);
    }

    public interface IHTMLCurrentStyle
    {
        object getAttribute(string strAttributeName, int lFlags);
    }

    public interface IHTMLDOMNode
    {
        int nodeType { get; }
        string nodeName { get; }
        object nodeValue { get; }
        IHTMLDOMNode parentNode { get; }
        object childNodes { get; }
        IHTMLDOMNode firstChild { get; }
        IHTMLDOMNode previousSibling { get; }
        object attributes { get; }
        bool hasChildNodes();
        IHTMLDOMNode appendChild(IHTMLDOMNode newChild);
        IHTMLDOMNode insertBefore(IHTMLDOMNode newChild, object refChild);
        IHTMLDOMNode removeChild(IHTMLDOMNode oldChild);
        IHTMLDOMNode replaceChild(IHTMLDOMNode newChild, IHTMLDOMNode oldChild);
        IHTMLDOMNode cloneNode(bool fDeep);
        IHTMLDOMNode removeNode(bool fDeep);
    }

    public interface IHTMLDOMNode2
    {
        object ownerDocument { get; }
    }

    public interface IHTMLElementCollection : IEnumerable
    {
        int length { get; }
        object item(object name, object index);
    }

    public interface IHTMLDOMChildrenCollection : IEnumerable
    {
        int length { get; }
        object item(int index);
    }

    public interface IHTMLAttributeCollection : IEnumerable
    {
        object item(ref object name);
    }

    public interface IHTMLDOMAttribute
    {
        string nodeName { get; }
        object nodeValue { get; }
        bool specified { get; }
    }

    public interface IHTMLTxtRange
    {
        string text { get; set; }
        string htmlText { get; }
        void pasteHTML(string html);
        void collapse(bool Start);
        void select();
        int move(string Unit, int Count);
        int moveStart(string Unit, int Count);
        int moveEnd(string Unit, int Count);
        bool expand(string Unit);
        IHTMLTxtRange duplicate();
        void setEndPoint(string how, IHTMLTxtRange SourceRange);
        void moveToElementText(IHTMLElement element);
        IHTMLElement parentElement();
    }

    public interface IHTMLBodyElement
    {
        IHTMLTxtRange createTextRange();
    }

    public interface IHTMLControlRange
    {
        void add(IHTMLControlElement item);
        void select();
    }

    /// <summary>
    /// The interop assembly's interfaces carry ComImport and Guid attributes, and there
    /// IHTMLDocument2 derives from IHTMLDocument; none of the interfaces in this stub has either. A
    /// COM object could therefore not be cast to them, so only classes that implement them in .NET,
    /// such as DesignView on Mono, can stand behind them.
    /// </summary>
    public interface IHTMLControlElement { }

    public interface IHTMLFontElement
    {
        string face { get; set; }
        object size { get; }
        object color { get; set; }
    }

    public interface IHTMLImgElement
    {
        int width { get; }
        int height { get; }
    }

    public interface IHTMLAreaElement
    {
        string shape { get; }
        string coords { get; }
    }

    public interface IHTMLAnchorElement2
    {
        string shape { get; }
        string coords { get; }
    }

    public interface IHTMLCommentElement
    {
        string text { get; }
    }

    public interface IHTMLScriptElement
    {
        string text { get; }
    }

    public interface IHTMLTextAreaElement
    {
        string value { get; }
    }

    public interface IHTMLObjectElement
    {
        string altHtml { get; }
    }

    public interface IHTMLUniqueName
    {
        string uniqueID { get; }
    }
}
