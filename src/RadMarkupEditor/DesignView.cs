namespace OBLARIA.RadMarkupEditor
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Net;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using mshtml;
    using System.Security.Permissions;
    using OBLARIA.App_Code;

    /// <summary>
    /// Implements the design view for the editor. On Mono the WebBrowser has no engine, so the view
    /// is a RichTextBox that reads and writes the editor's HTML (bold, italic and underline runs, line
    /// breaks, one alignment, the outer span's font and colour) and runs the editing commands as its
    /// own IHTMLDocument2.
    /// </summary>
    public class DesignView : RichTextBox, IEditorView, IHTMLDocument2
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
        private bool completed;

        /// <summary>
        /// Raised once the editing surface exists, as the browser raised it once its page had loaded.
        /// </summary>
        public event WebBrowserDocumentCompletedEventHandler DocumentCompleted;

        /// <summary>
        /// Complete once the control's handle exists. Formatting set before that is lost on Mono,
        /// so until then Value and SetCssStyle cache their input.
        /// </summary>
        public WebBrowserReadyState ReadyState
        {
            get { return IsHandleCreated ? WebBrowserReadyState.Complete : WebBrowserReadyState.Uninitialized; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DesignView"/> class.
        /// </summary>
        /// <param name="editor">RadMarkupEditor owning the design view instance.</param>
        public DesignView(IRadMarkupEditor editor)
        {
            try
            {
                this.InitializeComponent();
                // Until DocumentCompleted, Value and SetCssStyle cache their input.
                domDocument = this;

                filtersManager = new FiltersManager(this.DomDocument);
                this.editor = editor;
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        /// <summary>
        /// The first handle completes the "document", once.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!completed)
            {
                completed = true;
                OnDocumentCompleted(new WebBrowserDocumentCompletedEventArgs(new Uri("about:blank")));
            }
        }

        /// <summary>
        /// Handles document completed event
        /// </summary>
        /// <param name="e">System.Windows.Forms.WebBrowserDocumentCompletedEventArgs</param>
        protected virtual void OnDocumentCompleted(WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {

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

                this.Click += this.OnBodyInteraction;
                this.DoubleClick += this.OnBodyInteraction;
                this.KeyUp += this.OnBodyInteraction;

                if (DocumentCompleted != null)
                    DocumentCompleted(this, e);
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
                this.AllowDrop = false;
                this.BorderStyle = BorderStyle.None;
                this.ScrollBars = RichTextBoxScrollBars.None;
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        /// <summary>
        /// Triggers the UpdateUI event for the editor.
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event arguments</param>
        private void OnBodyInteraction(object sender, EventArgs e)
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
                        return GetHtml();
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

                        SetHtml(value);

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
                        ScrollBars = autoScrollers ? RichTextBoxScrollBars.Both : RichTextBoxScrollBars.None;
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
                return (base.Text ?? "").Replace("\r\n", "\n");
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
                    return (base.SelectedText ?? "").Replace("\r\n", "\n");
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
                    return base.SelectionStart;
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

                    // The selection keeps its length. Moving the caret drops the style set for typing.
                    if (base.SelectionStart != value)
                        base.Select(value, this.SelectionLength);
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

                    // Only the end moves.
                    if (this.SelectionLength != value)
                        base.SelectionLength = value;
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
                base.SelectAll();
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
                // Only the text of the markup goes in, a <br> as a line break; the caret ends
                // after it.
                StringBuilder text = new StringBuilder();
                string spanStyle;
                ParseHtmlRuns(html, text, null, out spanStyle);
                base.SelectedText = text.ToString();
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

                base.SelectedText = text;
                // selectionOffset is counted in characters from where the caret sits after the
                // text is written. Negative values move backwards.
                base.Select(Math.Max(0, base.SelectionStart + selectionOffset), 0);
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

                    ApplyStyle(value);
                }
                else
                {
                    this.styleCached = value;
                }
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        #endregion

        #region RichTextBox surface

        private static readonly Regex htmlToken = new Regex("<(/?)([a-zA-Z0-9]*)([^>]*)>|[^<]+");
        private static readonly Regex rtfWord = new Regex(@"\G\\([a-z]+)(-?\d+)? ?");
        private static readonly string[] styleTags = { "strong", "em", "u" };
        private static readonly FontStyle[] tagStyles = { FontStyle.Bold, FontStyle.Italic, FontStyle.Underline };

        /// <summary>
        /// Reads the editor's HTML: its text (a br or a further p as "\n", entities decoded) into
        /// text, the style of each character into styles (when given), the style of the first span
        /// into spanStyle. Returns the alignment of the first p.
        /// </summary>
        private static HorizontalAlignment ParseHtmlRuns(string html, StringBuilder text, System.Collections.Generic.List<FontStyle> styles, out string spanStyle)
        {
            HorizontalAlignment align = HorizontalAlignment.Left;
            int[] depth = new int[styleTags.Length];
            spanStyle = null;
            bool firstP = true;
            foreach (Match m in htmlToken.Matches(html ?? ""))
            {
                string tag = m.Groups[2].Value.ToLowerInvariant();
                bool close = m.Groups[1].Value == "/";
                string chars = null;
                if (!m.Value.StartsWith("<"))
                    chars = WebUtility.HtmlDecode(m.Value.Replace("\r", "").Replace('\n', ' '));
                else if (tag == "br" || (tag == "p" && !close && !firstP))
                    chars = "\n";
                else if (tag == "b" || tag == "i")
                    depth[tag == "b" ? 0 : 1] += close ? -1 : 1;
                else if (Array.IndexOf(styleTags, tag) >= 0)
                    depth[Array.IndexOf(styleTags, tag)] += close ? -1 : 1;
                else if (tag == "p" && !close)
                {
                    firstP = false;
                    string value = Regex.Match(m.Groups[3].Value, @"align\s*=\s*[""']?(\w+)", RegexOptions.IgnoreCase).Groups[1].Value.ToLowerInvariant();
                    align = value == "center" ? HorizontalAlignment.Center : value == "right" ? HorizontalAlignment.Right : HorizontalAlignment.Left;
                }
                else if (tag == "span" && !close && spanStyle == null)
                    spanStyle = ParseHtml.GetSpanStyle(m.Value);

                if (chars == null)
                    continue;
                text.Append(chars);
                FontStyle style = FontStyle.Regular;
                for (int i = 0; i < styleTags.Length; i++)
                    if (depth[i] > 0) style |= tagStyles[i];
                for (int i = 0; styles != null && i < chars.Length; i++)
                    styles.Add(style);
            }
            return align;
        }

        /// <summary>
        /// Shows the HTML: its text with its runs and alignment, in the span's font and colour.
        /// </summary>
        private void SetHtml(string html)
        {
            StringBuilder text = new StringBuilder();
            System.Collections.Generic.List<FontStyle> styles = new System.Collections.Generic.List<FontStyle>();
            string spanStyle;
            HorizontalAlignment align = ParseHtmlRuns(html, text, styles, out spanStyle);
            ApplyStyle(spanStyle);
            base.Text = text.ToString();
            // On Mono the text keeps the old formatting, so all of it is set again.
            base.Select(0, TextLength);
            SelectionFont = new Font(Font, FontStyle.Regular);
            SelectionColor = ForeColor;
            SelectionAlignment = align;
            SetStyles(styles.ToArray(), 0, styles.Count, FontStyle.Regular, FontStyle.Regular);
        }

        /// <summary>
        /// Gives each run of equal styles in [start, start + length) its style, with add set and
        /// remove cleared.
        /// </summary>
        private void SetStyles(FontStyle[] styles, int start, int length, FontStyle add, FontStyle remove)
        {
            for (int i = start, end; i < start + length; i = end)
            {
                for (end = i; end < start + length && styles[end] == styles[i]; end++) ;
                base.Select(i, end - i);
                SelectionFont = new Font(Font, (styles[i] | add) & ~remove);
            }
        }

        /// <summary>
        /// Takes the family, size and colour of a CSS style such as the span's.
        /// </summary>
        private void ApplyStyle(string style)
        {
            if (string.IsNullOrEmpty(style))
                return;
            string family = ParseHtml.GetFontFamily(style);
            float size = ParseHtml.GetFontSizeFloat(style, 1);
            Font = new Font(family != "" ? family : Font.FontFamily.Name, size > 0 ? size : Font.SizeInPoints);
            string color = ParseHtml.GetFontColor(style);
            if (color != "")
                ForeColor = ColorTranslator.FromHtml(color);
        }

        /// <summary>
        /// Writes the content as the editor's HTML: [p align] span, strong/em/u runs, br, and
        /// &lt; &gt; &amp;nbsp; escaped (&amp; stays as it is).
        /// </summary>
        private string GetHtml()
        {
            string text = Text;
            FontStyle[] styles = GetStyles(text);
            HorizontalAlignment align = SelectionAlignment;
            StringBuilder html = new StringBuilder();
            if (align != HorizontalAlignment.Left)
                html.Append("<p align=\"" + (align == HorizontalAlignment.Center ? "center" : "right") + "\">");
            html.Append("<span style=\"font-family: " + Font.FontFamily.Name + "; font-size: " + Font.SizeInPoints.ToString(CultureInfo.InvariantCulture)
                + "pt; color: #" + (ForeColor.ToArgb() & 0xFFFFFF).ToString("x6") + "\">");
            System.Collections.Generic.List<int> open = new System.Collections.Generic.List<int>();
            for (int i = 0; i <= text.Length; i++)
            {
                FontStyle style = i < text.Length && text[i] != '\n' ? styles[i] : FontStyle.Regular;
                // Closes from the innermost tag down to the first one this character has not.
                int keep = 0;
                while (keep < open.Count && (style & tagStyles[open[keep]]) != 0) keep++;
                for (int k = open.Count - 1; k >= keep; k--)
                {
                    html.Append("</" + styleTags[open[k]] + ">");
                    open.RemoveAt(k);
                }
                for (int k = 0; k < styleTags.Length && i < text.Length; k++)
                {
                    if ((style & tagStyles[k]) != 0 && !open.Contains(k))
                    {
                        html.Append("<" + styleTags[k] + ">");
                        open.Add(k);
                    }
                }
                if (i < text.Length)
                    html.Append(text[i] == '\n' ? "<br />" : text[i] == '<' ? "&lt;" : text[i] == '>' ? "&gt;" : text[i] == '\u00A0' ? "&nbsp;" : text[i].ToString());
            }
            html.Append("</span>");
            if (align != HorizontalAlignment.Left)
                html.Append("</p>");
            return html.ToString();
        }

        /// <summary>
        /// The style of each character of text, read from Rtf: Mono's SelectionFont misreports the
        /// last character, while its Rtf follows what is drawn. The characters come from text,
        /// because Mono's Rtf leaves \ { } unescaped and writes characters above 127 as \\'hex.
        /// </summary>
        private FontStyle[] GetStyles(string text)
        {
            FontStyle[] styles = new FontStyle[text.Length];
            FontStyle style = FontStyle.Regular;
            string rtf = Rtf;
            int k = Math.Max(0, rtf.IndexOf("\\pard")), t = 0;
            while (k < rtf.Length && t < text.Length)
            {
                Match word = rtfWord.Match(rtf, k);
                if (rtf[k] == '\r' || rtf[k] == '\n')
                    k++;
                else if (word.Success && text[t] != '\\')
                {
                    FontStyle wordStyle = word.Groups[1].Value == "b" ? FontStyle.Bold : word.Groups[1].Value == "i" ? FontStyle.Italic
                        : word.Groups[1].Value.StartsWith("ul") ? FontStyle.Underline : FontStyle.Regular;
                    bool off = word.Groups[2].Value == "0" || word.Groups[1].Value == "ulnone";
                    style = off ? style & ~wordStyle : style | wordStyle;
                    if ((word.Groups[1].Value == "par" || word.Groups[1].Value == "line") && text[t] == '\n')
                        styles[t++] = style;
                    k += word.Length;
                }
                else
                {
                    k = text[t] > 127 ? rtf.IndexOf('\'', k) + 1 + ((int)text[t]).ToString("X").Length : k + 1;
                    styles[t++] = style;
                }
            }
            return styles;
        }

        private static FontStyle StyleOf(string cmdID)
        {
            return cmdID == "Bold" ? FontStyle.Bold : cmdID == "Italic" ? FontStyle.Italic : cmdID == "Underline" ? FontStyle.Underline : FontStyle.Regular;
        }

        /// <summary>
        /// The HorizontalAlignment of a Justify command (Left 0, Right 1, Center 2), or -1.
        /// </summary>
        private static int AlignmentOf(string cmdID)
        {
            return Array.IndexOf(new string[] { "JustifyLeft", "JustifyRight", "JustifyCenter" }, cmdID);
        }

        /// <summary>
        /// Whether every character of the selection (at a caret, the one before it) has the style.
        /// </summary>
        private bool HasStyle(FontStyle style, string text, FontStyle[] styles)
        {
            int start = base.SelectionStart, length = base.SelectionLength;
            if (length == 0 && start > 0)
            {
                start--;
                length = 1;
            }
            bool any = false;
            for (int i = start; i < start + length && i < text.Length; i++)
            {
                if (text[i] == '\n')
                    continue;
                if ((styles[i] & style) == 0)
                    return false;
                any = true;
            }
            return any;
        }

        /// <summary>
        /// Bold, Italic and Underline turn the style on for the selected text (at a caret, for the text
        /// typed next), or off when all of it has it; the Justify commands align all the text (the page draws one alignment).
        /// </summary>
        bool IHTMLDocument2.execCommand(string cmdID, bool showUI, object value)
        {
            int start = base.SelectionStart, length = base.SelectionLength;
            FontStyle style = StyleOf(cmdID);
            if (style != FontStyle.Regular)
            {
                string text = Text;
                FontStyle[] styles = GetStyles(text);
                bool on = !HasStyle(style, text, styles);
                SetStyles(styles, start, length, on ? style : FontStyle.Regular, on ? FontStyle.Regular : style);
                base.Select(start, length);
                // At a caret the style applies to what is typed next.
                if (length == 0)
                    SelectionFont = new Font(Font, on ? (start > 0 ? styles[start - 1] : FontStyle.Regular) | style : styles[start - 1] & ~style);
                return true;
            }
            if (AlignmentOf(cmdID) < 0)
                return false;
            base.Select(0, TextLength);
            SelectionAlignment = (HorizontalAlignment)AlignmentOf(cmdID);
            base.Select(start, length);
            return true;
        }

        bool IHTMLDocument2.queryCommandEnabled(string cmdID)
        {
            return StyleOf(cmdID) != FontStyle.Regular || AlignmentOf(cmdID) >= 0;
        }

        object IHTMLDocument2.queryCommandValue(string cmdID)
        {
            if (StyleOf(cmdID) != FontStyle.Regular)
            {
                string text = Text;
                return HasStyle(StyleOf(cmdID), text, GetStyles(text));
            }
            if (AlignmentOf(cmdID) >= 0)
                return SelectionAlignment == (HorizontalAlignment)AlignmentOf(cmdID);
            return null;
        }

        // The RichTextBox has no DOM, no undo labels and no title.
        IHTMLElement IHTMLDocument2.body { get { throw new NotSupportedException(); } }
        IHTMLSelectionObject IHTMLDocument2.selection { get { throw new NotSupportedException(); } }
        string IHTMLDocument2.title { get { throw new NotSupportedException(); } }
        IHTMLElement IHTMLDocument2.createElement(string eTag) { throw new NotSupportedException(); }
        string IHTMLDocument2.queryCommandText(string cmdID) { throw new NotSupportedException(); }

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
                    this.Click -= this.OnBodyInteraction;
                    this.DoubleClick -= this.OnBodyInteraction;
                    this.KeyUp -= this.OnBodyInteraction;

                    this.domDocument = null;
                    this.filtersManager.Clear();
                    this.filtersManager = null;
                }
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }
    }
}
