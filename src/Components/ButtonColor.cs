/*
 * Color picker button: a mouse down opens a FormColor popup under it, and the chosen color is
 * shown as a solid swatch painted into the button's image. The popup's ColorChanged repaints the
 * swatch and is raised again as this button's own ColorChanged, with the same dragging flag. The
 * color property reads and writes the popup's color directly.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using OBLARIA.Forms;
using OBLARIA.App_Code;

namespace OBLARIA.Components
{
	public class ButtonColor: AeroDropDownButton
	{
		public FormColor formColor;
		Bitmap bitmap;

		public ButtonColor()
			: base()
		{
			try
			{
				formColor = new FormColor(this.RootElement, "Colors", true, true);
				formColor.ColorChanged += formColor_ColorChanged;
				this.DropDownButtonElement.ActionButton.BorderElement.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
			}
			catch (Exception Exc)
			{
				Messages.ShowErrorForm(Exc);
			}            
		}

		public override string ThemeClassName
		{
			get
			{
				return typeof(RadDropDownButton).FullName;
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			try
			{
				base.OnMouseDown(e);
				formColor.StartPosition = FormStartPosition.Manual;
				// This gives a screen position five pixels right of the button's left edge and
				// nine pixels below its bottom.
				formColor.Location = PointToScreen(new Point(5, Height + 9));
				formColor.Visible = true;
				formColor.Capture = true;
				formColor.BringToFront();
			}
			catch (Exception Exc)
			{
				Messages.ShowErrorForm(Exc);
			}
		}

		private void formColor_ColorChanged(Color color, bool bDragging)
		{
			try
			{
				SetButtonImage();
				if (ColorChanged != null)
				{
					ColorChanged(color, bDragging);
				}
			}
			catch (Exception Exc)
			{
				Messages.ShowErrorForm(Exc);
			}
		}

		public Color color
		{
			get
			{
				return formColor.color;
			}
			set
			{
				try
				{
					// The swatch is also repainted when none exists yet, so setting the same color
					// before the first paint still draws it.
					if (formColor.color != value || bitmap == null)
					{
						formColor.color = value;
						SetButtonImage();
					}
				}
				catch (Exception Exc)
				{
					Messages.ShowErrorForm(Exc);
				}
			}
		}

		private void SetButtonImage()
		{
			try
			{
				// Until then bitmap stays null, so a later color set retries the paint.
				if (this.DropDownButtonElement.ActionButton.Size.Width == 0)
				{//button is not yet initialized
					return;
				}
				Rectangle rect;
				// The bitmap is sized once from the action button and reused afterwards.
				if (bitmap == null)
				{
					rect = new Rectangle(0, 0, this.DropDownButtonElement.ActionButton.Size.Width, this.DropDownButtonElement.ActionButton.Size.Height);
					bitmap = BitmapSafe.New(rect.Width, rect.Height, PixelFormat.Format24bppRgb, true);
				}
				SolidBrush brush = new SolidBrush(formColor.color);
				Graphics g = Graphics.FromImage(bitmap);
				g.FillRectangle(brush, 0, 0, this.bitmap.Width, this.bitmap.Height);
				g.Dispose();
				brush.Dispose();
				this.Image = null;
				this.Image = bitmap;
				this.RepaintElements();
			}
			catch (Exception Exc)
			{
				Messages.ShowErrorForm(Exc);
			}
		}

		protected override void OnCreateControl()
		{
			try
			{
				base.OnCreateControl();
				// A top-level control that is not a Form raises an invalid cast, which the catch
				// reports.
				formColor.parentForm = (Form)this.TopLevelControl;
			}
			catch (Exception Exc)
			{
				Messages.ShowErrorForm(Exc);
			}
		}

		public delegate void ColorEventHandler(Color color, bool bDragging);
		public event ColorEventHandler ColorChanged;
	}
}
