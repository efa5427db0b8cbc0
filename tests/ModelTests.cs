/*
 * Builds pages through the shared main window's view on its UI thread and checks a project's save
 * and reload, undo of a mouse drag, where a shadow sits and how its picture is made, the image
 * effects on small bitmaps, and ParseHtml's handling of a span's style. NewPage resets the view to
 * the default template before it adds a photo and a text, so tests that use it don't see one
 * another's objects. The shadow, effect and ParseHtml tests build their objects directly and need
 * no window. Calls that touch the view go through Ui.Do, while waits for background work pump the
 * UI thread from outside it.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using OBLARIA.App_Code;
using OBLARIA.Components;
using Xunit;

namespace OBLARIA.Tests
{
    /// <summary>Templates, shadows, the new effects, ParseHtml and undo.</summary>
    public class ModelTests
    {
        /// <summary>
        /// Draws a 40 by 20 picture whose columns 0 to 19 take the left colour and columns 20 to 39
        /// the right one: Clear paints it all in the right colour, then a 20 by 20 fill covers the
        /// left half. Column 20 is the first pixel past the edge, which the shadow and blur tests
        /// read.
        /// </summary>
        static Bitmap Picture(Color left, Color right)
        {
            Bitmap bm = new Bitmap(40, 20, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bm))
            {
                g.Clear(right);
                using (Brush b = new SolidBrush(left)) g.FillRectangle(b, 0, 0, 20, 20);
            }
            return bm;
        }

        /// <summary>A new page with a photo (its shadow shown) and a text, made as the user makes them.</summary>
        static ViewControl NewPage(out ViewPagePhoto photo, out ViewPageText text)
        {
            // Every call works on the one view of Ui.Main, so its state carries over from earlier
            // tests until the reset below.
            ViewControl cView = Ui.Main.cView;
            ViewPagePhoto p = null; ViewPageText t = null;
            Ui.Do(() =>
            {
                cView.undo.bDocumentChanged = false;
                cView.AddDefaultTemplate();
                Bitmap bm = Picture(Color.Blue, Color.Red);
                // The empty path and in-memory BitmapStream give a photo that has no file behind
                // it, dropped at a random spot, so callers read its bounds rather than assume
                // them.
                cView.DropObjectRandom(new ViewDropInfo { path = "", size = bm.Size, StreamMain = new BitmapStream(bm, true), objectType = typeof(ViewPagePhoto) });
                t = cView.AddText();
                // The dropped photo is picked out of the page's children by its type.
                foreach (ViewPageObject o in cView.ePage.Children)
                    if (o is ViewPagePhoto) p = (ViewPagePhoto)o;
            });
            // AddText leaves a background render going, which calls back into the UI thread. It is
            // stopped with the UI thread free, then the page is drawn at once.
            while (Ui.Do(() => cView.viewThreadImage.StopGentle(false))) Ui.Pump(50);
            Ui.Do(() => cView.StartImageThread(false, true));
            photo = p; text = t;
            return cView;
        }

        [Fact]
        public void ProjectFileBringsBackPhotoTextAndShadows()
        {
            ViewPagePhoto photo; ViewPageText text;
            ViewControl cView = NewPage(out photo, out text);
            Ui.Do(() =>
            {
                ViewPageShadow shadow = photo.eShadow;
                // With distance 0.1 and angle 90 the shadow sits straight below the photo, as
                // ShadowSitsDistanceAlongAngleFromItsObject works out in numbers.
                shadow.distance = 0.1f; shadow.angle = 90; shadow.color = Color.Red; shadow.blur = 0.05f;
                // The bounds are worked out again from the new distance and angle before they are
                // recorded for the comparison.
                shadow.SetShadowBounds(false);
                text.html = "<html><span style=\"font-family: DejaVu Sans; font-size: 14pt; color: #00ff00\">Round trip</span></html>";
                // Drawn again so the thumbnail taken as before shows the new shadow and text.
                cView.StartImageThread(false, true);
                Rectangle photoBounds = photo.Bounds, shadowBounds = shadow.Bounds;
                string html = text.html;
                var textShadowVisibility = text.eShadow.Visibility;
                Bitmap before = cView.GetThumbnail(new Size(200, 200));
                string path = Path.GetTempPath() + "\\oblaria-roundtrip.oblaria";

                // Both calls report success as true. The load replaces the page's objects, so the
                // old photo and text can't be used after it.
                Assert.True(cView.SaveTemplate(path, false));
                Assert.True(cView.LoadTemplate(path, false));

                ViewPagePhoto photo2 = null; ViewPageText text2 = null;
                foreach (ViewPageObject o in cView.ePage.Children)
                {
                    if (o is ViewPagePhoto) photo2 = (ViewPagePhoto)o;
                    if (o is ViewPageText) text2 = (ViewPageText)o;
                }
                // The whole child count must match, so the load neither drops nor adds objects.
                Assert.Equal(6, cView.ePage.Children.Count);
                Assert.Equal(photoBounds, photo2.Bounds);
                Assert.Equal(new Size(40, 20), photo2.StreamMain.Bitmap.Size);
                // The loaded shadow must point back at the loaded photo, not at an object from
                // before the load.
                Assert.Same(photo2, photo2.eShadow.eParent);
                Assert.Equal(shadowBounds, photo2.eShadow.Bounds);
                Assert.Equal(Color.Red.ToArgb(), photo2.eShadow.color.ToArgb());
                Assert.Equal(0.05f, photo2.eShadow.blur);
                Assert.Equal(html, text2.html);
                Assert.Equal(textShadowVisibility, text2.eShadow.Visibility);
                Bitmap after = cView.GetThumbnail(new Size(200, 200));
                // Shown the same: only the edges of the re-laid-out text may differ a little.
                Assert.Equal(before.Size, after.Size);
                // A pixel counts as different when any of its red, green or blue channels moves by
                // more than 64. Fewer than one in a hundred may differ: for a 200 by 200
                // thumbnail, fewer than 400 pixels.
                int differ = 0;
                for (int x = 0; x < before.Width; x++)
                    for (int y = 0; y < before.Height; y++)
                    {
                        Color a = before.GetPixel(x, y), b = after.GetPixel(x, y);
                        if (Math.Max(Math.Abs(a.R - b.R), Math.Max(Math.Abs(a.G - b.G), Math.Abs(a.B - b.B))) > 64) differ++;
                    }
                Assert.True(differ < before.Width * before.Height / 100, differ + " pixels differ");
            });
        }

        /// <summary>
        /// Calls Control's protected mouse handler of that name on the view through reflection,
        /// with a left button press of one click at a point in the view's own coordinates.
        /// </summary>
        static void Mouse(ViewControl cView, string name, Point pt)
        {
            typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(cView, new object[] { new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 0) });
        }

        [Fact]
        public void UndoPutsAPhotoMovedWithTheMouseBack()
        {
            ViewPagePhoto photo; ViewPageText text;
            ViewControl cView = NewPage(out photo, out text);
            Ui.Do(() =>
            {
                Rectangle start = photo.Bounds, shadowStart = photo.eShadow.Bounds;
                // The photo is selected first so that the press on it starts a move of the
                // selection.
                cView.NewSelection(photo, true, false);
                Rectangle r = photo.ControlBoundingRectangle;
                // The press lands at the centre of the photo as drawn in the control, and the move
                // goes 30 right and 20 down.
                Point from = new Point(r.X + r.Width / 2, r.Y + r.Height / 2), to = new Point(from.X + 30, from.Y + 20);
                Thread.Sleep(SystemInformation.DoubleClickTime + 50); // not the second click of a double click
                Mouse(cView, "OnMouseDown", from);
                Mouse(cView, "OnMouseMove", to);
                Mouse(cView, "OnMouseUp", to);
                Rectangle moved = photo.Bounds;
                Assert.NotEqual(start, moved);
                // The shadow moves with its photo by the same horizontal offset.
                Assert.Equal(moved.X - start.X, photo.eShadow.Bounds.X - shadowStart.X);

                // A single Undo restores both the photo and its shadow, so the whole drag is one
                // undo step.
                cView.undo.Undo();
                Assert.Equal(start, photo.Bounds);
                Assert.Equal(shadowStart, photo.eShadow.Bounds);
                cView.undo.Redo();
                Assert.Equal(moved, photo.Bounds);
            });
        }

        [Fact]
        public void ShadowSitsDistanceAlongAngleFromItsObject()
        {
            // A photo built without a view, its shadow made with it. The bounds are 400 by 200, a
            // mean side of 300.
            ViewPagePhoto photo = new ViewPagePhoto(null, true) { Bounds = new Rectangle(1000, 2000, 400, 200) };
            ViewPageShadow shadow = photo.eShadow;
            shadow.distance = 0.1f; shadow.angle = 90;
            shadow.SetShadowBounds(false);
            // 0.1 of the mean side (300) straight down.
            Assert.Equal(new Rectangle(1000, 2030, 400, 200), shadow.Bounds);
            // While resizing, the offset is still measured on the size at the start of the drag.
            shadow.angle = 180;
            // The angle turns to 180, to the left, and the offset is taken from the 800 by 400
            // rectangle passed in: 0.1 of its mean side of 600 is 60, and 1000 - 60 gives x 940,
            // while the size stays 400 by 200.
            shadow.SetShadowBounds(false, new Rectangle(0, 0, 800, 400));
            Assert.Equal(new Rectangle(940, 2000, 400, 200), shadow.Bounds);
        }

        [Fact]
        public void ShadowPictureIsTheObjectOutlineInTheShadowColour()
        {
            ViewPagePhoto photo = new ViewPagePhoto(null, true);
            photo.eShadow.color = Color.Red;
            photo.eShadow.blur = 0.1f;
            Bitmap main = Picture(Color.Blue, Color.Transparent), shadow = null, before = null;
            // Fills both bitmaps passed by ref: before holds the sharp outline and shadow the
            // blurred one.
            ViewPageShadow.CreateShadowImage(photo, main, ref shadow, ref before);
            // The opaque blue half turns fully red and the transparent half stays at alpha 0.
            Assert.Equal(Color.Red.ToArgb(), before.GetPixel(5, 10).ToArgb());
            Assert.Equal(0, before.GetPixel(35, 10).A);
            // The blur softens the outline: the border pixel is only partly covered.
            Assert.InRange(shadow.GetPixel(20, 10).A, 1, 254);
            // The blur changes alpha only: the colour stays the shadow's red.
            Assert.Equal(Color.Red.R, shadow.GetPixel(20, 10).R);
        }

        [Fact]
        public void HueTurnsColoursRoundTheWheel()
        {
            // A picture red all over, hue 0. A turn of 120 brings it near green, with 5 degrees of
            // room for rounding.
            Bitmap bm = Picture(Color.Red, Color.Red);
            Assert.True(new EffectHue(120).ProcessEffect(ref bm));
            Assert.InRange(bm.GetPixel(5, 5).GetHue(), 115f, 125f);
        }

        /// <summary>On a picture drawn as the program draws them (through Graphics), which Mono's RotateFlip leaves as it was.</summary>
        [Fact]
        public void MirrorTurnsThePictureLeftToRightAndFlipUpsideDown()
        {
            Bitmap bm = new Bitmap(10, 10, PixelFormat.Format32bppArgb);
            // The lime block covers columns 0 to 2 of rows 0 and 1.
            using (Graphics g = Graphics.FromImage(bm)) { g.Clear(Color.White); g.FillRectangle(Brushes.Lime, 0, 0, 3, 2); }
            Assert.True(new EffectMirror(1).ProcessEffect(ref bm));
            // The mirror sends column x to 9 - x, so the block moves to columns 7 to 9 and column
            // 1 turns white.
            Assert.Equal(Color.Lime.ToArgb(), bm.GetPixel(8, 0).ToArgb());
            Assert.Equal(Color.White.ToArgb(), bm.GetPixel(1, 0).ToArgb());
            Assert.True(new EffectFlip(1).ProcessEffect(ref bm));
            // The flip sends row y to 9 - y, so the block moves to rows 8 and 9 and row 0 turns
            // white.
            Assert.Equal(Color.Lime.ToArgb(), bm.GetPixel(8, 9).ToArgb());
            Assert.Equal(Color.White.ToArgb(), bm.GetPixel(8, 0).ToArgb());
        }

        [Fact]
        public void InvertMakesTheNegativeAndBack()
        {
            Bitmap bm = Picture(Color.FromArgb(10, 20, 30), Color.White);
            Effect invert = new EffectInvert(1);
            Assert.True(invert.ProcessEffect(ref bm));
            // Each channel becomes 255 minus itself: 10, 20, 30 gives 245, 235, 225. A second pass
            // gives back the first values.
            Assert.Equal(Color.FromArgb(245, 235, 225), bm.GetPixel(5, 5));
            invert.ProcessEffect(ref bm);
            Assert.Equal(Color.FromArgb(10, 20, 30), bm.GetPixel(5, 5));
        }

        [Fact]
        public void BlurSoftensEdgesAndZeroCopies()
        {
            // dest starts red all over, so the checks show the blur overwrote it rather than
            // blending with it.
            Bitmap source = Picture(Color.Black, Color.White), dest = Picture(Color.Red, Color.Red);
            Effect blur = new EffectBlur(0.1f);
            Assert.True(blur.ProcessEffect(source, ref dest));
            // Column 20 lies at the black and white edge, so a blurred red channel falls between
            // the two.
            Assert.InRange(dest.GetPixel(20, 10).R, 40, 215);
            // The picture's corner keeps full alpha after the blur.
            Assert.Equal(255, dest.GetPixel(0, 0).A);
            blur.effectValue = 0;
            Assert.True(blur.ProcessEffect(source, ref dest));
            // A blur of zero copies source into dest unchanged, white at column 20.
            Assert.Equal(Color.White.ToArgb(), dest.GetPixel(20, 10).ToArgb());
        }

        [Fact]
        public void SpanStyleIsReadAndReplaced()
        {
            string html = "<html><p align=\"center\"><span style=\"font-family: arial; font-size: 12pt; color: #ff0000\">Hi <b>you</b></span></p></html>";
            string style = ParseHtml.GetSpanStyle(html);
            Assert.Equal("arial", ParseHtml.GetFontFamily(style));
            Assert.Equal("12pt", ParseHtml.GetFontSizeString(style));
            Assert.Equal("#ff0000", ParseHtml.GetFontColor(style));
            ParseHtml.ReplaceFontFamily(ref style, "DejaVu Sans");
            // ReplaceSpanStyle returns the style that was in the html before and writes the new
            // one into the span's style attribute, leaving the paragraph and inner markup as they
            // were.
            Assert.Equal("font-family: arial; font-size: 12pt; color: #ff0000", ParseHtml.ReplaceSpanStyle(ref html, style));
            Assert.Equal("<html><p align=\"center\"><span style=\"font-family: DejaVu Sans; font-size: 12pt; color: #ff0000\">Hi <b>you</b></span></p></html>", html);
        }

        [Fact]
        public void FontSizeAbsentMeansAutoSize()
        {
            string html = "<html><span style=\"font-family: arial; color: #000000\">Add Text Here</span></html>";
            string style = ParseHtml.GetSpanStyle(html);
            // A style with no font-size yields zero or less, which means the text sizes itself.
            Assert.True(ParseHtml.GetFontSizeFloat(style, 1) <= 0);
            ParseHtml.ReplaceFontSize(ref style, "21pt");
            Assert.Equal(21f, ParseHtml.GetFontSizeFloat(style, 1));
            ParseHtml.ReplaceSpanStyle(ref html, style);
            // Takes the font-size out of the html again, giving back the first string.
            ParseHtml.RemoveFontSize(ref html);
            Assert.Equal("<html><span style=\"font-family: arial; color: #000000\">Add Text Here</span></html>", html);
        }

        [Fact]
        public void HtmlWithoutSpanGetsOne()
        {
            string html = "<html>Hello</html>";
            // Where the html holds no span, the old style comes back empty and a new span with the
            // given style wraps the content inside html.
            Assert.Equal("", ParseHtml.ReplaceSpanStyle(ref html, "color: #000000"));
            Assert.Equal("<html><span style=\"color: #000000\">Hello</span></html>", html);
        }
    }
}
