namespace OBLARIA.RadMarkupEditor
{
    using System;
    using System.Windows.Forms;
    using mshtml;
    using System.Security.Permissions;
    using OBLARIA.App_Code;

    /// <summary>
    /// Implements the design view for the editor.
    /// </summary>
    public class DesignView : WebBrowser, IEditorView
    {
        /// <summary>
        /// Prepended to every style set through SetCssStyle, so "color:red;" becomes
        /// "height:100%;color:red;" and the element keeps full height.
        /// </summary>
        private const string editableElementBaseStyle = "height:100%;";

        /// <summary>
        /// The DIV must be the body's first child, with nothing between the tags, because
        /// OnDocumentCompleted takes body.firstChild as editableElement.
        /// </summary>
        private const string documentTemplate = "<HTML>" +
                "<BODY STYLE='height:100%; margin:0px; padding:0px; border-style:none;'>" +
                    "<DIV style='height:100%;' CONTENTEDITABLE></DIV>" +
                "</BODY>" +
            "</HTML>";

        private IHTMLDocument2 domDocument;
        private FiltersManager filtersManager;

        /// <summary>
        /// Caches content value - Used part of workaround for determining when the control has loaded.
        /// </summary>
        public string valueCached;

        /// <summary>
        /// Caches current style - Used part of workaround for determining when the control has loaded.
        /// </summary>
        public string styleCached;

        /// <summary>
        /// The main editable element into which the content is stored.
        /// </summary>
        public IHTMLElement editableElement;

        private readonly IRadMarkupEditor editor;

