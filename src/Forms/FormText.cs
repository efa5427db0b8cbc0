/*
 * Shows an HTML editor in a small window for editing the html of one ViewPageText, and passes each
 * edit on through HtmlChanged together with that text object. Assigning eText loads its html into
 * the editor. The constructor takes the owning form from the view control and hooks the editor's
 * change event. Showing and hiding the window write undo entries to the view's undo manager, and
 * every hide completes the undo step.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace OBLARIA.Forms
{
    public partial class FormText : FormAero
    {
        public delegate void HTMLEventHandler(OBLARIA.App_Code.ViewPageText eText, string Text);
        public event HTMLEventHandler HtmlChanged
        {
            // Synchronized accessors lock on the instance, so handlers added or removed from
            // different threads cannot overwrite each other's changes to the delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { htmlChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { htmlChanged -= value; }
        }

        HTMLEventHandler htmlChanged;
        App_Code.ViewPageText _eText;
        public App_Code.ViewPageText eText
        {
            get
            {
                return _eText;
            }
            set
            {
                try
                {
                    _eText = value;
                    // Assigning null stores null but leaves the editor showing whatever html it
                    // had before.
                    if (eText != null)
                    {
                        cEditor.Value = _eText.html;
                    }
                }
                catch (Exception error)
                {
                    App_Code.Messages.ShowErrorForm(error);
                }
            }
        }

        Components.ViewControl cView;
        bool bInitialized = false;
        public bool bNewText = false;

        public FormText(Components.ViewControl _cView)
        {
            try
            {
                cView = _cView;
                parentForm = (Form)cView.TopLevelControl;
                InitializeComponent();
                cEditor.HtmlChanged += cEditor_HtmlChanged;

                Bitmap sB = Properties.Resources.iconAddText;
                this.Icon = System.Drawing.Icon.FromHandle(sB.GetHicon());
            }
            catch (Exception error)
            {
                App_Code.Messages.ShowErrorForm(error);
            }
        }
        public void SetFont(string fontName)
        {
            // Tries an exact match first, then falls back to FindItem; if neither finds an item,
            // the current font selection stays as it is.
            var itemByText = cEditor.cCboFont.FindItemExact(fontName);
            if (itemByText == null)
            {
                itemByText = cEditor.cCboFont.FindItem(fontName);
            }
            if (itemByText != null)
            {
                cEditor.cCboFont.SelectedItem = itemByText;
            }
        }
        public void SetFontSizeString(string fontSizeString)
        {
            cEditor.SetFontSizeString(fontSizeString);
        }

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);
                // The guard limits the minimum-size setup and the resize it causes to the first
                // load.
                if (!bInitialized)
                {
                    bInitialized = true;
                    SetMinSize();
                }
            }
            catch (Exception error)
            {
                App_Code.Messages.ShowErrorForm(error);
            }
        }
        void SetMinSize()
        {
            try
            {
                // Width is the flow panel width plus the window frame width; height is four flow
                // panel heights plus the frame height. For example, a 400x30 flow panel with a
                // 16x39 frame gives 416x159.
                MinimumSize = new Size(cEditor.cFlow.Width + (this.Size.Width - this.ClientSize.Width), cEditor.cFlow.Height * 4 + (this.Size.Height - this.ClientSize.Height));
                this.Size = this.MinimumSize;
            }
            catch (Exception error)
            {
                App_Code.Messages.ShowErrorForm(error);
            }
        }

        void cEditor_HtmlChanged(string text)
        {
            try
            {
                // Without subscribers the edit is not passed on; with subscribers, eText is sent
                // so each one knows which text changed.
                if (htmlChanged != null)
                {
                    htmlChanged(eText, text);
                }
            }
            catch (Exception error)
            {
                App_Code.Messages.ShowErrorForm(error);
            }
        }
        protected override void OnVisibleChanged(EventArgs e)
        {
            try
            {
                if (this.Visible)
                {
                    // An existing text is logged when the window opens and a new text only when it
                    // closes, and each case clears the earlier undo entries first.
                    if (bNewText == false)
                    {
                        cView.undo.ClearUndo();
                        cView.undo.AddObject(App_Code.UndoType.Text, this.eText, null);
                    }
                }
                else
                {
                    if (bNewText == true)
                    {
                        cView.undo.ClearUndo();
                        cView.undo.AddObject(App_Code.UndoType.Text, null, this.eText);
                    }
                    cView.undo.Complete();
                }
                base.OnVisibleChanged(e);
            }
            catch (Exception error)
            {
                App_Code.Messages.ShowErrorForm(error);
            }
        }
    }
}
