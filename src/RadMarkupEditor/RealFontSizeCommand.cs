/*
 * Applies a font size given as a CSS value to the selection inside editableElement, and reports
 * the size at the selection. Execute passes the value to ApplyRealFontSize. That method has
 * MarkEditorSelection run the FontName command with a marker face and collect the FONT elements
 * covering the selection, then gives each one an inline font-size and drops its size attribute.
 * When nothing is collected, CompleteEditorSelection pastes an empty styled FONT element at the
 * caret instead. ValidateFontSize normalizes typed input, and Value reads the computed fontSize at
 * the selection.
 */
using System;
using System.Collections.ObjectModel;
using mshtml;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using OBLARIA.App_Code;

namespace OBLARIA.RadMarkupEditor
{
    public class RealFontSizeCommand : HtmlCommandWithValue
    {
        #region Constructors
        /// <summary>
        /// Root of the editable area; its ownerDocument supplies the selection, and its FONT
        /// descendants are the ones scanned.
        /// </summary>
        public IHTMLElement editableElement;
        public RealFontSizeCommand(IRadMarkupEditor editor,IHTMLElement editableElement)
            : base(string.Empty, editor)
        {
            this.editableElement = editableElement;
        }
        #endregion

        #region Implementing Custom Commands
        public override object Value
        {
            get
            {
                try
                {
                    return GetCurrentValue(Document);
                }
                catch (Exception Ex)
                {
                    Messages.ShowErrorForm(Ex);
                    return null;
                }
            }
        }
        protected override bool Appropriate
        {
            get
            {
                    return true;
            } 
        }
        public override bool Execute(object value)
        {
            try
            {
                // A value that is not a string fails the cast, and Execute returns false after the
                // error is shown.
                ApplyRealFontSize((string)value,editableElement);
                return true;
            }
            catch (Exception Ex)
            {
                Messages.ShowErrorForm(Ex);
                return false;
            }
        }
        #endregion

        #region Validating FontSize value
        /// <summary>
        /// Entries accepted unchanged by ValidateFontSize, compared by exact, case-sensitive string
        /// equality.
        /// </summary>
        public static readonly string[] AvailableValues = new string[]{
            "8pt", "8.25pt", "9pt", "10pt", "11pt", "12pt", "14pt", "16pt", "18pt",
            "20pt", "22pt", "24pt", "26pt", "28pt", "36pt", "48pt", "72pt",
            "xx-small", "x-small", "small", "medium", "large", "x-large", "xx-large", "smaller", "larger"
        };

        public static bool ValidateFontSize(ref string value)
        {
            try
            {
                // A null value throws here and is reported as invalid.
                value = value.Trim(); // trim the spaces
                if (string.Empty == value) return true; //reseting the editor's styles


                foreach (string available in AvailableValues)
                {
                    if (value == available) return true;
                }

                if (value.Length > 0)
                {
                    const string sUnits = "px|pt|cm|mm|in";
                    // Takes the first number in the text and the word characters right after it.
                    // Missing units default to px, and the units must occur within sUnits. For
                    // example, "12" becomes "12px" and "1.5cm" stays as it is. "12 pt" becomes
                    // "12px" because the space ends the units group, and "12em" is rejected.
                    Regex rx = new Regex(@"(\d+\.?(?:\d+)?)(\w*)");
                    Match m = rx.Match(value);
                    if (m.Success)
                    {
                        string number = m.Groups[1].Value;
                        string units = m.Groups[2].Value;
                        if (String.IsNullOrEmpty(units)) units = "px";
                        if (sUnits.IndexOf(units) != -1)
                        {
                            value = number + units;
                            return true;
                        }
                    }
                }

                return false;
            }
            catch (Exception Ex)
            {
                Messages.ShowErrorForm(Ex);
                return false;
            }
        }
        #endregion

