/*
 * Static helpers over the mshtml DOM used by the markup editor's commands: a number parse check,
 * child access, inner HTML replacement, node unwrapping, element selection, style lookup,
 * selection parent lookup and attribute merging. The helpers keep no state between calls. Each
 * wraps its body in a try that shows the exception through Messages.ShowErrorForm and returns a
 * neutral value such as false, null, 0 or an empty string. RealFontSizeCommand relies on
 * SelectElement, GetSelectedElement and GetCurrentStyle.
 */
using System;
using mshtml;
using System.Windows.Forms;
using OBLARIA.App_Code;

namespace OBLARIA.RadMarkupEditor
{
    class FilterUtils
    {
        #region Custom Functions
        /// <summary>
        /// Returns true when the value's text is not a number under Program.cultureUS, which allows
        /// surrounding white space, a sign, a decimal point, thousands separators and an exponent.
        /// For example, " -1,234.5e2 " gives false and "12px" gives true. A null value throws
        /// inside the try, and the catch returns false.
        /// </summary>
        public static bool isNaN(object value)
        {
            try
            {
                double d;
                return !double.TryParse((value.ToString()),
                    System.Globalization.NumberStyles.AllowLeadingWhite |
                    System.Globalization.NumberStyles.AllowTrailingWhite |
                    System.Globalization.NumberStyles.AllowLeadingSign |
                    System.Globalization.NumberStyles.AllowDecimalPoint |
                    System.Globalization.NumberStyles.AllowThousands |
                    System.Globalization.NumberStyles.AllowExponent, Program.cultureUS, out d);
            }
            catch (Exception Ex)
            {
                Messages.ShowErrorForm(Ex);
                return false;
            }
        }
        public static IHTMLElementCollection Children(IHTMLElement element)
        {
            try
            {

                if(element!=null)
                {
                    // A null element gives null rather than an empty collection, which
                    // ChildrenLength turns into 0.
                    return element.children as mshtml.IHTMLElementCollection;
                }
                return null;
            }
            catch (Exception Ex)
            {
                Messages.ShowErrorForm(Ex);
                return null;
            }
        }
        public static Int32 ChildrenLength(IHTMLElement element)
        {
            try
            {

                IHTMLElementCollection children = Children(element);
                if (children != null)
                {
                    return children.length;
                }
                return 0;
            }
            catch (Exception Ex)
            {
                Messages.ShowErrorForm(Ex);
                return 0;
            }
        }
        public static IHTMLElement FirstChild(IHTMLElement element)
        {

            try
            {
                if(element!=null){

                IHTMLElementCollection children = element.children as IHTMLElementCollection;
                if (children != null && children.length > 0)
                {
                    // item takes a name and an index; a null name with index 0 returns the first
                    // element child.
                    return children.item(null, 0) as IHTMLElement;
                }
                }
                return null;
            }
            catch (Exception Ex)
            {
                Messages.ShowErrorForm(Ex);
                return null;
            }
           
        }
        public static void SetElementInnerHtml(IHTMLElement element, string strContent)
        {
            try
            {
                IHTMLDOMNode myNode = (IHTMLDOMNode)element;
                string strHTML = strContent;

                // A placeholder span is written ahead of the content and then removed as the
                // element's first DOM node, leaving only strContent in the element.
                element.innerHTML = "<span>&nbsp;</span>" + strHTML;

                myNode.removeChild(myNode.firstChild);
            }
            catch (Exception Ex)
            {
                Messages.ShowErrorForm(Ex);
            }
        }

        public static IHTMLDOMNode RemoveNode(IHTMLDOMNode node)
        {

            try
            {

                IHTMLDOMNode parent = node.parentNode;

                if (parent != null)
                {

                    // Unwraps the node by moving its first child node in front of it on each pass.
                    // Each move shrinks childNodes, so index 0 always reaches the next child. For
                    // <p><b>x<i>y</i></b></p> with node b, p ends up holding x<i>y</i> and is
                    // returned.
                    while (node.childNodes != null && ((IHTMLDOMChildrenCollection)node.childNodes).length > 0)
                    {
                        parent.insertBefore((IHTMLDOMNode)((IHTMLDOMChildrenCollection)node.childNodes).item(0), node);
                    }
                    parent.removeChild(node);

                    return parent;
                }

                // A node without a parent is left untouched, and null is returned.
                return null;
            }
            catch (Exception Ex)
            {
                Messages.ShowErrorForm(Ex);
                return null;
            }


        }
      
