/*
 * These tests drive the shared main window, Ui.Main, through its canvas ViewControl and check the
 * page that results. Each test first resets to a default page with NewPage. It then adds photos or
 * side-panel art by calling a thumbnail panel's double-click or drop handlers, or by clicking
 * context-menu actions. Settle waits for the render thread, and the asserts then check the page's
 * children, their paths, their z-order and the colours drawn. Work on the window is wrapped in
 * Ui.Do, and Ui.Pump between steps lets queued work run. Private members are reached through the
 * reflection helpers Field and Call.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using OBLARIA.App_Code;
using OBLARIA.Components;
using OBLARIA.UserControls;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Xunit;

namespace OBLARIA.Tests
{
    /// <summary>Add photo, AutoFill, side-panel art, arranging, stacking order and set as background.</summary>
    public class CanvasJobTests
    {
        /// <summary>
        /// A temp folder shared by every test. It holds the two pictures and a text file that is
        /// not a picture.
        /// </summary>
        static readonly string dir = Path.Combine(Path.GetTempPath(), "oblaria-canvas");
        /// <summary>
        /// These static initialisers run before any test uses the class, so both files exist from
        /// the start. red is a 320x240 JPEG and blue is a 200x300 PNG, and the tests pass these
        /// same sizes again as thumbnail sizes.
        /// </summary>
        static readonly string red = Picture("red.jpg", Color.Red, 320, 240), blue = Picture("blue.png", Color.Blue, 200, 300);

        static string Picture(string name, Color c, int w, int h)
        {
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            using (Bitmap bm = new Bitmap(w, h))
            {
                using (Graphics g = Graphics.FromImage(bm)) g.Clear(c);
                // The extension picks the format: red.jpg is saved as JPEG and blue.png as PNG.
                // JPEG can shift colours slightly, and the colour checks below use ranges such as
                // R > 200, which such shifts still pass.
                bm.Save(path, name.EndsWith("png") ? ImageFormat.Png : ImageFormat.Jpeg);
            }
            // Each call rewrites notes.txt. The AutoFill test relies on this non-picture file
            // sitting in the folder and being passed over.
            File.WriteAllText(Path.Combine(dir, "notes.txt"), "not a picture");
            return path;
        }

        static object Field(object o, string name)
        {
            // This walks up the base types because GetField with NonPublic does not return private
            // fields declared in a base class. If no type in the chain has the field, it throws
            // MissingFieldException.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null) return f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        static object Call(object o, Type t, string name, params object[] args)
        {
            // The method is looked up on the given type t rather than on o's runtime type, so a
            // protected Control method such as OnMouseDown is found on typeof(Control). Invoke
            // still dispatches virtually to the view's override. A name with several overloads
            // would make GetMethod throw AmbiguousMatchException.
            return t.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        /// <summary>A fresh default page, its render thread idle.</summary>
        static ViewControl NewPage()
        {
            ViewControl cView = Ui.Main.cView;
            // The pump lets work left over from an earlier test run first. The changed flag is
            // then cleared before AddDefaultTemplate replaces the page.
            Ui.Pump(500);
            Ui.Do(() => { cView.undo.bDocumentChanged = false; cView.AddDefaultTemplate(); });
            return cView;
        }

        /// <summary>Double-clicks a thumbnail of the given panel, as ThumbImage does.</summary>
        static void DoubleClick(string viewer, string path, Size size)
        {
            ThumbViewer tv = (ThumbViewer)Field(Ui.Main, viewer);
            // The drop info takes the viewer's own thumbType, so the handler treats the path as
            // that panel's kind of art.
            tv.DoubleClickThumb(new ThumbDropInfo { path = path, imageSize = size, thumbType = tv.thumbType });
        }

        static ViewPageObject[] Objects(ViewControl cView, Type t)
        {
            // The type must match exactly, so subclasses are left out. The result follows
            // ePage.Children, which is the stacking order.
            return cView.ePage.Children.Cast<ViewPageObject>().Where(o => o.GetType() == t).ToArray();
        }

        static void Settle(ViewControl cView)
        {
            // After a first pump, this keeps pumping 50 ms at a time for as long as
            // StopGentle(false) returns true, and stops once it returns false.
            Ui.Pump(300);
            while (Ui.Do(() => cView.viewThreadImage.StopGentle(false))) Ui.Pump(50);
        }

        static void Menu(ViewControl cView, ActionType action)
        {
            // ContextClick receives a menu item whose Tag carries the action, as a context-menu
            // click would send it.
            cView.ContextClick(new RadMenuItem { Tag = action }, EventArgs.Empty);
        }

        static void Mouse(ViewControl cView, string name, Point pt)
        {
            // Each call is a single left-button click count, at a point in the view's own pixels.
            Call(cView, typeof(Control), name, new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 0));
        }

        static void Drag(ViewControl cView, Point from, Point to)
        {
            // Waiting longer than the double-click time keeps this mouse-down from pairing with
            // the previous click as a double click.
            Thread.Sleep(SystemInformation.DoubleClickTime + 50);
            Mouse(cView, "OnMouseDown", from);
            // The pointer passes through the midpoint before it reaches the target, so the view
            // sees a move while the button is down before the final move and the release.
            Mouse(cView, "OnMouseMove", new Point((from.X + to.X) / 2, (from.Y + to.Y) / 2));
            Mouse(cView, "OnMouseMove", to);
            Mouse(cView, "OnMouseUp", to);
        }

        /// <summary>Centre of selection box i (1-8 resize, 9 rotate, 11 pan, 13 zoom in) in control pixels.</summary>
        static Point Box(ViewControl cView, int i)
        {
            ViewSelect s = cView.GetFirstSelection();
            // aPath holds one GraphicsPath per selection box, with bounds relative to the
            // selection. For example, bounds of (10, 20, 8, 8) with the selection at (100, 50)
            // give the centre (114, 74).
            RectangleF r = ((GraphicsPath)((ArrayList)Field(s, "aPath"))[i]).GetBounds();
            return new Point((int)(r.X + r.Width / 2) + s.Location.X, (int)(r.Y + r.Height / 2) + s.Location.Y);
        }

        [Fact]
        public void PhotoBrowserDoubleClickAddsPhotosAndDragOntoOneReplacesItsPicture()
        {
            ViewControl cView = NewPage();
            Ui.Do(() =>
            {
                // Two double-clicks add two photos, red first, in the order that Objects returns
                // them.
                DoubleClick("cThumbPhoto", red, new Size(320, 240));
                DoubleClick("cThumbPhoto", blue, new Size(200, 300));
            });
            Settle(cView);
            Ui.Do(() =>
            {
                ViewPageObject[] photos = Objects(cView, typeof(ViewPagePhoto));
                Assert.Equal(2, photos.Length);
                ViewPagePhoto first = (ViewPagePhoto)photos[0];
                // For red's 320x240 shape, a height of 150 must give a width of 200, within ±2 for
                // rounding.
                Assert.InRange(first.Size.Width - 4 * first.Size.Height / 3, -2, 2); // the slot keeps the picture's shape
                // The render thread draws the photo in its own colour.
                Color c = Centre(first);
                Assert.True(c.R > 200 && c.B < 60, c.ToString());

                // A thumbnail dragged onto the second photo (on top, wherever it was dropped) gives it the other picture.
                ViewPagePhoto second = (ViewPagePhoto)photos[1];
                IDataObject data = null;
                // cThumb_GetDropInfo fills the data object through its second, by-reference
                // parameter. Reflection writes that back into args[1], which is read below.
                object[] args = { new ThumbDropInfo { path = red, imageSize = new Size(320, 240), thumbType = ThumbViewer.ThumbType.Photo, rcThumbnail = new Rectangle(-5, -5, 10, 10) }, data };
                Call(Ui.Main, Ui.Main.GetType(), "cThumb_GetDropInfo", args);
                Rectangle r = second.ControlBoundingRectangle;
                Point screen = cView.PointToScreen(new Point(r.X + r.Width / 2, r.Y + r.Height / 2));
                // DragEventArgs carries screen coordinates, so the centre of the second photo's
                // rectangle is converted with PointToScreen.
                DragEventArgs e = new DragEventArgs((IDataObject)args[1], 0, screen.X, screen.Y, DragDropEffects.Copy, DragDropEffects.None);
                Call(cView, typeof(Control), "OnDragOver", e);
                Assert.Equal(DragDropEffects.Copy, e.Effect);
                Call(cView, typeof(Control), "OnDragDrop", e);
                Assert.Equal(red, second.pathMain);
                // Still two photos, so the drop replaced the second photo's picture rather than
                // adding a new photo.
                Assert.Equal(2, Objects(cView, typeof(ViewPagePhoto)).Length);
            });
            // Undo gives it its own picture back, drawn again.
            Settle(cView);
            // The undo step is taken only after the render settles, and the blue colour check
            // below needs a second Settle after it.
            Ui.Do(() => cView.undo.Undo());
            Settle(cView);
            Ui.Do(() =>
            {
                ViewPagePhoto second = (ViewPagePhoto)Objects(cView, typeof(ViewPagePhoto))[1];
                Assert.Equal(blue, second.pathMain);
                Assert.True(Centre(second).B > 200 && Centre(second).R < 60, Centre(second).ToString());
            });
        }

        [Fact]
        public void AutoFillPutsFolderPicturesOnlyInEveryPhotoSlotInOneUndoStep()
        {
            ViewControl cView = NewPage();
            ThumbViewer tv = (ThumbViewer)Field(Ui.Main, "cThumbPhoto");
            Ui.Do(() =>
            {
                // Three empty slots (path "") for AutoFill to fill.
                for (int i = 0; i < 3; i++) cView.DropObjectRandom(new ViewDropInfo { path = "", size = new Size(40, 30), objectType = typeof(ViewPagePhoto) });
                // AutoFill reads pathStart, which is dir here: red.jpg, blue.png and notes.txt.
                tv.pathStart = dir;
                // The click handler is invoked with the AutoFill button itself as the sender.
                Call(tv, typeof(ThumbViewer), "cBtnAutoFill_Click", Field(tv, "cBtnAutoFill"), EventArgs.Empty);
            });
            Settle(cView);
            string[] paths = Ui.Do(() => Objects(cView, typeof(ViewPagePhoto)).Select(o => o.pathMain).ToArray());
            Assert.All(paths, p => Assert.Contains(p, new[] { red, blue }));
            // Three slots but only two pictures, so only the first two slots must differ.
            Assert.NotEqual(paths[0], paths[1]); // no repeat until both pictures are used
            // AutoFill again and Undo: each slot has the first AutoFill's picture back, and draws it.
            Ui.Do(() => Call(tv, typeof(ThumbViewer), "cBtnAutoFill_Click", Field(tv, "cBtnAutoFill"), EventArgs.Empty));
            Settle(cView);
            // This first Undo takes back the second AutoFill only. The Undo inside the next block
            // takes back the first, leaving every slot empty. So each AutoFill is one undo step.
            Ui.Do(() => cView.undo.Undo());
            Settle(cView);
            Ui.Do(() =>
            {
                ViewPageObject[] photos = Objects(cView, typeof(ViewPagePhoto));
                Assert.Equal(paths, photos.Select(o => o.pathMain).ToArray());
                // A slot draws red exactly when its path is red, so every restored slot was also
                // drawn again.
                Assert.All(photos, o => Assert.Equal(o.pathMain == red, Centre(o).R > 200));
                cView.undo.Undo();
                Assert.All(Objects(cView, typeof(ViewPagePhoto)), o => Assert.Equal("", o.pathMain));
            });
            Settle(cView);
        }

        /// <summary>The colour the render thread drew in the middle of a photo.</summary>
        static Color Centre(ViewPageObject photo)
        {
            return photo.BitmapMain.GetPixel(photo.BitmapMain.Width / 2, photo.BitmapMain.Height / 2);
        }

        [Fact]
        public void SidePanelArtBecomesBackgroundClipartFrameAndMask()
        {
            ViewControl cView = NewPage();
            // The test host's program folder holds the Backgrounds, Clipart, Frames and Masks
            // folders that are read here.
            string root = AppDomain.CurrentDomain.BaseDirectory;
            Ui.Do(() =>
            {
                DoubleClick("cThumbBackground", Path.Combine(root, "Backgrounds", "Plain.jpg"), new Size(800, 600));
                Assert.Equal(Path.Combine(root, "Backgrounds", "Plain.jpg"), cView.eBackground.pathMain);
                Assert.Equal(ViewPageBackground.Layout.Stretch, cView.eBackground.layout);

                DoubleClick("cThumbClipart", Path.Combine(root, "Clipart", "Square.png"), new Size(200, 200));
                ViewPageObject clip = Objects(cView, typeof(ViewPageClipart)).Single();
                // Clipart is sized to a sixth of the page width, so a page 600 wide gives a clip
                // 100 wide.
                Assert.Equal(cView.ePage.Size.Width / 6, clip.Size.Width);
                Assert.Equal(ElementVisibility.Hidden, clip.eShadow.Visibility);

                // The frame and the mask go onto the default template's existing photo slots, the
                // first and the second, rather than adding photos.
                DoubleClick("cThumbFrame", Path.Combine(root, "Frames", "Border.png"), new Size(400, 400));
                DoubleClick("cThumbMask", Path.Combine(root, "Masks", "Oval.jpg"), new Size(400, 300));
                ViewPagePhoto[] slots = Objects(cView, typeof(ViewPagePhoto)).Cast<ViewPagePhoto>().ToArray();
                Assert.EndsWith("Border.png", slots[0].pathFrame);
                Assert.EndsWith("Oval.jpg", slots[1].pathMask);
                Assert.Equal(slots[1].Size.Width, slots[1].Size.Height); // a mask slot is squared
            });
            Settle(cView);
            // Pixel (200, 200) is the centre of the 400x400 frame picture, and the check expects
            // alpha 0 there, where the frame is clear.
            Ui.Do(() => Assert.Equal(0, Objects(cView, typeof(ViewPagePhoto)).Cast<ViewPagePhoto>().First().StreamFrame.Bitmap.GetPixel(200, 200).A));
        }

        [Fact]
        public void MouseResizesRotatesZoomsAndPansAPhotoAndKeysMoveAndSelectAll()
        {
            ViewControl cView = NewPage();
            Ui.Do(() =>
            {
                DoubleClick("cThumbPhoto", red, new Size(320, 240));
                DoubleClick("cThumbPhoto", blue, new Size(200, 300));
            });
            Settle(cView);
            Ui.Do(() =>
            {
                // The last photo added, blue, is the selection.
                ViewPagePhoto photo = (ViewPagePhoto)cView.GetFirstSelection().eObject;
                Size size = photo.Size;
                // Of the eight resize boxes, the one with the largest X+Y is the bottom-right
                // corner. Dragging it 30 pixels down and right must widen the photo.
                Point corner = Enumerable.Range(1, 8).Select(i => Box(cView, i)).OrderBy(b => b.X + b.Y).Last();
                Drag(cView, corner, new Point(corner.X + 30, corner.Y + 30));
                Assert.True(photo.Size.Width > size.Width, photo.Size + " was " + size);

                Point turn = Box(cView, 9);
                Drag(cView, turn, new Point(turn.X + 200, turn.Y + 100));
                Assert.NotEqual(0f, photo.AngleTransform);

                // As in Drag, the wait keeps this zoom click from counting as a double click.
                Thread.Sleep(SystemInformation.DoubleClickTime + 50);
                Mouse(cView, "OnMouseDown", Box(cView, 13));
                Mouse(cView, "OnMouseUp", Box(cView, 13));
                Assert.NotEqual(1f, photo.zoom);
                PointF centre = photo.ptCenterPhotoFrame;
                Point pan = Box(cView, 11);
                Drag(cView, pan, new Point(pan.X + 15, pan.Y));
                Assert.NotEqual(centre, photo.ptCenterPhotoFrame);

                // Shift+Left nudges by 5 pixels through the main window's key handling.
                Point at = photo.Location;
                // DllSupport keeps a private static table of keys held down, and the main window's
                // key handling reads it. Left is marked as held for the length of the call.
                Hashtable keys = (Hashtable)typeof(DllSupport).GetField("keysDown", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                keys[(int)Keys.Left] = true;
                // 0x100 is WM_KEYDOWN, sent with Left as the key.
                Message m = Message.Create(Ui.Main.Handle, 0x100, (IntPtr)Keys.Left, IntPtr.Zero);
                Call(Ui.Main, typeof(Form), "ProcessCmdKey", m, Keys.Left);
                // The key is released again so that later steps and tests do not see it held.
                keys.Remove((int)Keys.Left);
                Assert.True(photo.Location.X < at.X);

                // Ctrl+A goes through the form's KeyDown handler and selects both photos.
                Call(Ui.Main, Ui.Main.GetType(), "FormMain_KeyDown", Ui.Main, new KeyEventArgs(Keys.Control | Keys.A));
                Assert.Equal(2, cView.GetSelectedObjects(false).Count);

                // A click on empty page (the default page's background is collapsed) clears the selection.
                Rectangle page = cView.ePage.ControlBoundingRectangle;
                // Each photo's rectangle is grown by 10 pixels, so the chosen point keeps clear of
                // the photo's edges.
                Rectangle[] photos = Objects(cView, typeof(ViewPagePhoto)).Select(o => Rectangle.Inflate(o.ControlBoundingRectangle, 10, 10)).ToArray();
                // This scans a 99x99 grid at 1% steps of the page, column by column, and takes the
                // first point that lies outside every grown photo rectangle.
                Point empty = Enumerable.Range(1, 99).SelectMany(i => Enumerable.Range(1, 99).Select(j => new Point(page.X + page.Width * i / 100, page.Y + page.Height * j / 100)))
                    .First(pt => !photos.Any(r => r.Contains(pt)));
                Thread.Sleep(SystemInformation.DoubleClickTime + 50);
                Mouse(cView, "OnMouseDown", empty);
                Mouse(cView, "OnMouseUp", empty);
                Assert.Null(cView.GetFirstSelection());
            });
            Settle(cView);
        }

        [Fact]
        public void BringToFrontAndSendToBackRenumberAboveTheBackground()
        {
            ViewControl cView = NewPage();
            Ui.Do(() =>
            {
                // Three empty slots. The asserts track the first one brought up and the third one
                // sent down.
                for (int i = 0; i < 3; i++) cView.DropObjectRandom(new ViewDropInfo { path = "", size = new Size(40, 30), objectType = typeof(ViewPagePhoto) });
                ViewPageObject[] p = Objects(cView, typeof(ViewPagePhoto));
                cView.NewSelection(p[0], true, false);
                Menu(cView, ActionType.BringToFront);
                ViewPageObject[] order = cView.ePage.Children.Cast<ViewPageObject>().ToArray();
                // Each object sits directly above its own shadow, so bringing it to the front
                // moves the pair: the object last, its shadow second to last.
                Assert.Same(p[0], order.Last());
                Assert.Same(p[0].eShadow, order[order.Length - 2]);
                Assert.Equal(Enumerable.Range(0, order.Length), order.Select(o => o.ZIndex)); // background pair keeps 0 and 1

                cView.NewSelection(p[2], true, false);
                Menu(cView, ActionType.SendToBack);
                order = cView.ePage.Children.Cast<ViewPageObject>().ToArray();
                // Send to back stops above the background pair. After the pair come the object's
                // shadow and then the object.
                Assert.Same(cView.eBackground, order[1]);
                Assert.Same(p[2].eShadow, order[2]);
                Assert.Same(p[2], order[3]);
                Assert.Equal(Enumerable.Range(0, order.Length), order.Select(o => o.ZIndex));
            });
            Settle(cView);
        }

        [Fact]
        public void SetAsBackgroundMovesThePhotoUnderThePageTiledWhenSmall()
        {
            ViewControl cView = NewPage();
            Ui.Do(() => DoubleClick("cThumbPhoto", red, new Size(320, 240)));
            Settle(cView);
            Ui.Do(() =>
            {
                ViewPageObject photo = Objects(cView, typeof(ViewPagePhoto)).Single();
                // The stream is kept so the asserts can check that the background takes this same
                // instance.
                BitmapStream stream = photo.StreamMain;
                Menu(cView, ActionType.SetAsBackground);
                Assert.Empty(Objects(cView, typeof(ViewPagePhoto)));
                Assert.Same(stream, cView.eBackground.StreamMain);
                Assert.Equal(red, cView.eBackground.pathMain);
                // The 320x240 picture is smaller than the page, so the background is tiled rather
                // than stretched.
                Assert.Equal(ViewPageBackground.Layout.Tile, cView.eBackground.layout);
                Assert.Same(cView.eBackground, cView.GetFirstSelection().eObject);
                // Once the photo is taken out, every child's ZIndex still equals its position.
                Assert.Equal(Enumerable.Range(0, cView.ePage.Children.Count), cView.ePage.Children.Cast<RadElement>().Select(o => o.ZIndex));
            });
            Settle(cView);
        }
    }
}
