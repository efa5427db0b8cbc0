/*
 * Serializes an MSHTML DOM subtree into an XHTML string by walking it depth-first and appending to
 * one shared StringBuilder. GetHtmlContent starts at the content area's children, AppendChildNodes
 * hands each child to AppendNodeXhtml, which skips already-seen uniqueIDs and dispatches elements
 * to AppendElementNode and text to AppendTextNode, and AppendElementNode recurses back into
 * AppendChildNodes. The uniqueIds collection is shared state for one traversal and is cleared when
 * GetHtmlContent finishes. Tag and attribute names are lowercased, attribute values are escaped
 * and double-quoted, and elements that cannot hold children are self-closed. Most methods catch
 * their own exceptions, report them through ShowErrorForm and let the walk carry on, so output can
 * be partial.
 */
using System;
using System.Linq;
using System.Text;
using mshtml;
using System.Text.RegularExpressions;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Layouts;

namespace OBLARIA.RadMarkupEditor
{
	class XhtmlFilter : FilterHtml
	{
        /// <summary>
        /// uniqueID values already written during the current GetHtmlContent call; Contains on this
        /// Collection is a linear scan of every ID added so far.
        /// </summary>
        private System.Collections.ObjectModel.Collection<string> uniqueIds;
        public XhtmlFilter()
        {
            try
            {
                this.uniqueIds = new System.Collections.ObjectModel.Collection<string>();
                this.Name = "ConvertToXhtmlFilter";
                this.Description = "This filter converts the HTML from the editor content area to valid XHTML";
                this.Enabled = true;
                this.IsDom = true;
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }
        public override object GetHtmlContent(object contentAreaElement)
        {
            try
            {
                // A null content area yields an empty string rather than an exception.
                if (contentAreaElement == null)
                    return "";

                StringBuilder sb = new StringBuilder();
                try
                {
                    // Only the children are serialized, so the result is the inner markup of the
                    // content area without its own tag.
                    this.AppendChildNodes((IHTMLDOMNode)contentAreaElement, sb);
                    return sb.ToString();
                }
                finally
                {
                    // Clearing in finally keeps IDs from one call from suppressing nodes in the
                    // next call, even when serialization throws.
                    this.uniqueIds.Clear();
                }
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
                return "";
            }
        }
        /// <summary>
        /// The ampersand must be replaced first; otherwise the ampersands introduced by &amp;lt;,
        /// &amp;gt; and &amp;quot; would be escaped again. Example: a&lt;b&amp;"c" becomes
        /// a&amp;lt;b&amp;amp;&amp;quot;c&amp;quot;.
        /// </summary>
        static string ConvertAttribute(string s)
        {
            try
            {
                //replace entities
                s = s.Replace("&", "&amp;");
                s = s.Replace("<", "&lt;");
                s = s.Replace(">", "&gt;");
                s = s.Replace("\"", "&quot;");
                return s;
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
                return "";
            }
        }
        /// <summary>
        /// Appends one attribute as a leading space, lowercased name and quoted escaped value;
        /// style is always rebuilt from the element's cssText instead of the attribute node's
        /// value.
        /// </summary>
        static void GetAttributeValue(IHTMLDOMAttribute oAttrNode, IHTMLDOMNode oElementNode, StringBuilder sb)
        {
            try
            {
                string name = oAttrNode.nodeName;
                object value = oAttrNode.nodeValue;
                IHTMLElement ele = (IHTMLElement)oElementNode;

                if (name != "style")
                {
                    // Attributes not present in the source are skipped, except when this node's
                    // value is an empty string but looking the name up in the element's attribute
                    // collection gives a non-empty string, which is then used.
                    if (oAttrNode.specified == false)
                    {
                        object nameRef = name;
                        object other = ((IHTMLDOMAttribute)((IHTMLAttributeCollection)oElementNode.attributes).item(ref nameRef)).nodeValue;
                        if (value as string == "" && (other is string) && ((string)other != ""))
                        {
                            value = other;
                        }
                        else
                        {
                            return;
                        }
                    }

                    if (value == null)
                        return;

                    // When FilterUtils.isNaN returns false the value is re-read from the element
                    // with flag 0; href and src are then re-read again with flag 2, overriding it.
                    if (FilterUtils.isNaN(value) == false)
                        value = ele.getAttribute(name, 0);
                    //href and src need to be cased in ie
                    if (name == "href" || name == "src")
                        value = ele.getAttribute(name, 2);
                    // Example: name CLASS with value x"y is written as class="x&quot;y".
                    sb.Append(" " + name.ToLowerInvariant() + "=\"" + ConvertAttribute(value.ToString()) + "\"");
                }
                else
                {
                    string cssText = ele.style.cssText;
                    if (!string.IsNullOrEmpty(cssText))
                    {
                        cssText = ConvertRgbToHex(cssText);
                        // The whole style text, values included, is lowercased before escaping; an
                        // empty cssText writes no style attribute.
                        sb.Append(" style=\"" + ConvertAttribute(cssText.ToLowerInvariant()) + "\"");

                    }
                }
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }
        static string ConvertRgbToHex(string text)
        {
            return text;
        }
        /// <summary>
        /// Tags in this list are treated as void and self-closed; the comparison is on the
        /// uppercased tag name, and an exception also returns false, so the element is self-closed.
        /// </summary>
        static bool CanHaveChildren(IHTMLElement node)
        {
            try
            {
                switch (node.tagName.ToUpperInvariant())
                {
                    case "AREA":
                    case "BASE":
                    case "BASEFONT":
                    case "COL":
                    case "FRAME":
                    case "HR":
                    case "IMG":
                    case "BR":
                    case "INPUT":
                    case "ISINDEX":
                    case "LINK":
                    case "META":
                    case "PARAM":
                        return false;
                    default:
                        return true;
                }
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
                return false;
            }
        }
        private void AppendElementNode(IHTMLDOMNode node, StringBuilder sb)
        {
            try
            {
                IHTMLElement ele = (IHTMLElement)node;

                if (ele.tagName[0] == '/')//Not all elements are returned by the ie parser in the dom
                    return;

                // Elements named "!" are comments; their text is appended as is, with no escaping
                // and no attributes.
                if (node.nodeName == "!")
                {
                    sb.Append(((IHTMLCommentElement)node).text);
                    return;
                }

                String tag = node.nodeName;
                tag = tag.ToLowerInvariant();
                sb.Append("<" + tag);

                if ("img" == tag)
                {
                    // A fresh IMG receives the original's attributes, and its width and height
                    // decide whether those attributes are written; their text still comes from the
                    // original element with flag 2.
                    IHTMLElement clonedEle = ((IHTMLDocument2)((IHTMLDOMNode2)node).ownerDocument).createElement("IMG");
                    ((IHTMLElement2)clonedEle).mergeAttributes(ele);
                    if (((IHTMLImgElement)clonedEle).width != -1)
                    {
                        sb.Append(" width=\"" + ele.getAttribute("width", 2) + '"');
                    }
                    if (((IHTMLImgElement)clonedEle).height != -1)
                    {
                        sb.Append(" height=\"" + ele.getAttribute("height", 2) + '"');
                    }
                    // An image without alt gets an empty alt so the element always carries one.
                    if (ele.getAttribute("alt", 2) == null)
                    {
                        sb.Append(" alt=\"\"");
                    }
                }

                // For area and a, shape, coords and target are written here from the typed
                // interfaces, and shape is lowercased.
                if ("area" == tag || "a" == tag)
                {
                    if (node is IHTMLAreaElement)
                    {
                        IHTMLAreaElement area = (IHTMLAreaElement)node;
                        if (!string.IsNullOrEmpty(area.shape))
                        {
                            sb.Append(" shape=\"" + area.shape.ToLowerInvariant() + '"');
                        }
                        if (!string.IsNullOrEmpty(area.coords))
                        {
                            sb.Append(" coords=\"" + ele.getAttribute("coords", 0) + '"');
                        }
                    }
                    if (node is IHTMLAnchorElement2)
                    {
                        IHTMLAnchorElement2 link = (IHTMLAnchorElement2)node;
                        if (!string.IsNullOrEmpty(link.shape))
                        {
                            sb.Append(" shape=\"" + link.shape.ToLowerInvariant() + '"');
                        }
                        if (!string.IsNullOrEmpty(link.coords))
                        {
                            sb.Append(" coords=\"" + ele.getAttribute("coords", 0) + '"');
                        }
                    }

                    string target = ele.getAttribute("target", 2) as string;
                    if (!string.IsNullOrEmpty(target))
                    {
                        sb.Append(" target=\"" + target + '"');
                        // The attribute loop below skips target, so it is not written a second
                        // time.
                    }
                }

                try
                {
                    // An exception while enumerating abandons the remaining attributes without
                    // reporting it, and the element is still closed below.
                    IHTMLAttributeCollection attributes = (IHTMLAttributeCollection)node.attributes;
                    foreach (IHTMLDOMAttribute attr in attributes)
                    {
                        string attrName = attr.nodeName.ToLowerInvariant();
                        // These names were already written above, so skipping them keeps each
                        // attribute from appearing twice.
                        if (("img" == tag && (attrName == "width" || attrName == "height")) || (("area" == tag || "a" == tag) && (attrName == "shape" || attrName == "coords" || attrName == "target")))
                            continue;
                        GetAttributeValue(attr, node, sb);
                    }
                }
                catch (Exception)
                {
                }

                switch (tag)
                {
                    case "script":
                        // Script text and textarea value are written without escaping.
                        sb.Append(">" + ((IHTMLScriptElement)node).text + "</" + tag + ">");
                        break;
                    case "textarea":
                        sb.Append(">" + ((IHTMLTextAreaElement)node).value + "</" + tag + ">");
                        break;
                    case "iframe":
                        // Iframe content is dropped and an empty open/close pair is always
                        // written.
                        sb.Append("></iframe>");
                        break;
                    #region object
                    case "object":
                        sb.Append(">");
                        String content;
                        // Object content comes from altHtml when set, else innerHTML, and is
                        // appended as raw markup rather than walked through this filter.
                        if (!string.IsNullOrEmpty(((IHTMLObjectElement)node).altHtml))
                        {
                            content = ((IHTMLObjectElement)node).altHtml;
                        }
                        else
                        {
                            content = ele.innerHTML;
                        }

                        // Removes originalAttribute and originalPath attributes along with their
                        // leading whitespace, case-insensitively. Example: <param
                        // originalPath="a.swf" value=x> becomes <param value=x>.
                        content = Regex.Replace(content, "\\soriginalAttribute=\"[^\"]+\"", "", RegexOptions.IgnoreCase);
                        content = Regex.Replace(content, "\\soriginalPath=\"[^\"]+\"", "", RegexOptions.IgnoreCase);
                        sb.Append(content);
                        sb.Append("</object>");
                        break;
                    #endregion
                    case "title":
                    case "style":
                    case "comment":
                    case "noscript":
                        String val = ele.innerHTML;
                        // An empty title element falls back to the owning document's title.
                        if (val.Length == 0 && tag == "title")
                        {
                            val = ((IHTMLDocument2)((IHTMLDOMNode2)node).ownerDocument).title;
                        }
                        sb.Append(">" + val + "</" + tag + ">");
                        break;
                    default:
                        // A close tag is written if the node has children or if either MSHTML's
                        // canHaveChildren or the local list allows them, so an empty p becomes
                        // <p></p>. Only when all three are false is it self-closed, as in <br />.
                        if (node.hasChildNodes() || ((IHTMLElement2)node).canHaveChildren || CanHaveChildren((IHTMLElement)node))
                        {
                            sb.Append(">");
                            // Child Nodes 
                            this.AppendChildNodes(node, sb);
                            // Add the ending tag
                            sb.Append("</" + tag + ">");
                        }
                        else
                        {
                            sb.Append(" />");
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }
        /// <summary>
        /// Each child passes through AppendNodeXhtml, which can call back here for nested elements.
        /// An exception stops the remaining siblings, but text already appended stays.
        /// </summary>
        void AppendChildNodes(IHTMLDOMNode node, StringBuilder sb)
        {
            try
            {
                IHTMLDOMChildrenCollection childNodes = (IHTMLDOMChildrenCollection)node.childNodes;
                foreach (IHTMLDOMNode n in childNodes)
                {
                    this.AppendNodeXhtml(n, sb);
                }
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }
        private static void AppendTextNode(IHTMLDOMNode node, StringBuilder sb)
        {
            try
            {
                string text = (string)node.nodeValue;
                string parentNodename = node.parentNode.nodeName.ToLowerInvariant();
                // Text inside style or script is copied unescaped so CSS and script stay intact.
                if (parentNodename == "style" || parentNodename == "script")
                {
                    sb.Append(text);
                    return;
                }

                // Ampersand goes first so the later entities are not re-escaped, and non-breaking
                // spaces become &nbsp;. Quotes are left alone because this is element text, not an
                // attribute value.
                text = text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace('\u00A0'.ToString(), "&nbsp;");

                sb.Append(text);
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }
        private void AppendNodeXhtml(IHTMLDOMNode node, StringBuilder sb)
        {
            try
            {
                // The first node with a given uniqueID wins and later ones are skipped with their
                // whole subtree. Nodes without a uniqueID are always written.
                IHTMLUniqueName ouname = node as IHTMLUniqueName;
                if (ouname != null && !string.IsNullOrEmpty(ouname.uniqueID))
                {
                    // sometimes Siebel expands the dom tree with duplicated nodes. so we store all uniqueIds and ignore in case it already exists.
                    if (this.uniqueIds.Contains(ouname.uniqueID))
                        return;
                    this.uniqueIds.Add(ouname.uniqueID);
                }
                // Node types other than element and text produce no output.
                switch (node.nodeType)
                {
                    case (int)NodeType.ElementNode:
                        this.AppendElementNode(node, sb);
                        break;
                    case (int)NodeType.TextNode:
                        AppendTextNode(node, sb);
                        break;
                }
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }
	}
}
