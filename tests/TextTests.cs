/*
 * Exercises the text editor end to end: each test opens an HtmlEditor inside Ui.Do, drives it as a
 * user would by sending WM_CHAR messages and invoking private handlers by reflection, and asserts
 * on the HTML the design view produces. Get and Call reach private members by name, and Type and
 * WithEditor build on them. The first test goes through the main form's view and its page image;
 * the others use a throwaway form, and the last checks the break filter alone.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using OBLARIA.App_Code;
using OBLARIA.Components;
using OBLARIA.Forms;
using OBLARIA.RadMarkupEditor;
using OBLARIA.UserControls;
using Xunit;

namespace OBLARIA.Tests
{
    /// <summary>
    /// Add Text / edit text: FormText and HtmlEditor, whose design view is a RichTextBox on Mono.
    /// </summary>
    public class TextTests
    {
        /// <summary>
        /// Instance members of any visibility, so the helpers reach private fields such as
        /// designView and handlers such as cBtnBold_Click; static members are not found.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static object Get(object o, string name)
        {
            // A misspelled name gives null from GetField and an exception here, so the test fails
            // at the lookup rather than at an assertion.
            return o.GetType().GetField(name, Any).GetValue(o);
        }

        static object Call(object o, string name, params object[] args)
        {
            // GetMethod by name alone throws AmbiguousMatchException for an overloaded method, so
            // only unique names can be called this way.
            return o.GetType().GetMethod(name, Any).Invoke(o, args);
        }

        /// <summary>Types as the keyboard does: the text replaces the selection key by key (WM_CHAR), then KeyUp.</summary>
        static void Type(DesignView design, string text)
        {
            // Clearing first means Type(design, "") still deletes the selection, which the
            // emptied-text test relies on.
            if (design.SelectionLength > 0)
                ((RichTextBox)design).SelectedText = "";
            foreach (char c in text)
            {
                Message m = Message.Create(design.Handle, 0x0102, (IntPtr)c, IntPtr.Zero);
                // WndProc is protected on Control; invoking it by reflection dispatches virtually,
                // so the RichTextBox's own handling of the character runs.
                typeof(Control).GetMethod("WndProc", Any).Invoke(design, new object[] { m });
            }
            // KeyUp is raised once after the whole string, not after each character.
            Call(design, "OnKeyUp", new KeyEventArgs(Keys.A));
        }

        /// <summary>An HtmlEditor on a shown form, as FormText holds it.</summary>
        static T WithEditor<T>(Func<HtmlEditor, DesignView, T> f)
        {
            return Ui.Do(() =>
            {
                // The form is disposed when f returns, so f must finish its work and return plain
                // values rather than keep the editor.
                using (Form form = new Form())
                {
                    HtmlEditor editor = new HtmlEditor { Dock = DockStyle.Fill };
                    form.Controls.Add(editor);
                    form.Show();
                    return f(editor, (DesignView)Get(editor, "designView"));
                }
            });
        }

        [Fact]
        public void AddTextTypesStylesAndReopens()
        {
            FormMain main = Ui.Main;
            ViewControl view = (ViewControl)Get(main, "cView");
            string html = null;
            ViewPageText text = Ui.Do(() =>
            {
                // A template is only added when the view has no page yet.
                if (view.ePage == null) view.AddDefaultTemplate();
                // Null asks for a new text; the reopen below passes the existing ViewPageText
                // instead.
                Call(view, "ShowFormText", null, null);
                FormText form = (FormText)Get(view, "formText");
                HtmlEditor editor = (HtmlEditor)Get(form, "cEditor");
                DesignView design = (DesignView)Get(editor, "designView");
                Type(design, "Hello world");
                // Characters 6 to 10 of "Hello world" are "world", the word the expected HTML
                // wraps in strong.
                design.Select(6, 5);
                Call(editor, "cBtnBold_Click", null, EventArgs.Empty);
                Call(editor, "cBtnCenter_Click", null, EventArgs.Empty);
                // The size typed in the emptied size box and Enter, key by key (WM_CHAR).
                ComboBox size = (ComboBox)typeof(Telerik.WinControls.UI.RadComboBox).GetField("combo", Any).GetValue(editor.cCboFontSize);
                // Emptied first so the typed 24 replaces the current size instead of being
                // appended to it.
                size.Text = "";
                foreach (char c in "24\r")
                    typeof(Control).GetMethod("WndProc", Any).Invoke(size, new object[] { Message.Create(size.Handle, 0x0102, (IntPtr)c, IntPtr.Zero) });
                // Red 200 with no green or blue becomes #C80000 in the expected HTML.
                Call(editor, "cBtnFontColor_ColorChanged", Color.FromArgb(200, 0, 0), false);
                html = form.eText.html;
                return form.eText;
            });
            Assert.Equal("<html><p align=\"center\"><span style=\"font-family: arial; font-size: 24pt; color: #C80000\">Hello <strong>world</strong></span></p></html>", html);
            // The page draws the text in its colour (the image thread redraws it).
            Func<bool> red = () => Ui.Do(() =>
            {
                try
                {
                    // A null stream counts as not yet drawn, so the poll below keeps waiting.
                    Bitmap bm = text.StreamMain == null ? null : text.StreamMain.Bitmap;
                    for (int x = 0; bm != null && x < bm.Width; x++)
                        for (int y = 0; y < bm.Height; y++)
                            if (bm.GetPixel(x, y).A > 200 && bm.GetPixel(x, y).R > 150 && bm.GetPixel(x, y).G < 60)
                                return true;
                }
                catch (ArgumentException) { } // replaced by the image thread while read
                return false;
            });
            // Polls up to 50 times, pumping between checks, before the final assertion.
            for (int i = 0; i < 50 && !red(); i++)
                Ui.Pump(200);
            Assert.True(red());

            // Opened again (a double-click on the text), the editor shows the same text and runs.
            string shown = Ui.Do(() =>
            {
                FormText form = (FormText)Get(view, "formText");
                Call(view, "ShowFormText", text, null);
                DesignView design = (DesignView)Get(Get(form, "cEditor"), "designView");
                return design.Text + "|" + design.Value;
            });
            // Reopened, the design view shows the system message box font, 12pt and black rather
            // than the arial 24pt red set above; the assertion pins that.
            Assert.Equal("Hello world|<p align=\"center\"><span style=\"font-family: " + SystemFonts.MessageBoxFont.FontFamily.Name
                + "; font-size: 12pt; color: #000000\">Hello <strong>world</strong></span></p>", shown);
        }

        [Fact]
        public void DesignViewReadsAndWritesRunsBreaksAlignmentAndEscapes()
        {
            string result = WithEditor((editor, design) =>
            {
                // One value holds nested b and i, u, a br and the three escapes.
                design.Value = "<html><p align=\"right\"><span style=\"font-family: DejaVu Serif; font-size: 20pt; color: #ff0000\">a<b>b<i>c</i></b><u>d</u><br>1 &lt; 2 &amp; 3 &gt; 0</span></p></html>";
                string read = design.Text + "|" + design.Value;
                // Bold over a partly bold range sets it on all of it, a second time takes it off.
                design.Select(0, 3);
                Call(editor, "cBtnBold_Click", null, EventArgs.Empty);
                string bold = design.Value;
                Call(editor, "cBtnBold_Click", null, EventArgs.Empty);
                Call(editor, "cBtnLeft_Click", null, EventArgs.Empty);
                // Enter goes through the new-line command.
                design.Select(1, 0);
                Call(design, "OnKeyPress", new KeyPressEventArgs('\r'));
                return read + "|" + bold + "|" + design.Value;
            });
            string span = "<span style=\"font-family: DejaVu Serif; font-size: 20pt; color: #ff0000\">";
            // Text decodes entities and turns br into a newline; Value writes strong and em, a
            // self-closed br, escapes < and > but leaves & bare. Bold over "abc" makes all of it
            // strong; after unbold and left alignment the p wrapper is gone, and Enter at 1
            // inserts a br.
            Assert.Equal("abcd\n1 < 2 & 3 > 0"
                + "|<p align=\"right\">" + span + "a<strong>b<em>c</em></strong><u>d</u><br />1 &lt; 2 & 3 &gt; 0</span></p>"
                + "|<p align=\"right\">" + span + "<strong>ab<em>c</em></strong><u>d</u><br />1 &lt; 2 & 3 &gt; 0</span></p>"
                + "|" + span + "a<br />b<em>c</em><u>d</u><br />1 &lt; 2 & 3 &gt; 0</span>", result);
        }

        [Fact]
        public void BoldAtACaretStylesWhatIsTypedNext()
        {
            string value = WithEditor((editor, design) =>
            {
                design.Value = "<span style=\"font-family: DejaVu Sans; font-size: 20pt; color: #000000\">x</span>";
                design.SelectAll();
                // SelectAll then typing replaces the x but keeps its span.
                Type(design, "Hello ");
                // Bold at an empty selection applies to text typed next; the second click ends it,
                // so " big" stays plain.
                Call(editor, "cBtnBold_Click", null, EventArgs.Empty);
                Type(design, "there");
                Call(editor, "cBtnBold_Click", null, EventArgs.Empty);
                Type(design, " big");
                return design.Value;
            });
            Assert.Equal("<span style=\"font-family: DejaVu Sans; font-size: 20pt; color: #000000\">Hello <strong>there</strong> big</span>", value);
        }

        [Fact]
        public void EmptiedTextKeepsItsStyledSpanWithASpace()
        {
            string sent = WithEditor((editor, design) =>
            {
                string html = null;
                // The test returns the HTML the editor sends out, not design.Value.
                editor.HtmlChanged += h => html = h;
                editor.Value = "<html><span style=\"font-family: DejaVu Sans; font-size: 20pt; color: #00ff00\">x</span></html>";
                design.SelectAll();
                Type(design, "");
                return html;
            });
            // The emptied text keeps its span, holding a single space.
            Assert.Equal("<html><span style=\"font-family: DejaVu Sans; font-size: 20pt; color: #00ff00\"> </span></html>", sent);
        }

        [Fact]
        public void ExtraBreaksFilterDropsBreaksAndKeepsTextThatReadsLikeAnEntity()
        {
            // Breaks inside p are dropped but kept inside pre; &amp; is decoded while &amp;lt; and
            // &amp;gt; stay escaped, and the p tag is written as "<p >".
            object html = new RemoveExtraBrakes().GetHtmlContent("<p><br />R &amp; D &amp;lt;b&amp;gt;<br /> </p><pre>x<br /></pre>");
            Assert.Equal("<p >R & D &amp;lt;b&amp;gt;</p><pre>x<br /></pre>", html);
        }
    }
}
