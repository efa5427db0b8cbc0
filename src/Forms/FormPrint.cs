/*
 * Runs a modal print dialog for a ViewControl's page, where the user picks an installed printer
 * and a scale, sees a thumbnail preview, and prints. Changing the printer, the scale or the driver
 * properties leads to SetFormPrint, which runs SetScale, then SetPageBounds, then SetPreviewImage;
 * these share the scale and PageBounds fields. Paper sizes are kept in hundredths of an inch
 * multiplied by 100, and pd_PrintPage divides PageBounds back by 100 to draw. The print bitmap is
 * built on the first page of a job and disposed once printing ends.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;
using OBLARIA.App_Code;
using OBLARIA.Components;
using Telerik.WinControls;
using Telerik.WinControls.Elements;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;

namespace OBLARIA.Forms
{
	public class FormPrint : FormAero
	{
		#region Declarations

		private IContainer components;
		private AeroLabel aeroLabel1;
		private FlowLayoutPanel flowLayoutPanel1;
		private AeroTableLayoutPanel cTable;
		private AeroCheckBox aeroCheckBox1;
		private AeroPanel cPanel;
		private PictureBox cPicture;
		private PictureBox pictureBox1;
		private AeroLabel aeroLabel2;
		private AeroCombo cCboPrinter;
		private AeroButton cBtnPrint;
		private AeroButton cBtnCancel;
		private AeroButton cBtnProperties;
		private AeroLabel aeroLabel3;
		private AeroCombo cCboScale;
		private AeroLabel cLabelPercent;
		private AeroTextBox cTextScale;

		/// <summary>
		/// Where the scaled page sits on the paper, in the same ×100 units as PrintSize.
		/// SetPageBounds computes it, and the preview and pd_PrintPage read it.
		/// </summary>
		public Rectangle PageBounds;
		/// <summary>
		/// Page-to-paper ratio, where 1 means 100%. SetScale keeps it between 0.1 and 5 for custom
		/// input.
		/// </summary>
		public float scale;
		PrintDocument printDoc = new PrintDocument();
		/// <summary>
		/// Index of the "Custom" scale item, which is the last item FillScaleCombo adds (13).
		/// </summary>
		private int customIndex;
		private ViewControl cView;
		private bool bInitilized;
		/// <summary>
		/// Rendered page image for the current print job. It is built lazily in pd_PrintPage and
		/// disposed at EndPrint, so each job renders it afresh.
		/// </summary>
		private Bitmap bmPrint;

		#endregion

		#region Constructors

		/// <summary>
		/// The combo SelectedIndexChanged handlers are attached only after both combos are filled,
		/// so selecting the default printer while filling does not trigger a preview before the
		/// form is ready.
		/// </summary>
		public FormPrint(ViewControl _cView, RadElement _parentElement)
		{
			try
			{
				bModalForm = true;
				cView = _cView;
				parentElement = _parentElement;
				parentForm = (Form)_cView.TopLevelControl;

				InitializeComponent();

				cPanel.OnShowing += cPanel_OnShowing;
				
				cCboPrinter.Sorted = SortStyle.None;
				FillPrinterCombo();
				FillScaleCombo();
				cCboPrinter.SelectedIndexChanged += cCboPrinter_SelectedIndexChanged;
				cCboScale.SelectedIndexChanged += cCboScale_SelectedIndexChanged;

				cTextScale.Visible = false;
				cLabelPercent.Visible = false;

				printDoc.PrintPage += pd_PrintPage;
                printDoc.EndPrint += printDoc_EndPrint;
				cBtnProperties.Click += cBtnProperties_Click;
				cTextScale.KeyDown += cTextScale_KeyDown;
				cTextScale.LostFocus += cTextScale_LostFocus;
			}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
			}
		}

		#endregion

		#region Designer

		/// <summary>
		/// Releases the designer's component container before the base form disposes.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormPrint));
			aeroLabel1 = new AeroLabel();
			flowLayoutPanel1 = new FlowLayoutPanel();
			cBtnPrint = new AeroButton();
			cBtnCancel = new AeroButton();
			cCboPrinter = new AeroCombo();
			aeroLabel2 = new AeroLabel();
			pictureBox1 = new PictureBox();
			cPanel = new AeroPanel();
			cPicture = new PictureBox();
			aeroCheckBox1 = new AeroCheckBox();
			cTable = new AeroTableLayoutPanel();
			aeroLabel3 = new AeroLabel();
			cCboScale = new AeroCombo();
			cBtnProperties = new AeroButton();
			cLabelPercent = new AeroLabel();
			cTextScale = new AeroTextBox();
			((ISupportInitialize)aeroLabel1).BeginInit();
			flowLayoutPanel1.SuspendLayout();
			((ISupportInitialize)cBtnPrint).BeginInit();
			((ISupportInitialize)cBtnCancel).BeginInit();
			((ISupportInitialize)cCboPrinter).BeginInit();
			((ISupportInitialize)aeroLabel2).BeginInit();
			((ISupportInitialize)pictureBox1).BeginInit();
			((ISupportInitialize)cPanel).BeginInit();
			cPanel.SuspendLayout();
			((ISupportInitialize)cPicture).BeginInit();
			((ISupportInitialize)aeroCheckBox1).BeginInit();
			cTable.SuspendLayout();
			((ISupportInitialize)aeroLabel3).BeginInit();
			((ISupportInitialize)cCboScale).BeginInit();
			((ISupportInitialize)cBtnProperties).BeginInit();
			((ISupportInitialize)cLabelPercent).BeginInit();
			((ISupportInitialize)cTextScale).BeginInit();
			SuspendLayout();
			// 
			// aeroLabel1
			// 
			aeroLabel1.bAero = false;
			resources.ApplyResources(aeroLabel1, "aeroLabel1");
			aeroLabel1.Name = "aeroLabel1";
			aeroLabel1.RootElement.Padding = (Padding)resources.GetObject("aeroLabel1.RootElement.Padding");
			aeroLabel1.ThemeName = "ThemeMain";
			// 
			// flowLayoutPanel1
			// 
			resources.ApplyResources(flowLayoutPanel1, "flowLayoutPanel1");
			cTable.SetColumnSpan(flowLayoutPanel1, 4);
			flowLayoutPanel1.Controls.Add(cBtnPrint);
			flowLayoutPanel1.Controls.Add(cBtnCancel);
			flowLayoutPanel1.Name = "flowLayoutPanel1";
			// 
			// cBtnPrint
			// 
			resources.ApplyResources(cBtnPrint, "cBtnPrint");
			cBtnPrint.bAero = false;
			cBtnPrint.bFixedWidth = false;
			cBtnPrint.DesignSize = new Size(75, 24);
			cBtnPrint.MinimumSize = new Size(75, 24);
			cBtnPrint.Name = "cBtnPrint";
			cBtnPrint.RootElement.MaxSize = new Size(0, 0);
			cBtnPrint.RootElement.MinSize = new Size(75, 24);
			cBtnPrint.RootElement.Padding = (Padding)resources.GetObject("cBtnPrint.RootElement.Padding");
			cBtnPrint.ThemeName = "ThemeMain";
			cBtnPrint.Click += cBtnPrint_Click;
			// 
			// cBtnCancel
			// 
			resources.ApplyResources(cBtnCancel, "cBtnCancel");
			cBtnCancel.bAero = false;
			cBtnCancel.bFixedWidth = false;
			cBtnCancel.DesignSize = new Size(75, 24);
			cBtnCancel.MinimumSize = new Size(75, 24);
			cBtnCancel.Name = "cBtnCancel";
			cBtnCancel.RootElement.MaxSize = new Size(0, 0);
			cBtnCancel.RootElement.MinSize = new Size(75, 24);
			cBtnCancel.RootElement.Padding = (Padding)resources.GetObject("cBtnCancel.RootElement.Padding");
			cBtnCancel.ThemeName = "ThemeMain";
			cBtnCancel.Click += cBtnCancel_Click;
			// 
			// cCboPrinter
			// 
			resources.ApplyResources(cCboPrinter, "cCboPrinter");
			cCboPrinter.bFixedWidth = false;
			cTable.SetColumnSpan(cCboPrinter, 3);
			cCboPrinter.DesignSize = new Size(300, 20);
			cCboPrinter.DropDownSizingMode = SizingMode.UpDownAndRightBottom;
			cCboPrinter.DropDownStyle = RadDropDownStyle.DropDownList;
			cCboPrinter.MinimumSize = new Size(300, 20);
			cCboPrinter.Name = "cCboPrinter";
			cCboPrinter.RootElement.AutoSizeMode = RadAutoSizeMode.FitToAvailableSize;
			cCboPrinter.RootElement.MinSize = new Size(300, 20);
			cCboPrinter.RootElement.StretchVertically = true;
			cCboPrinter.Sorted = SortStyle.None;
			cCboPrinter.TabStop = false;
			cCboPrinter.ThemeName = "ThemeMain";
			// 
			// aeroLabel2
			// 
			resources.ApplyResources(aeroLabel2, "aeroLabel2");
			aeroLabel2.bAero = false;
			aeroLabel2.Name = "aeroLabel2";
			aeroLabel2.RootElement.Padding = (Padding)resources.GetObject("aeroLabel2.RootElement.Padding");
			aeroLabel2.ThemeName = "ThemeMain";
			// 
			// pictureBox1
			// 
			pictureBox1.Image = OBLARIA.Properties.Resources.iconPrint;
			resources.ApplyResources(pictureBox1, "pictureBox1");
			pictureBox1.Name = "pictureBox1";
			cTable.SetRowSpan(pictureBox1, 3);
			pictureBox1.TabStop = false;
			// 
			// cPanel
			// 
			cPanel.bAero = false;
			cPanel.bAutoSize = false;
			cTable.SetColumnSpan(cPanel, 4);
			cPanel.Controls.Add(cPicture);
			resources.ApplyResources(cPanel, "cPanel");
			cPanel.MinimumSize = new Size(310, 310);
			cPanel.Name = "cPanel";
			cPanel.RootElement.MaxSize = new Size(0, 0);
			cPanel.RootElement.MinSize = new Size(310, 310);
			cPanel.ThemeName = "ThemeMain";
			// 
			// cPicture
			// 
			resources.ApplyResources(cPicture, "cPicture");
			cPicture.MinimumSize = new Size(300, 300);
			cPicture.Name = "cPicture";
			cPicture.TabStop = false;
			// 
			// aeroCheckBox1
			// 
			resources.ApplyResources(aeroCheckBox1, "aeroCheckBox1");
			aeroCheckBox1.bHideCheckBox = true;
			aeroCheckBox1.bHideDivider = false;
			cTable.SetColumnSpan(aeroCheckBox1, 6);
			aeroCheckBox1.DesignSize = new Size(20, 20);
			aeroCheckBox1.MinimumSize = new Size(20, 20);
			aeroCheckBox1.Name = "aeroCheckBox1";
			aeroCheckBox1.RootElement.MinSize = new Size(20, 20);
			aeroCheckBox1.RootElement.Padding = (Padding)resources.GetObject("aeroCheckBox1.RootElement.Padding");
			aeroCheckBox1.ThemeName = "ThemeMain";
			// 
			// cTable
			// 
			resources.ApplyResources(cTable, "cTable");
			cTable.BackColor = Color.Transparent;
			cTable.bDoubleBuffered = true;
			cTable.Controls.Add(aeroCheckBox1, 0, 0);
			cTable.Controls.Add(flowLayoutPanel1, 2, 5);
			cTable.Controls.Add(pictureBox1, 0, 1);
			cTable.Controls.Add(aeroLabel2, 1, 1);
			cTable.Controls.Add(aeroLabel1, 1, 3);
			cTable.Controls.Add(cCboPrinter, 2, 1);
			cTable.Controls.Add(cPanel, 2, 3);
			cTable.Controls.Add(aeroLabel3, 1, 2);
			cTable.Controls.Add(cCboScale, 2, 2);
			cTable.Controls.Add(cBtnProperties, 5, 1);
			cTable.Controls.Add(cLabelPercent, 4, 2);
			cTable.Controls.Add(cTextScale, 3, 2);
			cTable.Name = "cTable";
			// 
			// aeroLabel3
			// 
			resources.ApplyResources(aeroLabel3, "aeroLabel3");
			aeroLabel3.bAero = false;
			aeroLabel3.Name = "aeroLabel3";
			aeroLabel3.RootElement.Padding = (Padding)resources.GetObject("aeroLabel3.RootElement.Padding");
			aeroLabel3.ThemeName = "ThemeMain";
			// 
			// cCboScale
			// 
			resources.ApplyResources(cCboScale, "cCboScale");
			cCboScale.bFixedWidth = false;
			cCboScale.DesignSize = new Size(130, 20);
			cCboScale.DropDownHeight = 150;
			cCboScale.DropDownSizingMode = SizingMode.UpDownAndRightBottom;
			cCboScale.DropDownStyle = RadDropDownStyle.DropDownList;
			cCboScale.MinimumSize = new Size(130, 20);
			cCboScale.Name = "cCboScale";
			cCboScale.RootElement.AutoSizeMode = RadAutoSizeMode.FitToAvailableSize;
			cCboScale.RootElement.MinSize = new Size(130, 20);
			cCboScale.RootElement.StretchVertically = true;
			cCboScale.TabStop = false;
			cCboScale.ThemeName = "ThemeMain";
			// 
			// cBtnProperties
			// 
			resources.ApplyResources(cBtnProperties, "cBtnProperties");
			cBtnProperties.bAero = false;
			cBtnProperties.bFixedWidth = false;
			cBtnProperties.DesignSize = new Size(75, 24);
			cBtnProperties.MinimumSize = new Size(75, 24);
			cBtnProperties.Name = "cBtnProperties";
			cBtnProperties.RootElement.MaxSize = new Size(0, 0);
			cBtnProperties.RootElement.MinSize = new Size(75, 24);
			cBtnProperties.RootElement.Padding = (Padding)resources.GetObject("cBtnProperties.RootElement.Padding");
			cBtnProperties.ThemeName = "ThemeMain";
			// 
			// cLabelPercent
			// 
			resources.ApplyResources(cLabelPercent, "cLabelPercent");
			cLabelPercent.bAero = false;
			cLabelPercent.Name = "cLabelPercent";
			cLabelPercent.RootElement.Padding = (Padding)resources.GetObject("cLabelPercent.RootElement.Padding");
			cLabelPercent.ThemeName = "ThemeMain";
			// 
			// cTextScale
			// 
			cTextScale.bFixedWidth = false;
			cTextScale.DesignRows = 0;
			cTextScale.DesignSize = new Size(50, 20);
			resources.ApplyResources(cTextScale, "cTextScale");
			cTextScale.MaxLength = 6;
			cTextScale.MinimumSize = new Size(50, 20);
			cTextScale.Multiline = true;
			cTextScale.Name = "cTextScale";
			cTextScale.RootElement.MinSize = new Size(50, 20);
			cTextScale.RootElement.StretchVertically = true;
			cTextScale.TabStop = false;
			cTextScale.TextAlign = HorizontalAlignment.Center;
			cTextScale.ThemeName = "ThemeMain";
			// 
			// FormPrint
			// 
			AutoScaleMode = AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			Controls.Add(cTable);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormPrint";
			ShowIcon = false;
			ShowInTaskbar = false;
			ThemeName = "ThemeForm";
			((ISupportInitialize)aeroLabel1).EndInit();
			flowLayoutPanel1.ResumeLayout(false);
			flowLayoutPanel1.PerformLayout();
			((ISupportInitialize)cBtnPrint).EndInit();
			((ISupportInitialize)cBtnCancel).EndInit();
			((ISupportInitialize)cCboPrinter).EndInit();
			((ISupportInitialize)aeroLabel2).EndInit();
			((ISupportInitialize)pictureBox1).EndInit();
			((ISupportInitialize)cPanel).EndInit();
			cPanel.ResumeLayout(false);
			cPanel.PerformLayout();
			((ISupportInitialize)cPicture).EndInit();
			((ISupportInitialize)aeroCheckBox1).EndInit();
			cTable.ResumeLayout(false);
			cTable.PerformLayout();
			((ISupportInitialize)aeroLabel3).EndInit();
			((ISupportInitialize)cCboScale).EndInit();
			((ISupportInitialize)cBtnProperties).EndInit();
			((ISupportInitialize)cLabelPercent).EndInit();
			((ISupportInitialize)cTextScale).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion

		#region Properties

		public Size PrintSize
		{
			get
			{
				try
				{
					// The whole paper, turned as the page is, in hundredths of an inch (Mono's
					// PageSettings.Bounds leaves out the margins). Scaling by 100 gives it the
					// units of PrintableBounds, e.g. 850 x 1100 becomes 85000 x 110000.
					PageSettings page = printDoc.PrinterSettings.DefaultPageSettings;
					Size mm100 = page.Landscape ? new Size(page.PaperSize.Height, page.PaperSize.Width) : new Size(page.PaperSize.Width, page.PaperSize.Height);

					mm100.Width *= 100;
					mm100.Height *= 100;

					return mm100;
				}
				catch (Exception ex)
				{
					Messages.ShowErrorForm(ex);
					return Size.Empty;
				}

			}
		}

		/// <summary>
		/// Printable area of the default page, turned to the page orientation and scaled by 100
		/// like PrintSize. X and Y are rounded up and width and height are truncated, so an edge of
		/// 24.505 becomes 2451 and a width of 801.237 becomes 80123.
		/// </summary>
		public Rectangle PrintableBounds
		{
			get
			{
				try
				{
					RectangleF area = printDoc.PrinterSettings.DefaultPageSettings.PrintableArea;
					// When the driver reports no printable area, the whole paper from the origin
					// is used instead.
					if (area.IsEmpty) { PaperSize paper = printDoc.PrinterSettings.DefaultPageSettings.PaperSize; area = new RectangleF(0, 0, paper.Width, paper.Height); }
					if (printDoc.PrinterSettings.DefaultPageSettings.Landscape)
					{
						float temp = area.X;
						area.X = area.Y;
						area.Y = temp;
						temp = area.Width;
						area.Width = area.Height;
						area.Height = temp;
					}
					area.X = (int)Math.Ceiling(area.X * 100d);
					area.Y = (int)Math.Ceiling(area.Y * 100d);
					area.Width = (int)(area.Width * 100);
					area.Height = (int)(area.Height * 100);
					return Rectangle.Round(area);
				}
				catch (Exception ex)
				{
					Messages.ShowErrorForm(ex);
					return Rectangle.Empty;
				}
			}
		}

		#endregion

		#region Overrides

		protected override void OnLoad(EventArgs e)
		{
			try
			{
				base.OnLoad(e);

				// On the first load, selecting item 0 fires cCboScale_SelectedIndexChanged, which
				// fits the page and draws the preview. On later loads the current choice is
				// reapplied: item 0 is refitted through the handler, and any other choice is
				// simply redrawn.
				if (!bInitilized)
				{
					bInitilized = true;
					cCboScale.SelectedIndex = 0;
				}
				else if (cCboScale.SelectedIndex == 0)
					cCboScale_SelectedIndexChanged(null, null);
				else
					SetFormPrint(true);

				printDoc.DocumentName = cView.currentTitle;
			}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
			}
		}

		protected override void OnShown(EventArgs e)
		{
			try
			{
				base.OnShown(e);

				if (Program.bExpired)
					cView.ShowFormRegister(this, 2);
			}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
			}
		}

		#endregion

		#region Attribute Functions

		/// <summary>
		/// Opens the printer driver's properties on the current DEVMODE. The same locked buffer is
		/// passed as both input and output, so the driver's edits land in that memory, which is
		/// then written back to both the printer and default page settings. Paper size and
		/// printable area are captured first so that the preview is redrawn only if either one
		/// changed.
		/// </summary>
		private void cBtnProperties_Click(object sender, EventArgs e)
		{
			try
			{
				Size size = this.PrintSize;
				Rectangle bounds = this.PrintableBounds;
				PrinterSettings printerSettings = printDoc.PrinterSettings;
				IntPtr hDevMode = printerSettings.GetHdevmode();
				IntPtr pDevMode = DllSupport.GlobalLock(hDevMode);

				DllSupport.DocumentProperties(this.Handle, IntPtr.Zero, printerSettings.PrinterName, pDevMode, pDevMode, 14);
				DllSupport.GlobalUnlock(hDevMode);

				printerSettings.SetHdevmode(hDevMode);
				printerSettings.DefaultPageSettings.SetHdevmode(hDevMode);

				if (size != PrintSize || bounds != PrintableBounds)
					SetFormPrint(true);
			}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
			}
		}

		private void cBtnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void cTextScale_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				// Return applies the custom scale at once. Return is not in the allowed list
				// below, so its key press is then suppressed.
				if (e.KeyCode == Keys.Return)
					this.cTextScale_Enter(sender, e);

				if (e.Shift || e.Alt || e.Control)
				{
					e.SuppressKeyPress = true;
					return;
				}

				Keys[] numberKeys = new Keys[] {
					Keys.Back, Keys.Delete,
					Keys.D0, Keys.D1, Keys.D2, Keys.D3, Keys.D4, Keys.D5, Keys.D6, Keys.D7, Keys.D8, Keys.D9, 
					Keys.OemPeriod, Keys.Decimal,
					Keys.Left, Keys.Right, Keys.Home, Keys.End,
					Keys.NumPad0, Keys.NumPad1, Keys.NumPad2, Keys.NumPad3, Keys.NumPad4, Keys.NumPad5, Keys.NumPad6, Keys.NumPad7, Keys.NumPad8, Keys.NumPad9 };

				foreach (Keys key in numberKeys)
				{
					if (key == e.KeyCode)
					{
						// Storing -1 in Tag makes the next SetScale call see a change, because no
						// clamped scale equals -1. SetScale then reparses the text when Enter is
						// pressed or focus is lost.
						cTextScale.Tag = (float)-1; // Force redraw
						return;
					}
				}

				e.SuppressKeyPress = true;
			}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
			}
		}

		/// <summary>
		/// Leaving the box applies the typed scale. No redraw is forced, so SetScale skips the work
		/// if the text was not edited.
		/// </summary>
		private void cTextScale_LostFocus(object sender, EventArgs e)
		{
			try
			{
				this.SetFormPrint(false);
			}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
			}
		}

		private void cTextScale_Enter(object sender, EventArgs e)
		{
			try
			{
				this.SetFormPrint(false);
			}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
			}
		}

		private void cCboPrinter_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// While the list is being cleared or nothing is selected there is no printer name
				// to apply.
				if (cCboPrinter.SelectedIndex == -1)
					return;

				printDoc.PrinterSettings.PrinterName = cCboPrinter.Text;
				// Forced redraw, because a new printer can report a different paper size and
				// printable area even when the scale has not changed.
				SetFormPrint(true);
			}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
			}
		}

		private void cCboScale_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Choosing Custom only reveals the percent box and puts the caret at its end. The
				// preview changes once the typed value is applied by Return or by leaving the box.
				if (cCboScale.SelectedIndex == this.customIndex)
				{
					cTable.SuspendLayout();
					cTextScale.Visible = true;
					cLabelPercent.Visible = true;
					cTable.ResumeLayout(true);
					cTextScale.SelectionStart = cTextScale.Text.Length;
					cTextScale.Focus();
				}
				else
				{
					if (this.TopLevelControl != null)
						this.TopLevelControl.Cursor = Cursors.WaitCursor;
					
					cTable.SuspendLayout();
					cTextScale.Visible = false;
					cLabelPercent.Visible = false;

					cTable.ResumeLayout(false);
					// The table is repainted at once so the hidden box disappears before the
					// slower preview rebuild runs under the wait cursor.
					cTable.Refresh();


					if (cCboScale.SelectedIndex == 0)
					{
						// Fit turns the paper to the page's orientation.
						if (cView.ePage.Size.Width > cView.ePage.Size.Height)
						{
							printDoc.PrinterSettings.DefaultPageSettings.Landscape = true;
						}
						else
						{
							printDoc.PrinterSettings.DefaultPageSettings.Landscape = false;
						}
					}

					// For every choice other than Custom, SetScale always reports a change, so
					// this call always rebuilds the bounds and the preview.
					SetFormPrint(false);

					if (this.TopLevelControl != null)
						this.TopLevelControl.Cursor = Cursors.Default;
				}
			}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
			}
		}

		private void cPanel_OnShowing(object sender, EventArgs e)
		{
			try
			{
				// Relies on the panel element's children being the fill at index 0 and the border
				// at index 1. If they differ, the casts throw and the error form is shown.
				BorderPrimitive border = (BorderPrimitive)cPanel.PanelElement.Children[1];
				FillPrimitive fill = (FillPrimitive)cPanel.PanelElement.Children[0];

				fill.Visibility = ElementVisibility.Hidden;
				fill.ShouldPaint = false;

				border.ForeColor = border.LeftColor;
				border.Shape = new RoundRectShape(1);
			}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
			}
		}

		private void cBtnPrint_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.TopLevelControl == null)
					return;

				this.TopLevelControl.Cursor = Cursors.WaitCursor;

                // Print runs the PrintPage and EndPrint handlers. The bitmap is cleared here as
                // well so that no image outlives the job.
                printDoc.Print();

                if (bmPrint != null)
                {
                    bmPrint.Dispose();
                    bmPrint = null;
                }
                
                this.TopLevelControl.Cursor = Cursors.Default;
				// Setting DialogResult closes the modal dialog.
				DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
			}
		}

		private void pd_PrintPage(object sender, PrintPageEventArgs e)
		{
            try
            {
                if (bmPrint == null)
                {
                    // The page is rendered once per job and reused if PrintPage is raised again
                    // within the same job.
                    bmPrint = ViewControl.GetImage(cView, new Size(300, 300), ImageType.Print);
                }

                if (bmPrint == null)
                {
                    e.Cancel = true;
                    MessageBox.Show("There was a problem printing due to low memory.\r\nPlease close all other programs and try again.", "Low Memory", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // PageBounds is in ×100 units. Dividing by 100 brings it to hundredths of an inch,
                // e.g. (2500, 5000, 80000, 100000) becomes (25, 50, 800, 1000).
                Rectangle rect = PageBounds;
                rect.X /= 100;
                rect.Y /= 100;
                rect.Width /= 100;
                rect.Height /= 100;

                // The printable area origin is swapped in landscape to match the turned paper.
                // Subtracting it moves the rectangle from paper coordinates to coordinates
                // measured from the printable area's corner.
                Point paper = Point.Truncate(e.PageSettings.PrintableArea.Location);

                int z;
                if (e.PageSettings.Landscape)
                {
                    z = paper.X;
                    paper.X = paper.Y;
                    paper.Y = z;
                }

                rect.Offset(-paper.X, -paper.Y);
                e.Graphics.DrawImage(bmPrint, rect);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
		}

        private void printDoc_EndPrint(object sender, PrintEventArgs e)
        {
            try
            {
                if (bmPrint != null)
                {
                    bmPrint.Dispose();
                    bmPrint = null;
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

		private void FillPrinterCombo()
		{
			try
			{
				// Printers are added in the order they are installed, since the combo is left
				// unsorted.
				for (int i = 0; i < PrinterSettings.InstalledPrinters.Count; i++)
					cCboPrinter.Items.Add(new RadComboBoxItem(PrinterSettings.InstalledPrinters[i]));

				// Setting Text selects the matching item. This runs before the selection handler
				// is attached, so it only changes the printer name once the user picks again.
				if (printDoc.PrinterSettings.IsDefaultPrinter)
					cCboPrinter.Text = printDoc.PrinterSettings.PrinterName;
			}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
			}
		}

		private void FillScaleCombo()
		{
			try
			{
				// The fit item carries no value. SetScale handles it by index rather than through
				// SelectedValue.
				cCboScale.Items.Add(new RadComboBoxItem("Fit to Printer Margins"));
				cCboScale.Items.Add(new RadComboBoxItem("30%", 0.30f));
				cCboScale.Items.Add(new RadComboBoxItem("50%", 0.50f));
				cCboScale.Items.Add(new RadComboBoxItem("60%", 0.60f));
				cCboScale.Items.Add(new RadComboBoxItem("70%", 0.70f));
				cCboScale.Items.Add(new RadComboBoxItem("80%", 0.80f));
				cCboScale.Items.Add(new RadComboBoxItem("85%", 0.85f));
				cCboScale.Items.Add(new RadComboBoxItem("90%", 0.90f));
				cCboScale.Items.Add(new RadComboBoxItem("95%", 0.95f));
				cCboScale.Items.Add(new RadComboBoxItem("100%", 1f));
				cCboScale.Items.Add(new RadComboBoxItem("125%", 1.25f));
				cCboScale.Items.Add(new RadComboBoxItem("150%", 1.50f));
				cCboScale.Items.Add(new RadComboBoxItem("200%", 2f));
				cCboScale.Items.Add(new RadComboBoxItem("Custom"));
				customIndex = cCboScale.Items.Count - 1;
			}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
			}
		}

		private void SetFormPrint(bool bRedraw)
		{
			try
			{
				// SetScale runs first, always, so scale and Tag stay current. Without bRedraw,
				// nothing is rebuilt unless the scale changed.
				if (!this.SetScale() && !bRedraw)
					return;

				if (this.TopLevelControl == null)
					return;

				// The caller's cursor is saved and restored, rather than reset to Default, so a
				// handler that already set the wait cursor keeps it.
				Cursor cursor = this.TopLevelControl.Cursor;
				this.TopLevelControl.Cursor = Cursors.WaitCursor;

				SuspendLayout();
				// Page bounds must be computed before the preview, because the thumbnail is cut
				// from PageBounds.
				SetPageBounds();
				SetPreviewImage();
				ResumeLayout(true);
				this.TopLevelControl.Cursor = cursor;

			}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
			}

		}

		private bool SetScale()
		{
			try
			{
				if (cCboScale.SelectedIndex == 0)
				{
					// Fit scales the page to the printable area while keeping its aspect ratio.
					// The percent shown has two decimals, e.g. a ratio of 0.8523 shows as 85.23.
					Size size = Size.Round(ViewSupport.AdjustAspectRatio(cView.ePage.Size, PrintableBounds.Size));
					scale = (float)size.Width / cView.ePage.Size.Width;
					cTextScale.Text = string.Format("{0:0.00}", scale * 100);
				}
				else if (cCboScale.SelectedIndex == customIndex)
				{
					// Tag holds the last scale applied as a boxed float, and the fit pass at load
					// sets it before this branch can run. Seeing the same value means nothing was
					// typed since then.
					if (scale == (float)cTextScale.Tag)
						return false;

					float newScale;
					// Text that does not parse falls back to 100%. A value like "250" becomes 2.5,
					// while "3" becomes 0.03, which is raised to 0.1 and rewritten as "10".
					if (!float.TryParse(cTextScale.Text, NumberStyles.Float | NumberStyles.AllowThousands, Program.cultureUS, out newScale))
						scale = 1;
					else
						scale = newScale / 100;

					if (scale < 0.1f)
					{
						scale = 0.1f;
						cTextScale.Text = string.Format("{0:0}", scale * 100);
					}
					if (scale > 5)
					{
						scale = 5;
						cTextScale.Text = string.Format("{0:0}", scale * 100);
					}
				}
				else
				{
					// The preset items store their ratio as the item value, e.g. "125%" gives
					// 1.25.
					scale = (float)cCboScale.SelectedValue;
					cTextScale.Text = string.Format("{0:0}", this.scale * 100);
				}
				cTextScale.Tag = (float)scale;
				return true;
			}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
				return false;
			}
		}

		private void SetPageBounds()
		{
			try
			{
				Size size = this.PrintSize;
				PageBounds = new Rectangle(Point.Empty, cView.ePage.Size);
				PageBounds.Width = (int)(PageBounds.Width * scale);
				PageBounds.Height = (int)(PageBounds.Height * scale);
				// The scaled page is centred on the whole paper, e.g. an 80000 × 100000 page on
				// 85000 × 110000 paper starts at (2500, 5000). A page wider than the paper gets a
				// negative offset.
				PageBounds.X = (size.Width - PageBounds.Width) / 2;
				PageBounds.Y = (size.Height - PageBounds.Height) / 2;
				// Only in fit mode is the centred page pushed right or down so that it does not
				// start before the printable area.
				if (cCboScale.SelectedIndex == 0)
				{
					Rectangle rectTrim = this.PrintableBounds;
					if (PageBounds.X < rectTrim.X)
						PageBounds.X = rectTrim.X;
					if (PageBounds.Y < rectTrim.Y)
						PageBounds.Y = rectTrim.Y;
				}
			}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
			}
		}

		public void SetPreviewImage()
		{
			try
			{
				// If no thumbnail is returned, the previous preview stays in place.
				Bitmap bmp = cView.GetThumbnail(new Size(300, 300), PrintSize, PageBounds);

				if (bmp != null)
				{
					if (cPicture.Image != null)
						cPicture.Image.Dispose();

					cPicture.Image = bmp;
					// The panel is sized to the image plus 10 pixels each way, and the picture is
					// centred in it, so a 232 × 300 image gives a 242 × 310 panel with the picture
					// at (5, 5).
					cPanel.Size = cPanel.MinimumSize =  new Size(bmp.Width + 10, bmp.Height + 10);
					cPicture.Location = new Point((cPanel.Width - bmp.Size.Width) / 2, (cPanel.Height - bmp.Size.Height) / 2);
				}
			}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
			}
		}
		#endregion
	}
}