        private bool disposed;
        public bool autoScrollers = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="DesignView"/> class.
        /// </summary>
        /// <param name="editor">RadMarkupEditor owning the design view instance.</param>
        public DesignView(IRadMarkupEditor editor)
        {
            try
            {
                this.InitializeComponent();
                // The page loads asynchronously. Until DocumentCompleted, editableElement is null,
                // so Value and SetCssStyle cache their input.
                this.DocumentText = documentTemplate;

                // If Document is null here, domDocument stays null.
                if (Document != null)
                {
                    domDocument = (IHTMLDocument2)Document.DomDocument;
                }

                filtersManager = new FiltersManager(this.DomDocument);
                this.editor = editor;
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        /// <summary>
        /// Handles document completed event
        /// </summary>
        /// <param name="e">System.Windows.Forms.WebBrowserDocumentCompletedEventArgs</param>
        protected override void OnDocumentCompleted(WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {

                this.editableElement = (IHTMLElement)((IHTMLDOMNode)DomDocument.body).firstChild;

                // Applies input that arrived before loading. An empty string counts as nothing
                // cached.
                if (!string.IsNullOrEmpty(this.valueCached))
                {
                    this.Value = valueCached;
                    valueCached = null;
                }

                if (!string.IsNullOrEmpty(this.styleCached))
                {
                    this.SetCssStyle(this.styleCached);
                    this.styleCached = null;
                }

                // Runs the setter again so the overflow style reaches the element that now exists.
                AutoScrollers = autoScrollers;

                Document.Body.Click += this.OnBodyInteraction;
                Document.Body.DoubleClick += this.OnBodyInteraction;
                Document.Body.KeyUp += this.OnBodyInteraction;
                Document.Focusing += this.OnDocumentFocusing;

                base.OnDocumentCompleted(e);
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        /// <summary>
        /// Create the layers. 
        /// </summary>
        private void InitializeComponent()
        {
            try
            {
                this.AllowWebBrowserDrop = false;
                this.IsWebBrowserContextMenuEnabled = false;
                this.ScrollBarsEnabled = false;
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        /// <summary>
        /// Triggers the UpdateUI event for the editor.
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event arguments</param>
        private void OnBodyInteraction(object sender, HtmlElementEventArgs e)
        {
            try
            {
                editor.InvokeUpdateUI();
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        #region IEditorView Members

        /// <summary>
        /// Gets or sets the edited value.
        /// </summary>
        public string Value
        {
            get
            {
                try
                {
                    // Before loading completes, this returns empty and not the cached value.
                    if (WebBrowserReadyState.Complete == this.ReadyState)
                    {
                        return this.filtersManager.GetHtmlContent(this.editableElement);
                    }

                    return string.Empty;
                }
                catch (Exception ex) { Messages.ShowErrorForm(ex); return ""; }
            }

            set
            {
                try
                {
                    if (WebBrowserReadyState.Complete == this.ReadyState)
                    {
                        if (value == null)
                        {
                            value = string.Empty;
                        }

                        this.editableElement.innerHTML = value;

                        // Setting the value leaves all content selected.
                        SelectAll();
                    }
                    else
                    {
                        // Only the last value set before loading is kept.
                        this.valueCached = value;
                    }
                }
                catch (Exception ex) { Messages.ShowErrorForm(ex); }
            }
        }

        public bool AutoScrollers
        {
            get { return autoScrollers; }
            set
            {
                try
                {
                    autoScrollers = value;

                    if (WebBrowserReadyState.Complete == this.ReadyState)
                    {
                        // "auto" shows scroll bars only when content overflows. "hidden" clips it.
                        editableElement.style.overflow = autoScrollers ? "auto" : "hidden";
                    }
                }
                catch (Exception ex) { Messages.ShowErrorForm(ex); }
            }
        }

        /// <summary>
        /// Gets the managed DOM document instance.
        /// </summary>
        public IHTMLDocument2 DomDocument
        {
            get
            {
                return this.domDocument;
            }
        }

        /// <summary>
        /// Gets the editable DOM element.
        /// </summary>
        public IHTMLElement EditableElement
        {
            get
            {
                return this.editableElement;
            }
        }

        /// <summary>
        /// Gets the plain text content of the DOM document.
        /// </summary>
        public string Text
        {
            get
            {
                // Each CRLF counts as one character, so lengths agree with character moves.
                // GetRangeIndex clamps against this length.
                return (DomDocument.body.innerText ?? "").Replace("\r\n", "\n");
            }
        }

        /// <summary>
        /// Gets the selected text in the DOM document.
        /// </summary>
        public string SelectedText
        {
            get
            {
                try
                {
                    IHTMLTxtRange textRange = DomDocument.selection.createRange() as IHTMLTxtRange;
                    if (textRange != (IHTMLTxtRange)null)
                    {
                        return (textRange.text ?? "").Replace("\r\n", "\n");
                    }

                    return string.Empty;
                }
                catch (Exception ex) { Messages.ShowErrorForm(ex); return ""; }
            }
        }

        /// <summary>
        /// Gets or sets the selection start of the text in the editor.
        /// </summary>
        public int SelectionStart
        {
            get
            {
                try
                {
                    IHTMLTxtRange textRange = DomDocument.selection.createRange() as IHTMLTxtRange;
                    if (textRange != (IHTMLTxtRange)null)
                    {
                        return this.GetRangeIndex(textRange);
                    }

                    return 0;
                }
                catch (Exception ex) { Messages.ShowErrorForm(ex); return 0; }
            }

            set
            {
                try
                {
                    // Negative positions are ignored.
                    if (value < 0)
                    {
                        return;
                    }

                    int current = this.SelectionStart;
                    if (current != value)
                    {
                        // move collapses the range, so the old length is re-added to keep the
                        // selection size. For example, start 3 and length 2 with value 7 moves by
                        // 4, then extends the end by 2.
                        int offset = value - current;
                        IHTMLTxtRange textRange = DomDocument.selection.createRange() as IHTMLTxtRange;
                        if (textRange != (IHTMLTxtRange)null)
                        {
                            int length = this.SelectionLength;
                            textRange.move("character", offset);
                            textRange.moveEnd("character", length);
                            textRange.select();
                        }
                    }
                }
                catch (Exception ex) { Messages.ShowErrorForm(ex); }
            }
        }

        /// <summary>
        /// Gets or sets the selection length of the current text in the editor.
        /// </summary>
        public int SelectionLength
        {
            get
            {
                return this.SelectedText.Length;
            }

            set
            {
                try
                {
                    if (value < 0)
                    {
                        return;
                    }

                    int current = this.SelectionLength;
                    if (current != value)
                    {
                        // Only the end moves. For example, length 5 set to 2 moves the end by -3.
                        int offset = value - current;
                        IHTMLTxtRange textRange = DomDocument.selection.createRange() as IHTMLTxtRange;
                        if (textRange != (IHTMLTxtRange)null)
                        {
                            textRange.moveEnd("character", offset);
                            textRange.select();
                        }
                    }
                }
                catch (Exception ex) { Messages.ShowErrorForm(ex); }
            }
        }

        /// <summary>
        /// Selects all the text in the editor's DomDocument.
        /// </summary>
        public void SelectAll()
        {
            try
            {
                IHTMLTxtRange textRange = DomDocument.selection.createRange() as IHTMLTxtRange;
                if (textRange != (IHTMLTxtRange)null)
                {
                    while (textRange.moveStart("sentence", -1) != 0) ; /*empty loop*/

                    textRange.moveStart("character", 1);
                    while (textRange.expand("character")) ; /*empty loop*/
                    textRange.select();
                }
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        /// <summary>
        /// Inserts HTML code at the current position in the editor.
        /// </summary>
        /// <param name="html">HTML to insert.</param>
        public void InsertHtml(string html)
        {
            try
            {
                IHTMLTxtRange textRange = DomDocument.selection.createRange() as IHTMLTxtRange;
                textRange.pasteHTML(html);
                // Collapsing to the end puts the caret after the pasted markup.
                textRange.collapse(false);
                textRange.select();
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        /// <summary>
        /// Inserts simple text at the current position in the editor .
        /// This will place the inserted text inline with any existing
        /// content, since the HTML spec shuns non-tag content outside the body element. 
        /// </summary>
        /// <param name="text">Text to insert.</param>
        /// <param name="selectionOffset">Relative position in the inserted text to place the cursor.</param>
        public void InsertText(string text, int selectionOffset)
        {
            try
            {
                // Null or empty text leaves the editor untouched.
                if (string.IsNullOrEmpty(text))
                {
                    return;
                }

                IHTMLTxtRange textRange = DomDocument.selection.createRange() as IHTMLTxtRange;
                textRange.text = text;
                // selectionOffset is counted in characters from where the range sits after the
                // text is written. Negative values move backwards.
                textRange.move("character", selectionOffset);
                textRange.select();
                this.Focus();
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        /// <summary>
        /// Applies the css style to the editor's content.
        /// </summary>
        /// <param name="value">CSS style string.</param>
        public void SetCssStyle(string value)
        {
            try
            {
                if (WebBrowserReadyState.Complete == this.ReadyState)
                {
                    if (value == null)
                    {
                        value = string.Empty;
                    }

                    this.editableElement.style.cssText = editableElementBaseStyle + value;
                }
                else
                {
                    this.styleCached = value;
                }
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        #endregion

        /// <summary>
        /// Converts a range into an index based on the text available.
        /// </summary>
        /// <param name="range">IHTMLTxtRange instance to being processed.</param>
        /// <returns>Index based on the current text.</returns>
        private int GetRangeIndex(IHTMLTxtRange range)
        {
            try
            {
                if (range == null)
                {
                    return 0;
                }

                // Works on a copy so the live selection is not moved.
                IHTMLTxtRange workingRange = range.duplicate();
                IHTMLBodyElement body = (IHTMLBodyElement)DomDocument.body;
                IHTMLTxtRange fullRange = body.createTextRange();
                // fullRange spans from the body start to the range start. Each step moves the copy
                // back one character until that span is empty. For example, a caret after "ab"
                // gives 2.
                fullRange.setEndPoint("EndToStart", workingRange);

                int result = 0;
                while (fullRange.text != null)
                {
                    workingRange.move("character", -1);
                    result++;
                    fullRange.setEndPoint("EndToStart", workingRange);
                }

                // The count is capped at the plain text length.
                return Math.Min(result, this.Text.Length);
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); return 0; }
        }

        /// <summary>
        /// Required to transfer focus to the HTMLDocument of the browser.
        /// </summary>
        /// <param name="sender">object source</param>
        /// <param name="e">System.Windows.Forms.HtmlElementEventArgs e</param>
        private void OnDocumentFocusing(object sender, HtmlElementEventArgs e)
        {
            // Sends focus to the editable DIV so typing lands in the content.
            try
            {
                ((IHTMLElement2)editableElement).focus();
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        /// <summary>
        /// Set the focus on the window.
        /// </summary>
        /// <param name="e">System.EventArgs e</param>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Focus can arrive before the document has loaded and editableElement is set.
            if (editableElement != null)
            {
                ((IHTMLElement2)editableElement).focus();
            }
        }

        /// <summary>
        /// Releases the unmanaged resources used by the WebBrowser control.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // The disposed flag makes this cleanup run only once. The handlers attached in
                // OnDocumentCompleted are detached here.
                if (disposing && !this.disposed)
                {
                    this.disposed = true;
                    if (null != Document)
                    {
                        Document.Focusing -= this.OnDocumentFocusing;
                        if (null != Document.Body)
                        {
                            Document.Body.Click -= this.OnBodyInteraction;
                            Document.Body.DoubleClick -= this.OnBodyInteraction;
                            Document.Body.KeyUp -= this.OnBodyInteraction;
                        }
                    }

                    this.domDocument = null;
                    this.filtersManager.Clear();
                    this.filtersManager = null;
                }
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }
    }
}