        #region Executing FontSize Command
        /// <summary>
        /// MarkedElements are the FONT elements to restyle. NewElements are the marked ones that
        /// carried no _cm attribute before FontName ran.
        /// </summary>
        private class MarkedSelection
        {
            public Collection<IHTMLElement> MarkedElements;
            public Collection<IHTMLElement> NewElements;
        }
        public static void ApplyRealFontSize(string value,IHTMLElement editableElement)
        {
            try
            {
                // Mark the current selection so it can be found and tweaked afterwards
                MarkedSelection marks = MarkEditorSelection(editableElement);

                // Apply custom font size values to each marked element
                Collection<IHTMLElement> markedElements = marks != null ? marks.MarkedElements : null;
                // A null result, a null list from an empty editor or an empty list all fall back
                // to inserting a new styled element at the caret.
                if (markedElements != null && markedElements.Count > 0)
                {
                    foreach (IHTMLElement element in markedElements)
                    {
                        element.style.fontSize = value;
                        // Removing the legacy size attribute leaves the inline style as the only
                        // source of the size.
                        element.removeAttribute("size", 0);
                    }
                }
                else
                {
                    // For the value "14pt", the pasted element gets style='font-size:14pt'.
                    CompleteEditorSelection(editableElement, "style='font-size:" + value + "'");
                }
            }
            catch (Exception Ex)
            {
                Messages.ShowErrorForm(Ex);
            }
        }
        private static void CompleteEditorSelection(IHTMLElement editableElement, string extraFontAttribute)
        {
            try
            {
                IHTMLDocument2 doc = (IHTMLDocument2)((IHTMLDOMNode2)editableElement).ownerDocument;
                if (extraFontAttribute == null) extraFontAttribute = "";
                IHTMLTxtRange tr = (IHTMLTxtRange)doc.selection.createRange();
                string parentTag = tr.parentElement().tagName;
                // An empty htmlText means a collapsed selection; inside a FONT or SPAN, the
                // surrounding formatting is removed first.
                if (string.IsNullOrEmpty(tr.htmlText))
                {
                    if (parentTag == "FONT" || parentTag == "SPAN")
                    {
                        doc.execCommand("RemoveFormat", false, null);
                    }
                }

                // The range is taken again because RemoveFormat may have changed the selection.
                tr = (IHTMLTxtRange)doc.selection.createRange();
                // The temporary id lets the pasted element be found right after pasting, and the
                // &nbsp; gives it content to select.
                tr.pasteHTML("<font " + extraFontAttribute + " id='radERealFont'>&nbsp;</font>");

                IHTMLElement span = ((IHTMLDocument3)doc).getElementById("radERealFont");

                // Dropping the id keeps a later call's getElementById from finding this element
                // instead of the new one.
                span.removeAttribute("id", 0);

                // The new element is selected, the range is collapsed to its end and reselected,
                // and then the placeholder space is cleared.
                FilterUtils.SelectElement(doc, span);
                tr = (IHTMLTxtRange)doc.selection.createRange();
                tr.collapse(false);
                tr.select();
                span.innerHTML = "";
            }
            catch (Exception Ex)
            {
                Messages.ShowErrorForm(Ex);
            }
        }
        private static MarkedSelection MarkEditorSelection(IHTMLElement editableElement)
        {
            try
            {

                // An empty editor returns a MarkedSelection whose lists are null.
                if (editableElement.innerHTML == "")
                {
                    return new MarkedSelection();
                }

                #region Preparing execCommand
                // FontName gives this face to the selection so the affected FONT elements can be
                // told apart. The _cm attribute marks every FONT element present before the
                // command.
                string uniqueFontName = "AZBY";
                string tagCounter = "_cm";

                Collection<IHTMLElement> fonts = new Collection<IHTMLElement>();
                Collection<IHTMLElement> elementsToReturn = new Collection<IHTMLElement>();
                Collection<IHTMLElement> newElements = new Collection<IHTMLElement>();

                string fontTag = "font";
                IHTMLElementCollection existingFonts = ((IHTMLElement2)editableElement).getElementsByTagName(fontTag);
                foreach (IHTMLElement font in existingFonts)
                {
                    IHTMLFontElement fnt = (IHTMLFontElement)font;
                    // FontName overwrites the face of FONT elements in the selection, so existing
                    // faces are saved in _face and restored after the scan.
                    if (fnt.face != null)
                    {
                        font.setAttribute("_face", fnt.face, 0);
                        fonts.Add(font);
                    }

                    font.setAttribute(tagCounter, 1, 0);
                }
                #endregion

                IHTMLDocument2 doc = (IHTMLDocument2)((IHTMLDOMNode2)editableElement).ownerDocument;

                //Using Telerik's Workaround to Get Document's Selection Contents
                doc.execCommand("FontName", false, uniqueFontName);

                // Queried again after FontName so FONT elements created by the command are
                // included.
                IHTMLElementCollection fontsAffected = ((IHTMLElement2)editableElement).getElementsByTagName(fontTag);

                //Getting affected elements including their ancestors to execute commands on
                foreach (IHTMLElement font in fontsAffected)
                {
                    if (font.getAttribute("face", 0) as string == uniqueFontName)
                    {
                        // Add parent
                        font.removeAttribute("face", 0);
                        // A marked element loses the marker face and is kept. Its FONT descendants
                        // without the marker face are kept too, so nested fonts also receive the
                        // new size.
                        elementsToReturn.Add(font);
                        //Adding child element with _cm counter
                        IHTMLElementCollection children = ((IHTMLElement2)font).getElementsByTagName(fontTag);
                        foreach (IHTMLElement child in children)
                        {
                            if (child.getAttribute("face", 0) as string != uniqueFontName)
                            {
                                elementsToReturn.Add(child);
                            }
                        }

                        // Set _cm counter too if it does not exist
                        if (System.DBNull.Value == font.getAttribute(tagCounter, 0))
                        {
                            // mshtml returns DBNull for a missing attribute, so a marked element
                            // without _cm was created by FontName.
                            newElements.Add(font);
                        }
                    }
                    // The _cm attribute is removed from every FONT element, marked or not, so no
                    // helper attribute stays in the markup.
                    font.removeAttribute(tagCounter, 0);
                }

                // Restoring the saved face also undoes the face removal made during the scan for
                // marked elements that had a face before.
                foreach (IHTMLElement font in fonts)
                {
                    ((IHTMLFontElement)font).face = font.getAttribute("_face", 0).ToString();
                    font.removeAttribute("_face", 0);
                }

                fonts.Clear();

                MarkedSelection toReturn = new MarkedSelection();
                toReturn.MarkedElements = elementsToReturn;
                toReturn.NewElements = newElements;
                return toReturn;
            }
            catch (Exception Ex)
            {
                Messages.ShowErrorForm(Ex);
                return null;
            }
        }
        #endregion

        #region Implementing custom GetCurrentValue functions
        public static string GetCurrentValue(IHTMLDocument2 document)
        {
            try
            {
                // The size is read from the element containing the selection, so a selection
                // spanning several sizes reports the size of that common parent.
                IHTMLElement selectedElement = FilterUtils.GetSelectedElement(document);

                if (selectedElement != null)
                {
                    string size = null;
                    try
                    {
                        size = FilterUtils.GetCurrentStyle(selectedElement, "fontSize", "") as string;
                    }
                    catch (Exception) { }
                    // size is null when the style lookup threw or returned a value that is not a
                    // string.
                    return size;
                }

                // With no selected element, the result is an empty string.
                return string.Empty;
            }
            catch (Exception Ex)
            {
                Messages.ShowErrorForm(Ex);
                return "";
            }
        }
        #endregion
    }
}
