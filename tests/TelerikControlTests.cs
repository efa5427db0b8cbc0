/*
 * Drives the project's controls built on Telerik Rad controls by calling their non-public handlers
 * through reflection, always inside Ui.Do, and then checks the state they leave behind. Call finds
 * a method by name and by the runtime types of its arguments, and Field reads a field by name. The
 * tests cover DrawLabel's sizing and printing, AeroListBox's toggle selection, ToolBarStatus's
 * zoom track bar, ButtonColor's hexagon pick, and the main window's menu and panel bar.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Windows.Forms;
using OBLARIA.Components;
using OBLARIA.UserControls;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Xunit;

namespace OBLARIA.Tests
{
    /// <summary>The Rad controls the windows are made of, through the project's own controls.</summary>
    public class TelerikControlTests
    {
        /// <summary>
        /// One set of flags reaches protected handlers such as OnClick as well as static helpers
        /// such as BuildDropDown.
        /// </summary>
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>
        /// The overload is picked from each argument's GetType, so no argument may be null; t names
        /// the type that declares the handler, for example Control for OnMouseDown.
        /// </summary>
        static object Call(object o, Type t, string name, params object[] args)
        {
            return t.GetMethod(name, Any, null, Array.ConvertAll(args, a => a.GetType()), null).Invoke(o, args);
        }
        static object Field(object o, string name) { return o.GetType().GetField(name, Any).GetValue(o); }

        [Fact]
        public void DrawLabelSizesCollageTextAtOnceAndPrintsItsRunsOnTransparency()
        {
            Ui.Do(() =>
            {
                DrawLabel lbl = new DrawLabel(ContentAlignment.TopCenter);
                lbl.Text = "<html><span style=\"font-family: DejaVu Sans; font-size: 21pt; color: #ff0000\">Ab</span></html>";
                Size one = lbl.Size;
                lbl.Text = "<html><span style=\"font-family: DejaVu Sans; font-size: 21pt; color: #ff0000\">Ab<br /><strong>Ab</strong></span></html>";
                // The second text adds a line break and a bold second line, so the height must
                // grow by more than half; the size is read right after Text is set.
                Assert.True(one.Height > 20 && lbl.Size.Height > one.Height * 3 / 2, one + " " + lbl.Size);
                // A new 32bpp ARGB bitmap starts fully transparent, so a corner with alpha 0 shows
                // that OnPrint2 paints the text runs and no background.
                using (Bitmap bm = new Bitmap(lbl.Width, lbl.Height, PixelFormat.Format32bppArgb))
                {
                    Assert.True((bool)Call(lbl, typeof(DrawLabel), "OnPrint2", bm));
                    int red = 0;
                    for (int x = 0; x < bm.Width; x++)
                        for (int y = 0; y < bm.Height; y++)
                        {
                            Color c = bm.GetPixel(x, y);
                            // Opaque, strongly red pixels come from the #ff0000 runs; more than 50
                            // of them shows the text was drawn.
                            if (c.A > 200 && c.R > 200 && c.G < 60) red++;
                        }
                    Assert.True(red > 50, red.ToString());
                    Assert.Equal(0, bm.GetPixel(0, 0).A);
                }
                lbl.Text = "<html><span style=\"color: #000000\"></span></html>";
                Assert.Equal(Size.Empty, lbl.Size); // DrawLabel's "nothing to draw" signal
            });
        }

        [Fact]
        public void ListBoxTogglesOneButtonAndKeepsTheSelectedOneOn()
        {
            Ui.Do(() =>
            {
                AeroListBox list = new AeroListBox();
                int changed = 0;
                list.SelectedIndexChanged += (s, e) => changed++;
                // Each item becomes a toggle button in cFlow, in the order it was added, and its
                // third argument is what SelectedValue returns.
                list.AddItem("a", null, 1);
                list.AddItem("b", null, 2);
                FlowLayoutPanel flow = (FlowLayoutPanel)Field(list, "cFlow");
                Call(flow.Controls[1], typeof(RadToggleButton), "OnClick", EventArgs.Empty);
                Assert.Equal(1, list.SelectedIndex);
                Assert.Equal(2, list.SelectedValue);
                Call(flow.Controls[0], typeof(RadToggleButton), "OnClick", EventArgs.Empty);
                Assert.Equal(0, list.SelectedIndex);
                Call(flow.Controls[0], typeof(RadToggleButton), "OnClick", EventArgs.Empty); // the selected one refuses Off
                Assert.Equal(0, list.SelectedIndex);
                // Only the first two clicks changed the selection; the third, on the button
                // already on, raised no event.
                Assert.Equal(2, changed);
            });
        }

        [Fact]
        public void StatusBarTrackBarDragZoomsAndReleaseEndsTheZoom()
        {
            Ui.Do(() =>
            {
                ToolBarStatus status = new ToolBarStatus();
                float zoom = 0;
                bool ended = false;
                status.ZoomChanging += z => zoom = z;
                status.ZoomChanged += () => ended = true;
                // With limits 10 to 400, a track value of 250 reaches ZoomChanging as 2.5, the
                // value divided by 100.
                status.SetZoomLimits(10, 400);
                TrackBar inner = (TrackBar)status.cTrack.Controls[0];
                inner.Value = 250;
                Call(inner, typeof(TrackBar), "OnScroll", EventArgs.Empty);
                Assert.Equal(2.5f, zoom);
                Assert.False(ended);
                // Scrolling only raises ZoomChanging; the mouse release is what raises
                // ZoomChanged.
                Call(inner, typeof(Control), "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Assert.True(ended);
            });
        }

        [Fact]
        public void ColorButtonTakesTheColourPickedInItsHexagon()
        {
            Ui.Do(() =>
            {
                ButtonColor button = new ButtonColor { Size = new Size(90, 23) };
                Color picked = Color.Empty;
                button.ColorChanged += (c, dragging) => picked = c;
                button.CreateControl();
                Control hexagon = (Control)Field(button.formColor, "cBasic");
                // the white centre cell of the hexagon of colours: 10 cell radii below the top of the drawing
                float r = Math.Min(hexagon.Width / 24.75f, hexagon.Height / 23.75f);
                // The hexagon drawing is 24.75 cell radii wide and 23.75 high, so r is the largest
                // radius that fits, and the drawing is centred vertically. For a 198 by 190
                // hexagon, r = min(8, 8) = 8 and y = (190 − 190) / 2 + 80 = 80, clicked at x = 99.
                int y = (int)((hexagon.Height - 23.75f * r) / 2 + 10 * r);
                Call(hexagon, typeof(Telerik.WinControls.UI.RadColorPicker.DiscreteColorHexagon), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, hexagon.Width / 2, y, 0));
                Assert.Equal(Color.White.ToArgb(), picked.ToArgb());
                Bitmap swatch = (Bitmap)button.Image;
                // The button's image is a swatch of the picked colour, so its centre pixel must be
                // white too.
                Assert.Equal(Color.White.ToArgb(), swatch.GetPixel(swatch.Width / 2, swatch.Height / 2).ToArgb());
            });
        }

        [Fact]
        public void MainWindowMenuRunsItsCommandAndPanelBarSwitchesGroups()
        {
            var main = Ui.Main;
            Ui.Do(() =>
            {
                RadMenu menu = (RadMenu)Field(main, "cMenu");
                // The third top-level item is taken to be the View menu, whose first entry toggles
                // the main toolbar.
                RadMenuItem view = (RadMenuItem)menu.Items[2];
                ToolStripMenuItem mainToolbar = (ToolStripMenuItem)DropDown(view).Items[0];
                Assert.True(mainToolbar.Checked);
                mainToolbar.PerformClick(); // CheckOnClick, then FormMain hides the toolbar
                Assert.False(((Control)Field(main, "cToolMain")).Visible);
                ((ToolStripMenuItem)DropDown(view).Items[0]).PerformClick();
                Assert.True(((Control)Field(main, "cToolMain")).Visible);

            });
            AeroPanelBar bar = Ui.Do(() => (AeroPanelBar)Field(main, "cPanel"));
            RadPanelBarGroupElement backgrounds = Ui.Do(() => (RadPanelBarGroupElement)bar.Items[1]);
            Ui.Do(() =>
            {
                Rectangle header = backgrounds.ControlBoundingRectangle;
                // A point 20 pixels across and 5 down from the group's top-left corner falls on
                // its header.
                Call(bar, typeof(Control), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, header.X + 20, header.Y + 5, 0));
            });
            Ui.Pump(100); // the opened group is laid out in the next pass
            Ui.Do(() =>
            {
                Assert.True(backgrounds.Selected && backgrounds.ContentPanel.Visible);
                Assert.False(((RadPanelBarGroupElement)bar.Items[0]).ContentPanel.Visible);
                Assert.NotNull(((ThumbViewer)Field(main, "cThumbBackground")).pathStart); // FormMain's Selected handler ran
            });
        }

        /// <summary>The drop-down the menu opens for an item, built from its items as they are now.</summary>
        static ContextMenuStrip DropDown(RadMenuItem item)
        {
            // Each call builds a new strip, so the test builds it again after a click to see the
            // current Checked state.
            return (ContextMenuStrip)typeof(RadMenuItemBase).GetMethod("BuildDropDown", Any).Invoke(null, new object[] { item.Items });
        }
    }
}
