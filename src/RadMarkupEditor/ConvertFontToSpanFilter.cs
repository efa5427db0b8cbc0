/*
 * Converts FONT elements inside an MSHTML content element to SPAN elements with matching inline
 * styles when HTML is produced, and converts SPAN elements back to FONT for design mode.
 * GetHtmlContent moves face, size and color into style properties, then merges spans that only
 * wrap another span. GetDesignContent moves the style's font family and color back into face and
 * color attributes, using RemoveElementStyleAttribute to drop them from the style. Both change the
 * DOM in place and, on failure, show an error form and return the content object they were given.
 */
using System;
using System.Windows.Forms;
using mshtml;
using OBLARIA.App_Code;
namespace OBLARIA.RadMarkupEditor
{
    class ConvertFontToSpanFilter : FilterHtml
    {
        /// <summary>
        /// Indexed by FONT size 1 to 7 minus one, so size 3 maps to 16px and size 7 to 48px.
        /// </summary>
        private readonly string[] fontSizesPx = { "10px", "13px", "16px", "18px", "24px", "32px", "48px"};

        public ConvertFontToSpanFilter()
        {
            IsDom = true;
            Enabled = true;
            Name = "ConvertFontToSpanFilter";
            Description = "This filter changes deprecated font tags to compliant span tags.";
        }

        
        public override object GetHtmlContent(object content)
        {
            try
            {
                IHTMLElement2 contentElement = (IHTMLElement2)content;
                IHTMLDocument2 doc = (IHTMLDocument2)((IHTMLDOMNode2)contentElement).ownerDocument;
                IHTMLDOMNode spanNode = (IHTMLDOMNode)doc.createElement("SPAN");
                // The collection is fetched again on every pass and only its first item is
                // replaced, so the loop ends once no FONT is left. FONT tags nested inside are
                // carried over in the inner HTML and picked up on later passes.
                while (true)
                {
                    IHTMLElementCollection fontElements = contentElement.getElementsByTagName("FONT");
                    if (fontElements.length <= 0)
                        break;
                    IHTMLDOMNode fontElement = (IHTMLDOMNode)fontElements.item(null, 0);

                    IHTMLElement fontAsElement = (IHTMLElement)fontElement;
                    // A shallow clone of the single SPAN created above gives a fresh empty span
                    // for each replaced FONT.
                    IHTMLElement newSpan = (IHTMLElement)spanNode.cloneNode(false);

                    IHTMLFontElement fontElementSpec=(IHTMLFontElement)fontElement;
                    IHTMLDOMNode parentElement = fontElement.parentNode;

                    FilterUtils.MergeElementAttributes(fontAsElement, (IHTMLElement2)newSpan);

                    if (!string.IsNullOrEmpty(fontAsElement.style.cssText))
                    {
                        newSpan.style.cssText = fontAsElement.style.cssText;
                    }

                    if (!string.IsNullOrEmpty(fontAsElement.className))
                    {
                        newSpan.className = fontAsElement.className;
                    }

                    // face="Arial, Arial, Helvetica..."
                    if (!string.IsNullOrEmpty(fontElementSpec.face))
                    {
                        // The face list becomes the CSS font family, and any face attribute on the
                        // span is removed so the value is held only in the style.
                        newSpan.style.fontFamily = fontElementSpec.face;
                        if (newSpan.getAttribute("face", 0) != null)
                            newSpan.removeAttribute("face", 0);
                    }

                    // <font size="x">
                    if (fontAsElement.style.fontSize!= null)
                    {
                        // A size already present in the inline style takes precedence over the
                        // size attribute.
                        newSpan.style.fontSize=fontAsElement.style.fontSize;
                    }
                    else
                    {
                        // Relative sizes are turned into absolute 1..7: a negative value adds 4
                        // and a plus-signed one adds 3. For example, -1 becomes 3 and +2 becomes
                        // 5, which index 16px and 24px. A plain number is used as is, and +0 gets
                        // no size.
                        int size;
                        if (fontElementSpec.size!= null && int.TryParse((string)fontElementSpec.size, System.Globalization.NumberStyles.Integer, Program.cultureUS, out size)
                            && ((string)fontElementSpec.size != "+0"))
                        {
                            try
                            {
                                if (size < 0) size = size + 4;
                                else if (((string)fontElementSpec.size).StartsWith("+")) size = size + 3;
                                newSpan.style.fontSize = fontSizesPx[size - 1];
                            }
                            catch ( Exception )
                            {
                                // An index outside the table, such as size 0 or 8, throws and
                                // falls back to 18px.
                                newSpan.style.fontSize = fontSizesPx[3];
                            }
                            if (newSpan.getAttribute("size", 0) != null)
                                newSpan.removeAttribute("size", 0);
                        }
                    }

                    // <font color="red">
                    if (fontElementSpec.color!= null)
                    {
                        newSpan.style.color = fontElementSpec.color;
                        if (newSpan.getAttribute("color", 0) != null)
                            newSpan.removeAttribute("color", 0);
                    }

                    // A content of exactly one space is set as text rather than HTML; anything
                    // else goes through FilterUtils.SetElementInnerHtml.
                    if (fontAsElement.innerHTML == " ")
                    {
                        newSpan.innerText = fontAsElement.innerHTML;
                    }
                    else
                    {
                        FilterUtils.SetElementInnerHtml(newSpan, fontAsElement.innerHTML);
                    }
                    // The span takes the FONT's place in its parent, so document position is kept.
                    parentElement.replaceChild((IHTMLDOMNode)newSpan, fontElement);

                }
                // Second pass: a span whose only content is a child span (MSHTML writes tag
                // names in upper case) takes that child's attributes. The child is then removed,
                // but its content stays in place. The next span in the collection is that child,
                // because the collection follows document order.
                IHTMLElementCollection spanElements = contentElement.getElementsByTagName("SPAN");
                if (spanElements != null)
                {
                    for (var i = 0; i < spanElements.length; i++)
                    {
                        var spanNodes = (IHTMLDOMNode)spanElements.item(i, null);
                        if (spanNodes != null)
                        {
                            var currentSpanElement = (IHTMLElement)spanNodes;
                            // The length check keeps Substring from throwing on inner HTML shorter
                            // than five characters.
                            if (currentSpanElement.innerHTML != null
                                && currentSpanElement.innerHTML.Length >= 5
                                && currentSpanElement.innerHTML.Substring(0, 5) == "<SPAN")
                            {
                                var childSpan = (IHTMLDOMNode)spanElements.item(i + 1, null);
                                // Merging happens only when the outer span has exactly one child
                                // node, so text beside the inner span prevents it.
                                if (childSpan != null && ((IHTMLDOMChildrenCollection)spanNodes.childNodes).length == 1)
                                {
                                    FilterUtils.MergeElementAttributes((IHTMLElement)childSpan, (IHTMLElement2)currentSpanElement);
                                    childSpan.removeNode(false);
                                }
                            }
                        }
                    }
                }
                return contentElement;
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); return content; }
        }
        /// <summary>
        /// Reverse of GetHtmlContent: every SPAN, including one that only carries a class, becomes
        /// a FONT. A font size in the style is not turned into a size attribute and stays in the
        /// copied cssText.
        /// </summary>
        public override object GetDesignContent(object content)
        {
            try
            {
                IHTMLElement2 contentElement = (IHTMLElement2)content;
                IHTMLDocument2 doc = (IHTMLDocument2)((IHTMLDOMNode2)contentElement).ownerDocument;
                IHTMLElement fontElement = (IHTMLElement)doc.createElement("FONT");
                // Same pattern as above: the first SPAN is replaced on each pass and the
                // collection is re-read until none remain.
                while (true)
                {
                    IHTMLElementCollection spanElements = contentElement.getElementsByTagName("SPAN");
                    if (spanElements.length <= 0)
                        break;
                    IHTMLElement spanElementFirst = (IHTMLElement)spanElements.item(null, 0);
                    IHTMLDOMNode parentElement = ((IHTMLDOMNode)spanElementFirst).parentNode;
                    IHTMLElement fontElementToReplace = (IHTMLElement)((IHTMLDOMNode)fontElement).cloneNode(false);
                    IHTMLFontElement fontElementToReplaceSpec = (IHTMLFontElement)fontElementToReplace;
                    FilterUtils.MergeElementAttributes(spanElementFirst, (IHTMLElement2)fontElementToReplace);

                    if (!string.IsNullOrEmpty(spanElementFirst.style.cssText))
                    {
                        fontElementToReplace.style.cssText = spanElementFirst.style.cssText;
                    }

                    if (!string.IsNullOrEmpty(spanElementFirst.className))
                    {
                        fontElementToReplace.className = spanElementFirst.className;
                    }

                    // The family is written to the face attribute and then removed from the copied
                    // style, so it is not held twice.
                    if (!string.IsNullOrEmpty(spanElementFirst.style.fontFamily))
                    {
                        fontElementToReplaceSpec.face = spanElementFirst.style.fontFamily;
                        RemoveElementStyleAttribute(fontElementToReplace, "fontFamily");
                    }

                    // style.color is an object, so the as string cast turns a non-string value
                    // into null and that color is skipped.
                    if (!string.IsNullOrEmpty(spanElementFirst.style.color as string))
                    {
                        fontElementToReplaceSpec.color = spanElementFirst.style.color;
                        RemoveElementStyleAttribute(fontElementToReplace, "color");
                    }

                    if (spanElementFirst.innerHTML == " ")
                    {
                        fontElementToReplace.innerText = spanElementFirst.innerHTML;
                    }
                    else
                    {
                        FilterUtils.SetElementInnerHtml(fontElementToReplace, spanElementFirst.innerHTML);
                    }

                    parentElement.replaceChild((IHTMLDOMNode)fontElementToReplace, (IHTMLDOMNode)spanElementFirst);

                }
                return contentElement;
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); return content; }
        }
        //---------------------overriding methods end------------------------------------
        
        //---------------------private methods begin-------------------------------------
        private static void RemoveElementStyleAttribute(IHTMLElement element, string styleAttributeName)
        {
            try
            {
                // Returns without change when the style or the property is absent. If
                // removeAttribute leaves the property in place, it is set to null instead.
                if (element.style != null && element.style.getAttribute(styleAttributeName, 0) != null)
                {
                    element.style.removeAttribute(styleAttributeName, 0);
                    if (element.style.getAttribute(styleAttributeName, 0) != null)
                        element.style.setAttribute(styleAttributeName, null, 0);
                    // A style attribute left with no properties is dropped from the element.
                    if (string.IsNullOrEmpty(element.style.cssText))
                        element.removeAttribute("style", 0);
                }
            }
            catch(Exception ex){Messages.ShowErrorForm(ex);}
        }
        //---------------------private methods end---------------------------------------
        
    }
}
