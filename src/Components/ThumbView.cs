/*
 * Hosts a vertical scroll bar docked on the right and holds the thumbnail cell size used to size
 * the control by a count of columns and rows. Theme changes are passed on to the scroll bar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using OBLARIA.App_Code;

namespace OBLARIA.Components
{
	public class ThumbView : RadControl
	{
		public Padding padThumb = new Padding(5, 5, 5, 15);
		public Size sizeThumb = new Size(80, 80); // thumb inner size
		public Size sizeThumbPadded;

		public AeroScrollBar cScroll = new AeroScrollBar();

		public ThumbView() : base() {
			try {
				UseNewLayoutSystem = true;
				cScroll.ScrollType = ScrollType.Vertical;
				cScroll.Dock = DockStyle.Right;
				cScroll.SmallChange = 25;
				cScroll.LargeChange = 100;
				cScroll.SetMinSize();
				Controls.Add(cScroll);

				// The padded cell is the inner size plus the padding on both sides: 80+10 by
				// 80+20, which gives 90 by 100.
				sizeThumbPadded = new Size(
					sizeThumb.Width + padThumb.Horizontal,
					sizeThumb.Height + padThumb.Vertical);
			} catch(Exception x) {
				App_Code.Messages.ShowErrorForm(x);
			}
		}

		public void SetMinSize(int StartCols, int StartRows) {
			try {
				// For example, 3 columns and 2 rows give a width of 270 plus the scroll bar's
				// width and a height of 200. Setting MinimumSize as well keeps the control from
				// shrinking below that grid.
				Size = MinimumSize = new Size(
					(sizeThumbPadded.Width * StartCols) + this.cScroll.Width,
					(sizeThumbPadded.Height * StartRows));
			} catch(Exception x) {
				App_Code.Messages.ShowErrorForm(x);
			}
		}

		protected override void OnThemeChanged() {
			try {
				base.OnThemeChanged();
				cScroll.ThemeName = ThemeName;
			} catch(Exception x) {
				App_Code.Messages.ShowErrorForm(x);
			}
		}
	}
}
