/*
 * Moves each OL and UL that sits directly after an LI into that LI, so a nested list becomes a
 * child of the item it follows. GetHtmlContent handles ordered lists first and unordered lists
 * second, changing the content element in place.
 */
using System;
using mshtml;
using OBLARIA.App_Code;
using System.Windows.Forms;

namespace OBLARIA.RadMarkupEditor
{
    class FixNestedLists : FilterHtml
    {
        public FixNestedLists()
        {
            IsDom = true;
            Enabled = true;
            Name = "FixNestedLists";
            Description = "This filter produces valid XHTML from nested lists";
        }
        private static void FixLists(IHTMLElement contentElement, string listTag)
        {
            try
            {
                IHTMLElementCollection listTagColection = GetElements((IHTMLElement2)contentElement, listTag);
                foreach (IHTMLDOMNode e in listTagColection)
                {
                    // Only one text node, such as whitespace, is skipped when looking
                    // for the previous item.
                    IHTMLDOMNode previousNode = e.previousSibling;
                    if (previousNode != null && previousNode.nodeType == (int)NodeType.TextNode)
                    {
                        previousNode = previousNode.previousSibling;
                    }
                    // The name check ignores case.
                    if (previousNode != null && "li" == previousNode.nodeName.ToLowerInvariant())
                    {
                        // A deep clone is appended to the item and the original is removed from
                        // its parent. Example: a UL holding item A followed by a sibling UL with
                        // item B ends with the inner UL inside item A.
                        previousNode.appendChild(e.cloneNode(true));
                        IHTMLDOMNode parent = e.parentNode;
                        parent.removeChild(e);
                    }
                }
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }
        //---------------------overriding methods begin------------------------------------
        public override object GetHtmlContent(object content)
        {
            try
            {
                IHTMLElement contentElement = (IHTMLElement)content;
                FixLists(contentElement, "OL");
                FixLists(contentElement, "UL");
                return contentElement;
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); return content; }
        }
        //---------------------overriding methods end------------------------------------
    }

}
