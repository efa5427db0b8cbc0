using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using OBLARIA.App_Code;
using OBLARIA.Components;
using OBLARIA.Forms;
using OBLARIA.Properties;
using Xunit;

namespace OBLARIA.Tests
{
    /// <summary>
    /// File jobs from the main window's File menu: each menu item is clicked, and its dialog (Mono's file
    /// dialogs, FormNew, the page setup form, message boxes) is filled in and answered as a user does.
    /// </summary>
    public class FileJobTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "oblaria-files-" + Guid.NewGuid().ToString("N"));
        readonly FormMain main = Ui.Main;
        readonly ViewControl cView;
        // The shipped template, beside the program (under a test host, StartupPath is the host's folder).
        readonly string template = Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates", "Basic"), "*.oblaria").Single();

        public FileJobTests()
        {
            Directory.CreateDirectory(dir);
            // A desktop's folders: Save As Image first opens Pictures, and Mono's file dialog falls back to the Desktop
            // when a remembered folder is gone (it warns of a missing one).
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures));
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            cView = main.cView;
            Ui.Pump(500);
            Ui.Do(() => { cView.undo.bDocumentChanged = false; cView.AddDefaultTemplate(); });
        }

        public void Dispose()
        {
            Ui.Do(() => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != main && f.Visible && f.Modal).ToArray()) f.Close(); });
            Directory.Delete(dir, true);
        }

        static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        /// <summary>Clicks a File menu item later on the UI thread (cMenu_Click → ViewControl.ContextClick), so its modal dialog doesn't block.</summary>
        void Menu(string name)
        {
            object item = Field(main, name);
            main.BeginInvoke((MethodInvoker)(() => item.GetType().GetMethod("PerformClick", Type.EmptyTypes).Invoke(item, null)));
        }

        static Form WaitForm(Func<Form, bool> match)
        {
            for (int i = 0; i < 600; i++, Thread.Sleep(100))
            {
                Form f = Ui.Do(() => Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(x => x.Visible && match(x)));
                if (f != null) return f;
            }
            throw new TimeoutException("open: " + string.Join(", ", Ui.Do(() => Application.OpenForms.Cast<Form>().Select(x => x is FormError ? "FormError: " + ((FormError)x).eX : x.GetType().Name + " '" + x.Text + "'").ToArray())));
        }

        static T Find<T>(Control c, Func<T, bool> match) where T : Control
        {
            foreach (Control k in c.Controls)
            {
                if (k is T && match((T)k)) return (T)k;
                T found = Find(k, match);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>Types a path in the open file dialog with this title and presses its Open/Save button.</summary>
        static void FileDialog(string title, string path)
        {
            Form f = WaitForm(x => x.Text == title);
            Ui.Do(() =>
            {
                Find<ComboBox>(f, c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                // Later, so a box the button opens doesn't block this thread.
                Button ok = Find<Button>(f, b => b.Text.Replace("&", "") == "Open" || b.Text.Replace("&", "") == "Save");
                f.BeginInvoke((MethodInvoker)ok.PerformClick);
            });
        }

        /// <summary>Waits for a message box, answers it with the button of that text and returns the box's text.</summary>
        static string Box(string button)
        {
            Form box = WaitForm(f => f.GetType().Name == "MessageBoxForm");
            return Ui.Do(() =>
            {
                string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
                Button b = Find<Button>(box, x => x.Text.Replace("&", "") == button);
                if (b != null) b.PerformClick(); else box.Close();
                return text;
            });
        }

        static void Until(Func<bool> done)
        {
            for (int i = 0; i < 300 && !Ui.Do(done); i++) Thread.Sleep(100);
            Assert.True(Ui.Do(done));
        }

        /// <summary>The page as the user makes it: a photo added and a text, so the document is changed.</summary>
        void MakePage()
        {
            Ui.Do(() =>
            {
                Bitmap bm = new Bitmap(40, 30);
                using (Graphics g = Graphics.FromImage(bm)) g.Clear(Color.Orange);
                cView.DropObjectRandom(new ViewDropInfo { path = "", size = bm.Size, StreamMain = new BitmapStream(bm, true), objectType = typeof(ViewPagePhoto) });
                cView.AddText();
            });
            while (Ui.Do(() => cView.viewThreadImage.StopGentle(false))) Ui.Pump(50);
        }

        /// <summary>Loads the shipped template over the page, which then holds more than a blank page.</summary>
        void LoadShipped(string[] blank)
        {
            Ui.Do(() => cView.LoadTemplate(template, true));
            Assert.NotEqual(blank, Kinds());
        }

        /// <summary>Chooses a template in File > New as a click on its thumbnail does.</summary>
        static void Choose(FormNew form, string path)
        {
            form.GetType().GetMethod("cThumb_ThumbMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { new ThumbDropInfo { path = path } });
        }

        string[] Kinds()
        {
            return Ui.Do(() => cView.ePage.Children.Cast<object>().Select(o => o.GetType().Name).OrderBy(n => n).ToArray());
        }

        [Fact]
        public void SaveAsWritesProjectThatOpenBringsBack()
        {
            MakePage();
            string[] before = Kinds();
            string path = Path.Combine(dir, "Trip.oblaria");
            Menu("menuSaveAs");
            FileDialog("Save As", path);
            Until(() => File.Exists(path) && !cView.undo.bDocumentChanged);
            Assert.Equal("Trip.oblaria - OBLARIA", Ui.Do(() => main.Text));

            // Save (no dialog once named) writes the same file again.
            File.Delete(path);
            Menu("menuSave");
            Until(() => File.Exists(path));

            Ui.Do(() => cView.AddDefaultTemplate());
            Menu("menuOpen");
            FileDialog("Open", path);
            Until(() => Kinds().Length == before.Length);
            Assert.Equal(before, Kinds());
            Assert.Equal(dir, Settings.Default.directoryOpenTemplate);

            // A file that holds other data is read only up to its first type that no project holds.
            string other = Path.Combine(dir, "Other.oblaria");
            using (FileStream stream = File.Create(other))
                for (int i = 0; i < 2; i++)
                    new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, new Version(1, 2));
            main.BeginInvoke((MethodInvoker)(() => cView.LoadTemplate(other, true)));
            FormError error = (FormError)WaitForm(f => f is FormError);
            typeof(Messages).GetField("bExit", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
            Ui.Do(() => error.Close());
            Assert.Contains("System.Version", error.eX.Message);
        }

        [Fact]
        public void ChangesAreOfferedForSavingBeforeAnotherProjectLoads()
        {
            MakePage();
            string path = Path.Combine(dir, "Other.oblaria");
            Ui.Do(() => Assert.True(cView.SaveTemplate(path, false)));
            Ui.Do(() => cView.AddDefaultTemplate());
            MakePage();
            Ui.Do(() => cView.undo.bDocumentChanged = true);

            // A project double-clicked in the Templates panel: Cancel keeps the changed page; No drops the changes
            // and loads the other project.
            string[] before = Kinds();
            UserControls.ThumbViewer templates = (UserControls.ThumbViewer)Field(main, "cThumbTemplate");
            main.BeginInvoke((MethodInvoker)(() => templates.DoubleClickThumb(new ThumbDropInfo { path = path, thumbType = templates.thumbType })));
            Assert.StartsWith("Save changes to Untitled.oblaria?", Box("Cancel"));
            Ui.Pump(300);
            Assert.Equal("Untitled.oblaria - OBLARIA", Ui.Do(() => main.Text));
            Assert.Equal(before, Kinds());
            // Yes, then Cancel in the Save As dialog, keeps it too.
            main.BeginInvoke((MethodInvoker)(() => cView.LoadTemplate(path, true)));
            Box("Yes");
            Form save = WaitForm(x => x.Text == "Save As");
            Ui.Do(() => save.BeginInvoke((MethodInvoker)Find<Button>(save, b => b.Text == "Cancel").PerformClick));
            Until(() => !save.Visible);
            Ui.Pump(300);
            Assert.Equal(before, Kinds());
            Assert.True(Ui.Do(() => cView.undo.bDocumentChanged));
            main.BeginInvoke((MethodInvoker)(() => cView.LoadTemplate(path, true)));
            Box("No");
            Until(() => main.Text == "Other.oblaria - OBLARIA");

            // Closing the window with changes asks too; Cancel keeps it open.
            Ui.Do(() => cView.undo.bDocumentChanged = true);
            main.BeginInvoke((MethodInvoker)(() => main.Close()));
            Assert.StartsWith("Save changes to Other.oblaria?", Box("Cancel"));
            Ui.Pump(300);
            Assert.True(Ui.Do(() => main.Visible && !main.IsDisposed));

            // A missing file (a stale command-line path) shows the code's error box.
            Ui.Do(() => cView.undo.bDocumentChanged = false);
            main.BeginInvoke((MethodInvoker)(() => cView.LoadTemplate(Path.Combine(dir, "gone.oblaria"), true)));
            Assert.StartsWith("Error loading template", Box("OK"));
        }

        [Fact]
        public void NewLoadsTheShippedTemplateChosenInFormNew()
        {
            // Cancel leaves the changed page as it was.
            MakePage();
            string[] before = Kinds();
            Menu("menuNew");
            FormNew form = (FormNew)WaitForm(f => f is FormNew);
            Ui.Press((Control)Field(form, "cBtnCancel"));
            Until(() => !form.Visible);
            Assert.Equal(before, Kinds());

            Menu("menuNew");
            form = (FormNew)WaitForm(f => f is FormNew);
            Ui.Do(() =>
            {
                Choose(form, template);
                Assert.NotNull(((PictureBox)Field(form, "cPicture")).Image);
            });
            Ui.Press((Control)Field(form, "cBtnOK"));
            Assert.StartsWith("Save changes to", Box("No"));
            Until(() => cView.ePage.Children.Cast<object>().Any(o => o is ViewPageText) && cView.ePage.Children.Cast<object>().Any(o => o is ViewPagePhoto));
            // A template (saved with paths relative to the program) starts a new, untitled collage.
            Assert.Equal("Untitled.oblaria - OBLARIA", Ui.Do(() => main.Text));
        }

        [Fact]
        public void BlankTemplateGivesTheBlankPageOverALoadedTemplate()
        {
            string[] blank = Kinds();
            UserControls.ThumbViewer templates = (UserControls.ThumbViewer)Field(main, "cThumbTemplate");
            // The Templates panel's "Blank Template" entry has no path; ThumbImage hands its path on when double-clicked.
            Action doubleClickBlank = () => main.BeginInvoke((MethodInvoker)(() => templates.DoubleClickThumb(new ThumbDropInfo { thumbType = templates.thumbType })));

            LoadShipped(blank);
            doubleClickBlank();
            Until(() => Kinds().SequenceEqual(blank));

            // After "Save changes?" > No, the changes are dropped for the blank page.
            LoadShipped(blank);
            Ui.Do(() => cView.undo.bDocumentChanged = true);
            doubleClickBlank();
            Assert.StartsWith("Save changes to", Box("No"));
            Until(() => Kinds().SequenceEqual(blank) && !cView.undo.bDocumentChanged);

            // File > New with the Blank Template chosen.
            LoadShipped(blank);
            Menu("menuNew");
            FormNew form = (FormNew)WaitForm(f => f is FormNew);
            Ui.Do(() => Choose(form, null));
            Ui.Press((Control)Field(form, "cBtnOK"));
            Until(() => Kinds().SequenceEqual(blank));
        }

        [Fact]
        public void NewWithOkAtOnceGivesTheBlankPage()
        {
            // The first File > New of a run chooses the default template, Templates/Default.oblaria beside the program
            // (under a test host, StartupPath is the host's folder: the path is moved to the program's).
            Ui.Do(() =>
            {
                FormNew old = (FormNew)Field(cView, "formNew");
                if (old != null) old.Dispose();
                typeof(ViewControl).GetField("formNew", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(cView, null);
                FieldInfo pathDefault = typeof(ViewControl).GetField("pathDefaultTemplate", BindingFlags.Instance | BindingFlags.NonPublic);
                pathDefault.SetValue(cView, ((string)pathDefault.GetValue(cView)).Replace(Application.StartupPath, AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/')));
            });
            string[] blank = Kinds();
            LoadShipped(blank);
            Menu("menuNew");
            FormNew form = (FormNew)WaitForm(f => f is FormNew);
            Ui.Press((Control)Field(form, "cBtnOK"));
            Until(() => Kinds().SequenceEqual(blank));
            Ui.Pump(300);
            Assert.False(Ui.Do(() => Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "MessageBoxForm")));
            Assert.Equal("Untitled.oblaria - OBLARIA", Ui.Do(() => main.Text));
        }

        [Fact]
        public void SaveAsImageWritesEachFormatAndRefusesOthers()
        {
            MakePage();
            var formats = new[] { Tuple.Create("a.jpg", ImageFormat.Jpeg), Tuple.Create("b.png", ImageFormat.Png), Tuple.Create("c.tif", ImageFormat.Tiff), Tuple.Create("d.bmp", ImageFormat.Bmp), Tuple.Create("e.gif", ImageFormat.Gif) };
            foreach (var f in formats)
            {
                string path = Path.Combine(dir, f.Item1);
                Menu("menuSaveAsImage");
                FileDialog("Save As Image", path);
                Until(() => File.Exists(path) && Settings.Default.directorySaveAsImage == dir);
                Thread.Sleep(300);
                using (Image image = Image.FromStream(new MemoryStream(File.ReadAllBytes(path))))
                {
                    Assert.Equal(f.Item2, image.RawFormat);
                    Assert.Equal(new Size(2550, 3300), image.Size); // Letter at 300 dpi
                }
                Assert.Equal(f.Item2, Settings.Default.ImageFormat);
            }
            Menu("menuSaveAsImage");
            FileDialog("Save As Image", Path.Combine(dir, "notes.txt"));
            Assert.StartsWith("Invalid Image Format.", Box("OK"));
            Assert.False(File.Exists(Path.Combine(dir, "notes.txt")));
        }

        [Fact]
        public void PageSetupResizesThePageAndConvertsUnits()
        {
            Settings.Default.pageSize = new Size(85000, 110000);
            Settings.Default.units = GraphicsUnit.Inch;
            Ui.Do(() => cView.AddDefaultTemplate());
            Menu("menuPageSetup");
            FormPageSetup form = (FormPageSetup)WaitForm(f => f is FormPageSetup);
            Ui.Do(() =>
            {
                // Activation fills the controls (no window manager here to activate the form).
                typeof(Form).GetMethod("OnActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { EventArgs.Empty });
                var combo = (AeroCombo)Field(form, "cCboPageSize");
                var units = (AeroCombo)Field(form, "cCboUnits");
                var width = (AeroSpinEdit)Field(form, "cSpinWidth");
                Assert.Equal(8.5m, width.Value);
                combo.SelectedIndex = 5; // Scrapbook 8" x 8"
                Assert.Equal(new Size(80000, 80000), cView.ePage.Size);
                units.SelectedIndex = 1; // mm
                Assert.Equal(203.2m, width.Value);
                width.Value = 9999m; // beyond 5000 pixels: held at the limit
                Assert.Equal(width.Maximum, width.Value);
                Assert.Equal("Custom", combo.Text);
                Assert.Equal(80000, cView.ePage.Size.Height);
                Assert.InRange(cView.ePage.Size.Width, 166600, 166700); // 5000 pixels at 300 dpi
                form.Visible = false;
            });
            Ui.Do(() => cView.undo.Undo());
            Assert.Equal(new Size(85000, 110000), Ui.Do(() => cView.ePage.Size));
            Settings.Default.units = GraphicsUnit.Inch;
            Settings.Default.pageSize = new Size(85000, 110000);
        }

        [Fact]
        public void PageSizesConvertBetweenUnits()
        {
            Assert.Equal(new Size(82677, 116929), new PageSizeData(new SizeF(210, 297), GraphicsUnit.Millimeter).sizeDoc);
            Assert.Equal(new SizeF(2550, 3300), ViewPage.ConvertPageSize(new PageSizeData(new SizeF(8.5f, 11), GraphicsUnit.Inch), GraphicsUnit.Pixel));
            Assert.Equal(new SizeF(203.2f, 254f), ViewPage.ConvertPageSize(new PageSizeData(new SizeF(80000, 100000), GraphicsUnit.Document), GraphicsUnit.Millimeter));
            Assert.Equal(new SizeF(4f, 5f), ViewPage.ConvertPageSize(new PageSizeData(new SizeF(1200, 1500), GraphicsUnit.Pixel), GraphicsUnit.Inch));
        }
    }
}