        public static string GetOuterHtml(IHTMLElement element)
        {
            try
            {

                // A null element throws here, and an empty string is returned.
                return element.outerHTML;
            }
            catch (Exception Ex)
            {
                Messages.ShowErrorForm(Ex);
                return "";
            }
        }
        public static bool SelectElement(IHTMLDocument2 oDocument, IHTMLElement oElement)
        {
            
            try
            {

                if (oElement == null)
                    return false;

                object oControlRange = null;

                switch (oElement.tagName)
                {
                    // Tables, images, rules and inputs are selected as whole objects through a
                    // control range rather than as text.
                    case "TABLE":
                    case "IMG":
                    case "HR":
                    case "INPUT":

                        oControlRange = ((IHTMLElement2)oDocument.body).createControlRange();

                        IHTMLControlRange mappedControlRange = (IHTMLControlRange)oControlRange;
                        mappedControlRange.add((IHTMLControlElement)oElement);
                        mappedControlRange.select();

                        break;
                    case "UL":
                    case "OL":

                        oControlRange = ((IHTMLBodyElement)oDocument.body).createTextRange();
                        IHTMLTxtRange oBodyControlRange = (IHTMLTxtRange)oControlRange;

                        oBodyControlRange.moveToElementText(oElement);
                        IHTMLElement currentSelectedParent = oBodyControlRange.parentElement();

                        // When the text range's parent is not the list itself, the end is pulled
                        // back one character before selecting.
                        if (currentSelectedParent.tagName != "UL" && currentSelectedParent.tagName != "OL")
                        {
                            oBodyControlRange.moveEnd("character", -1);
                        }
                        oBodyControlRange.select();

                        break;
                    default:

                        oControlRange = ((IHTMLBodyElement)oDocument.body).createTextRange();
                        IHTMLTxtRange oBodyEndControlRange = (IHTMLTxtRange)oControlRange;

                        oBodyEndControlRange.moveToElementText(oElement);
                        oBodyEndControlRange.select();
                        break;
                }

                // Reaching this point means one of the branches created a range, so the result is
                // true. False comes only from a null element or a thrown exception.
                if (oControlRange != null)
                {
                    return true;
                }

                return false;
            }
            catch (Exception Ex)
            {
                Messages.ShowErrorForm(Ex);
                return false;
            }
        }
        public static object GetCurrentStyle(IHTMLElement element, string attribute, object defaultValue)
        {

            try
            {

                object _styleVal = null;

                if (element != null)
                {
                    // The computed currentStyle is tried first, and the inline style is used only
                    // when the computed value is null.
                    IHTMLElement2 currentNode = (IHTMLElement2)element;

                    if (currentNode.currentStyle != null)
                    {
                        _styleVal = currentNode.currentStyle.getAttribute(attribute, 0);
                    }
                    if (_styleVal == null)
                    {
                        _styleVal = element.style.getAttribute(attribute, 0);
                    }
                }

                // A null element, a null value or an empty string all yield defaultValue; only an
                // exception yields null.
                if (_styleVal == null || _styleVal as string == "")
                {
                    _styleVal = defaultValue;
                }

                return _styleVal;
            }
            catch (Exception Ex)
            {
                Messages.ShowErrorForm(Ex);
                return null;
            }
        }
              
        public static IHTMLElement GetSelectedElement(IHTMLDocument2 document)
        {
            try
            {

                // When the selection is a control selection, createRange gives a control range,
                // the cast fails and null is returned after the error is shown.
                IHTMLTxtRange rangeTr = (IHTMLTxtRange)document.selection.createRange();

                return rangeTr.parentElement();
            }
            catch (Exception Ex)
            {
                Messages.ShowErrorForm(Ex);
                return null;
            }
        }
        public static void MergeElementAttributes(IHTMLElement oSource, IHTMLElement2 oTarget)
        {
            try
            {
                if (oSource == null || oTarget == null)
                    return;

                // Copies the source's attributes onto the target; if either argument is null, the
                // call does nothing.
                oTarget.mergeAttributes(oSource);
            }
            catch (Exception Ex)
            {
                Messages.ShowErrorForm(Ex);
            }

        }
        #endregion

    }
}
