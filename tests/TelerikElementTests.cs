using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using OBLARIA.App_Code;
using OBLARIA.Components;
using Telerik.WinControls;
using Xunit;

namespace OBLARIA.Tests
{
    /// <summary>The element tree the canvas and the thumbnail viewer are made of.</summary>
    public class TelerikElementTests
    {
        static void Mouse(Control c, string handler, int x, int y)
        {
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        [Fact]
        public void PageGradientPaintsFromColor1ToColor2()
        {
            Color top = Color.Empty, bottom = Color.Empty, hidden = Color.Empty;
            Ui.Do(() =>
            {
                ViewPage page = new ViewPage(null);
                using (Bitmap bm = new Bitmap(40, 100))
                using (Graphics g = Graphics.FromImage(bm))
                {
                    Assert.True(new DrawGradient(new Rectangle(0, 0, 40, 100), page).DrawOnGraphics(g, 100));
                    // Rows 1 and 98 sit just inside the top and bottom edges, where the colours
                    // come closest to color1 and color2.
                    top = bm.GetPixel(20, 1); bottom = bm.GetPixel(20, 98);
                    page.bVisible = false;
                    Assert.True(new DrawGradient(new Rectangle(0, 0, 40, 100), page).DrawOnGraphics(g, 100));
                    hidden = bm.GetPixel(20, 98); // solid color1, as DrawGradient takes the colours from color1/color2
                }
            });
            // Row 1 is already slightly blended, hence the tolerance.
            Assert.True(Math.Abs(top.B - Color.CornflowerBlue.B) < 8 && Math.Abs(top.R - Color.CornflowerBlue.R) < 12, top.ToString());
            Assert.True(bottom.R > 240 && bottom.G > 240, bottom.ToString());
            Assert.Equal(Color.CornflowerBlue.ToArgb(), hidden.ToArgb());
        }

        [Fact]
        public void TurnedObjectKeepsItsCentreAndItsHitPathFollowsMoves()
        {
            ViewPageObject o = new ViewPageObject();
            o.Bounds = new Rectangle(1000, 2000, 400, 200);
            Point centre = ViewSelect.GetAnchorPoint(9, o);
            // The centre: 1000 + 400/2, 2000 + 200/2.
            Assert.Equal(new Point(1200, 2100), centre);
            o.AngleTransform = 90;
            // The turned box starts at Location, so the rotate handle's pivot (from Bounds and
            // BoundingRectangle) is the middle of the drawn outline.
            RectangleF outline = o.GetGraphicsPath().GetBounds();
            // Turned 90°, the outline keeps its Location and swaps width and height.
            Assert.Equal(new RectangleF(1000, 2000, 200, 400), outline);
            Assert.Equal(new Point(1100, 2200), ViewSelect.GetAnchorPoint(9, o));
            // (1010, 2350) is inside the turned outline (y 2000 to 2400) but below the unturned
            // box (y up to 2200).
            Assert.True(o.IsDragOver(new Rectangle(1010, 2350, 5, 5)));
            o.Location = new Point(5000, 2000);
            // After the move, hits follow the new Location and the old spot misses.
            Assert.False(o.IsDragOver(new Rectangle(1010, 2350, 5, 5)));
            Assert.True(o.IsDragOver(new Rectangle(5010, 2350, 5, 5)));
        }

        [Fact]
        public void ClickOnTheCanvasSelectsTheTurnedPhotoUnderIt()
        {
            Ui.Do(() =>
            {
                ViewControl cView = Ui.Main.cView;
                cView.AddDefaultTemplate();
                Bitmap bm = new Bitmap(40, 20);
                cView.DropObjectRandom(new ViewDropInfo { path = "", size = bm.Size, StreamMain = new BitmapStream(bm, true), objectType = typeof(ViewPagePhoto) });
                ViewPagePhoto photo = null;
                foreach (ViewPageObject o in cView.ePage.Children)
                    if (o is ViewPagePhoto) photo = (ViewPagePhoto)o;
                photo.AngleTransform = 30;
                // Clears the selection the drop made, so any selection must come from the click
                // below.
                cView.DisposeSelections(true, null);
                Rectangle r = photo.ControlBoundingRectangle;
                // Waits past the double-click time, so the click isn't paired with an earlier one
                // as a double click.
                Thread.Sleep(SystemInformation.DoubleClickTime + 50);
                Mouse(cView, "OnMouseDown", r.X + r.Width / 2, r.Y + r.Height / 2);
                Mouse(cView, "OnMouseUp", r.X + r.Width / 2, r.Y + r.Height / 2);
                Assert.Same(photo, cView.GetFirstSelection().eObject);
            });
        }

        [Fact]
        public void ThumbnailGetsTheMouseOnlyUnderThePointer()
        {
            Ui.Do(() =>
            {
                ThumbView view = new ThumbView { Size = new Size(300, 200) };
                ThumbImage thumb = new ThumbImage(null, new Size(90, 100));
                view.RootElement.Children.Add(thumb);
                thumb.Location = new Point(100, 50);
                thumb.Visibility = ElementVisibility.Visible;
                thumb.eThumbnail.Opacity = 0.3;
                // (20, 20) lies outside the thumb, which spans x 100 to 190 and y 50 to 150, so
                // its opacity stays at 0.3.
                Mouse(view, "OnMouseUp", 20, 20);
                Assert.Equal(0.3, thumb.eThumbnail.Opacity);
                Mouse(view, "OnMouseUp", 150, 100);
                Assert.Equal(1.0, thumb.eThumbnail.Opacity);
                view.Dispose();
            });
        }
    }
}
