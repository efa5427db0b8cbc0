/*
 * These tests drive editing actions on the main window's page and check each as one undo step.
 * xUnit makes a new instance for every test, so the constructor rebuilds the page before each one:
 * the default template, plus a red photo and a blue photo, each with the default frame. Most
 * actions go through Click, which sends a context-menu action. Dialogs are found through the
 * private fields that the view keeps and filled through their private controls. They are then
 * closed by hiding them, after which the page is checked and an Undo or Redo must restore it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OBLARIA.App_Code;
using OBLARIA.Components;
using OBLARIA.Forms;
using OBLARIA.RadMarkupEditor;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Xunit;

namespace OBLARIA.Tests
{
    /// <summary>
    /// Background settings, shadow, effects, clipboard, clear/delete, undo/redo and the text dialog's
    /// undo step, driven as the main window drives them.
    /// </summary>
    public class EditJobTests
    {
        /// <summary>
        /// Get and Call look only at the runtime type, so unlike CanvasJobTests.Field they miss
        /// private fields declared in a base class. An overloaded name would make GetMethod throw.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static object Get(object o, string name) { return o.GetType().GetField(name, Any).GetValue(o); }
        static object Call(object o, string name, params object[] args) { return o.GetType().GetMethod(name, Any).Invoke(o, args); }

        /// <summary>
        /// The shared main window's view, taken fresh in each test's constructor.
        /// </summary>
        ViewControl view;

        /// <summary>A fresh default page holding a red and a blue framed photo, the blue one selected.</summary>
        public EditJobTests()
        {
            FormMain main = Ui.Main;
            view = main.cView;
            Ui.Do(() =>
            {
                view.AddDefaultTemplate();
                foreach (Color c in new[] { Color.Red, Color.Blue })
                {
                    Bitmap bm = new Bitmap(60, 40);
                    using (Graphics g = Graphics.FromImage(bm)) g.Clear(c);
                    // The bitmap goes in as StreamMain with an empty path, so no file is read.
                    view.DropObjectRandom(new ViewDropInfo { path = "", size = bm.Size, StreamMain = new BitmapStream(bm, true), objectType = typeof(ViewPagePhoto) });
                    // The Frames panel's default frame (the program folder here is the test host's).
                    view.DropObject(new ViewDropInfo { bFrame = true, path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Frames", "default.png"), size = bm.Size }, Point.Empty, Photos().Last());
                    // Complete is called after each photo and its frame.
                    // UndoRedoStepsOverAddedPhotosAndEmptyGroupsAddNone later needs two Undo
                    // clicks to leave a single photo.
                    view.undo.Complete();
                }
            });
            // Waits for the render thread to draw both photos and frames.
            Ui.Pump(1500);
        }

        void Click(ActionType action) { Ui.Do(() => view.ContextClick(new RadMenuItem { Tag = action }, EventArgs.Empty)); }
        ViewPagePhoto[] Photos() { return Ui.Do(() => view.ePage.Children.OfType<ViewPagePhoto>().ToArray()); }
        ViewPageObject[] Selected() { return Ui.Do(() => view.GetSelectedObjects(false).Cast<ViewPageObject>().ToArray()); }
        /// <summary>
        /// Passing true as the second argument replaces the selection. Tests that pass false add to
        /// it instead, as the shadow and effects tests do to act on both photos.
        /// </summary>
        void Select(ViewPageObject o) { Ui.Do(() => view.NewSelection(o, true, true)); }
        static Color Center(ViewPageObject o) { return Ui.Do(() => { Bitmap bm = o.BitmapMain; return bm.GetPixel(bm.Width / 2, bm.Height / 2); }); }

        [Fact]
        public void BackgroundColourDialogIsOneUndoStep()
        {
            // Captures the page's visibility and first colour as one string, so the check after
            // Undo compares both together.
            string before = Ui.Do(() => view.ePage.bVisible + " " + view.ePage.color1);
            bool shown = before.StartsWith("True");
            Click(ActionType.BackgroundSettings);
            FormBackground form = Ui.Do(() => (FormBackground)Get(view, "formBackground"));
            Ui.Do(() =>
            {
                Assert.True(form.Visible);
                // Solid and Gradient share two rows of the table: they stand one above the other.
                Assert.True(((Control)Get(form, "cRadioGradient")).Top > ((Control)Get(form, "cRadioSolid")).Bottom);
                ButtonColor button = (ButtonColor)Get(form, "cBtnColor1");
                // Sets the colour as the colour dialog would, here green (0, 128, 0).
                button.formColor.color = Color.FromArgb(0, 128, 0);
                ((RadCheckBox)Get(form, "cCheckColor")).Checked = !shown;
                // The asserts after this block find the colour and the visibility on the page once
                // the form is hidden.
                form.Visible = false;
            });
            Assert.Equal(Color.FromArgb(0, 128, 0).ToArgb(), Ui.Do(() => view.ePage.color1.ToArgb()));
            Assert.Equal(!shown, Ui.Do(() => view.ePage.bVisible));
            // A single Undo must bring back both values.
            Click(ActionType.Undo);
            Assert.Equal(before, Ui.Do(() => view.ePage.bVisible + " " + view.ePage.color1));
        }

        [Fact]
        public void ShadowDialogHidesAndMovesEachSelectedShadowInOneStep()
        {
            ViewPagePhoto[] photos = Photos();
            // The red photo joins the selection next to blue.
            Ui.Do(() => view.NewSelection(photos[0], false, true));
            Click(ActionType.Shadow);
            Ui.Do(() =>
            {
                FormShadow form = (FormShadow)Get(view, "formShadow");
                Assert.True(form.Visible);
                ((RadSpinEditor)Get(form, "cSpinOffset")).Value = 66.6m;
                ((RadCheckBox)Get(form, "cCheckShadow")).Checked = false;
                form.Visible = false;
            });
            Assert.All(photos, p => Assert.Equal(ElementVisibility.Hidden, p.eShadow.Visibility));
            Assert.All(photos, p => Assert.Equal(0.2f, p.eShadow.distance, 3));
            // One Undo restores the visibility and the default distance on both photos.
            Click(ActionType.Undo);
            Assert.All(photos, p => Assert.Equal(ElementVisibility.Visible, p.eShadow.Visibility));
            Assert.All(photos, p => Assert.Equal(ViewPageShadow.GetDefaults().distance, p.eShadow.distance));
        }

        [Fact]
        public void EffectsPanelGreysAtOnceAndBrightensThroughTheSlider()
        {
            ViewPagePhoto[] photos = Photos();
            Ui.Do(() => view.NewSelection(photos[0], false, true));
            // The handler is called with a null sender and the effect's name. Grayscale applies at
            // once, to both selected photos.
            Ui.Do(() => Call(Ui.Main, "cThumbImageEffect_ImageEffectClicked", null, "Grayscale"));
            Ui.Pump(1500);
            Color c = Center(photos[0]);
            // Equal channels show the photo is grey, and R > 0 shows it was not blacked out.
            Assert.True(c.R == c.G && c.G == c.B && c.R > 0, c.ToString());
            Select(photos[1]);
            // Blue's centre after it was greyed, the base for the brightness check.
            Color grey = Center(photos[1]);
            Ui.Do(() => Call(Ui.Main, "cThumbImageEffect_ImageEffectClicked", null, "Brightness"));
            Ui.Pump(500);
            Ui.Do(() =>
            {
                FormEffect form = (FormEffect)Get(view, "formEffect");
                Assert.True(form.Visible);
                ((RadSpinEditor)Get(form, "cSpin")).Value = 80;
                form.Visible = false;
            });
            Ui.Pump(1500);
            Assert.True(Center(photos[1]).R > grey.R + 50, Center(photos[1]).ToString());
            Click(ActionType.Undo);
            Ui.Pump(1500);
            Assert.Equal(grey, Center(photos[1]));
        }

        [Fact]
        public void CopyPastesWholeAndPasteFrameCarriesOnlyTheFrame()
        {
            ViewPagePhoto[] photos = Photos();
            Select(photos[0]);
            Click(ActionType.ClearFrame);
            // Two objects go out in the plain format, which paste special does not read.
            Ui.Do(() => view.NewSelection(photos[1], false, true));
            Click(ActionType.Copy);
            Select(photos[0]);
            Click(ActionType.PasteFrame);
            // Red still has no frame: the paste found nothing it could read.
            Assert.Null(photos[0].StreamFrame);
            Select(photos[1]);
            Click(ActionType.Copy);
            Click(ActionType.Paste);
            Assert.Equal(3, Photos().Length);
            // A pasted copy is a new object: undo takes it away, not its original.
            Click(ActionType.Undo);
            // After Undo, the list equals the original two photos, in order.
            Assert.Equal(photos, Photos());
            Click(ActionType.Redo);
            // The photo that Redo brought back is the only one not among the originals.
            ViewPagePhoto pasted = Photos().Except(photos).Single();
            Select(photos[0]);
            Click(ActionType.PasteFrame);
            Assert.NotNull(photos[0].StreamFrame);
            Ui.Pump(1000);
            // Pasting the frame does not change the photo's own centre colour: red stays red and
            // the pasted copy stays blue.
            Assert.Equal(Color.Red.ToArgb(), Center(photos[0]).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), Center(pasted).ToArgb());
            // Cut removes the selected red photo, leaving two.
            Click(ActionType.Cut);
            Assert.Equal(2, Photos().Length);

            // A text sent to the back, then all selected: the photo after it in the selection still takes the frame.
            Select(photos[1]);
            // Blue's frame is cleared so that the later paste has a frame to restore.
            Click(ActionType.ClearFrame);
            Ui.Do(() => view.AddText());
            Click(ActionType.SendToBack);
            Ui.Do(() => view.SelectAll());
            Click(ActionType.PasteFrame);
            Assert.NotNull(photos[1].StreamFrame);

            // A photo set as the background, copied and pasted as a photo with nothing selected, goes back on the
            // background.
            Select(pasted);
            Click(ActionType.SetAsBackground);
            Click(ActionType.Copy);
            // Clears the selection, so the paste runs with nothing selected.
            Ui.Do(() => view.DisposeSelections(true, null));
            // Later on the UI thread, so an error's modal form doesn't hold this one.
            Ui.Do(() => view.BeginInvoke((MethodInvoker)(() => Click(ActionType.PastePhoto))));
            Ui.Pump(500);
            FormError[] errors = Ui.Do(() => Application.OpenForms.OfType<FormError>().ToArray());
            Ui.Do(() => Array.ForEach(errors, f => f.Close()));
            Assert.Empty(errors);
            // The only object selected is the background, so the paste went back onto the
            // background.
            Assert.Equal(new[] { view.eBackground }, Selected());
        }

        [Fact]
        public void ClearPartsAndDeleteThenUndoBringsThemBack()
        {
            ViewPagePhoto[] photos = Photos();
            // These act on blue, which the constructor left selected.
            Click(ActionType.ClearShadow);
            Click(ActionType.ClearFrame);
            Assert.NotEqual(ElementVisibility.Visible, photos[1].eShadow.Visibility);
            Assert.Null(photos[1].StreamFrame);
            Ui.Do(() => view.SelectAll());
            Click(ActionType.Delete);
            Assert.Empty(Photos());
            // Delete with all selected also leaves the background not visible.
            Assert.NotEqual(ElementVisibility.Visible, Ui.Do(() => view.eBackground.Visibility));
            // The first Undo brings back both photos. The second undoes ClearFrame. Photos are
            // looked up by guid rather than by reference after undo.
            Click(ActionType.Undo);
            Assert.Equal(2, Photos().Length);
            Click(ActionType.Undo);
            Assert.NotNull(Photos().Single(p => p.guid == photos[1].guid).StreamFrame);
            Click(ActionType.Redo);
            Assert.Null(Photos().Single(p => p.guid == photos[1].guid).StreamFrame);
        }

        [Fact]
        public void UndoRedoStepsOverAddedPhotosAndEmptyGroupsAddNone()
        {
            // undoIndex is recorded so the check below can confirm that opening and hiding the
            // background dialog with no change adds no step.
            int steps = Ui.Do(() => view.undo.undoIndex);
            Click(ActionType.BackgroundSettings);
            Ui.Do(() => ((Form)Get(view, "formBackground")).Visible = false);
            Assert.Equal(steps, Ui.Do(() => view.undo.undoIndex));
            Click(ActionType.Undo);
            Click(ActionType.Undo);
            Assert.Single(Photos());
            Click(ActionType.Redo);
            Click(ActionType.Redo);
            // Waits for the render before checking that the frame is back on the second photo.
            Ui.Pump(1000);
            Assert.Equal(2, Photos().Length);
            Assert.NotNull(Photos()[1].StreamFrame);
        }

        [Fact]
        public void NewTextClosesReopensWithItsTextAndUndoRemovesIt()
        {
            ViewPageText text = Ui.Do(() =>
            {
                // A null text opens the dialog for a new text.
                Call(view, "ShowFormText", null, null);
                FormText form = (FormText)Get(view, "formText");
                DesignView design = (DesignView)Get(Get(form, "cEditor"), "designView");
                design.SelectAll();
                ((RichTextBox)design).SelectedText = "Hi there";
                // Raises a key-up on the editor, as typing would.
                Call(design, "OnKeyUp", new KeyEventArgs(Keys.A));
                // Closing with DeactivateForm(true) hides the dialog and leaves the new text in
                // eText.
                form.DeactivateForm(true);
                Assert.False(form.Visible);
                return form.eText;
            });
            Ui.Pump(500);
            string shown = Ui.Do(() =>
            {
                // Reopening with the text must load its content back into the editor.
                Call(view, "ShowFormText", text, null);
                FormText form = (FormText)Get(view, "formText");
                string s = ((RichTextBox)Get(Get(form, "cEditor"), "designView")).Text;
                form.DeactivateForm(true);
                return s;
            });
            Assert.Equal("Hi there", shown);
            // One Undo removes the new text and its content together.
            Click(ActionType.Undo);
            Assert.Empty(Ui.Do(() => view.ePage.Children.OfType<ViewPageText>().ToArray()));
            // A text dialog left open while the page is replaced records its text first.
            Ui.Do(() => { Call(view, "ShowFormText", null, null); view.AddDefaultTemplate(); });
            Assert.False(Ui.Do(() => ((Form)Get(view, "formText")).Visible));
        }
    }
}
