/*
 * Implements a dialog that edits a view's background: whether the image is shown, one of four
 * placements, a tile slider, and a solid or linear colour fill with an angle and two colours. When
 * the user changes a control, its handler raises one of seven events carrying plain values. The
 * host pushes the current settings in through SetImage and SetColor. Both setters raise the shared
 * bSuspend flag while they change controls, so those changes are not reported back as user edits.
 * Showing the dialog adds the background and page to the view's undo object, and hiding it
 * completes that undo step. Apart from Dispose and InitializeComponent, every method passes any
 * exception to Messages.ShowErrorForm.
 */
using Telerik.WinControls.Layouts;
using System;
using OBLARIA.App_Code;
using OBLARIA.Components;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Primitives;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Drawing;

namespace OBLARIA.Forms
{
	public class FormBackground : FormAero
	{
		// Events
		public event FormBackground.VisibleEventHandler BackgroundVisibilityChanged
		{
			// Synchronized makes add and remove lock on the form instance, so subscribers added
			// from different threads do not overwrite each other in the backing delegate.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _BackgroundVisibilityChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _BackgroundVisibilityChanged -= value; }
		}

		/// <summary>
		/// Raised with the colour checkbox state after the user toggles it.
		/// </summary>
		public event FormBackground.VisibleEventHandler ColorVisibilityChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _ColorVisibilityChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _ColorVisibilityChanged -= value; }
		}

		/// <summary>
		/// Carries the placement as a display string ("Center", "Center &amp; Crop", "Stretch" or
		/// "Tile"), not the ViewPageBackground.Layout value that SetImage accepts.
		/// </summary>
		public event FormBackground.PositionEventHandler BackgroundPositionChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _BackgroundPositionChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _BackgroundPositionChanged -= value; }
		}

		/// <summary>
		/// Carries the raw tile slider value.
		/// </summary>
		public event FormBackground.TileEventHandler TileIndexChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _TileIndexChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _TileIndexChanged -= value; }
		}

		public event FormBackground.StyleEventHandler GradientStyleChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _GradientStyleChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _GradientStyleChanged -= value; }
		}

		/// <summary>
		/// Carries the slider value converted to a gradient angle; see GradientSliderChanged.
		/// </summary>
		public event FormBackground.AngleEventHandler GradientAngleChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _GradientAngleChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _GradientAngleChanged -= value; }
		}

		/// <summary>
		/// Always carries both button colours, whichever button changed.
		/// </summary>
		public event FormBackground.ColorEventHandler ColorChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _ColorChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _ColorChanged -= value; }
		}

		// Methods
		public FormBackground(RadElement _parentElement, ViewControl _cView)
		   : base()
		{
			try
			{
				// cView must be non-null. Otherwise the next line throws, the catch below reports
				// it, and the form is left without its controls.
				cView = _cView;
				parentElement = _parentElement;
				parentForm = (Form)cView.TopLevelControl;
				// The handlers are attached after InitializeComponent because the control fields
				// are null until it has created them.
				this.InitializeComponent();

				this.cRadioCenter.ToggleStateChanged += PositionToggleChanged;
				this.cRadioCenterCrop.ToggleStateChanged += PositionToggleChanged;
				this.cRadioStretch.ToggleStateChanged += PositionToggleChanged;
				this.cRadioTile.ToggleStateChanged += PositionToggleChanged;
				this.cTrackTile.Scroll += TileSliderChanged;

				this.cTrackGradient.Scroll += GradientSliderChanged;
				this.cRadioSolid.ToggleStateChanged += GradientToggleChanged;
				this.cRadioGradient.ToggleStateChanged += GradientToggleChanged;

				// checkboxes enable background controls
				this.cCheckBackground.ToggleStateChanged += BackgroundToggleChanged;
				this.cCheckColor.ToggleStateChanged += ColorToggleChanged;

				cBtnColor1.ColorChanged += cBtnColor_ColorChanged;
				cBtnColor2.ColorChanged += cBtnColor_ColorChanged;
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
				//fix the control not showing the text on the first display
				if (this.cTrackGradient.Value < this.cTrackGradient.Maximum)
				{ this.cTrackGradient.Value++; this.cTrackGradient.Value--; }
				else
				{ this.cTrackGradient.Value--; this.cTrackGradient.Value++; }
				// This picks the direction of the nudge so Value never passes Maximum. For
				// example, a tile slider at 60 goes to 59 and back to 60.
				if (this.cTrackTile.Value < this.cTrackTile.Maximum)
				{ this.cTrackTile.Value++; this.cTrackTile.Value--; }
				else
				{ this.cTrackTile.Value--; this.cTrackTile.Value++; }
			}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
			}
		}

		private void cBtnColor_ColorChanged(System.Drawing.Color color, bool bDragging)
		{
			try
			{
				if (this.bSuspend == true)
					return;

				// The color and bDragging arguments are ignored. Subscribers get the two buttons'
				// current colours as a pair.
				if (_ColorChanged != null)
					this._ColorChanged(cBtnColor1.color, cBtnColor2.color);
			}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
			}
		}

		private void BackgroundToggleChanged(object sender, StateChangedEventArgs args)
		{
			try
			{
				if (this.bSuspend == true)
					return;

				// The controls are updated before the event is raised, so subscribers see the
				// dialog already enabled or disabled to match the checkbox.
				this.EnableBackgroundControls(this.cCheckBackground.Checked);

				if (_BackgroundVisibilityChanged != null)
					this._BackgroundVisibilityChanged(this.cCheckBackground.Checked);
			}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
			}
		}

		private void ColorToggleChanged(object sender, StateChangedEventArgs args)
		{
			try
			{
				if (this.bSuspend == true)
					return;

				this.EnableColorControls(this.cCheckColor.Checked);

				if (_ColorVisibilityChanged != null)
					_ColorVisibilityChanged(this.cCheckColor.Checked);
			}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
			}
		}

		private void EnableBackgroundControls(bool bEnabled)
		{
			try
			{
				if (this.bSuspend == true)
					return;

				// cTable.Controls lists only direct children. That covers the four placement
				// radios. Solid and Gradient sit inside cFlow and are not touched here.
				foreach (Control c in this.cTable.Controls)
					if (c is AeroRadioButton)
						c.Enabled = bEnabled;

				// The tile slider is changed only when enabling, and only when Tile is selected.
				// On a false argument it keeps whatever Enabled state it had.
				if (bEnabled == true)
				{
					if (this.cRadioTile.ToggleState == ToggleState.On)
						this.cTrackTile.Enabled = true;
					else
						this.cTrackTile.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
			}
		}

		private void EnableColorControls(bool bEnabled)
		{
			try
			{
				if (this.bSuspend == true)
					return;

				// Colour 2 is hidden for a solid fill because only a gradient uses a second
				// colour.
				if (this.cRadioSolid.ToggleState == ToggleState.On)
					this.cBtnColor2.Visible = false;
				else
					this.cBtnColor2.Visible = true;

				// cFlow holds only the Solid and Gradient radio buttons, so those two are what
				// this loop enables or disables.
				foreach (Control c in this.cFlow.Controls)
					c.Enabled = bEnabled;

				if (bEnabled == true)
				{
					if (this.cRadioGradient.ToggleState == ToggleState.On)
						this.cTrackGradient.Enabled = true;
					else
						this.cTrackGradient.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
			}
		}

		private void PositionToggleChanged(object sender, StateChangedEventArgs args)
		{
			try
			{
				if (this.bSuspend == true)
					return;

				var rb = (RadRadioButton)sender;
				// Turning one radio on turns another off, so this handler runs for both. Only the
				// one that became On reports, which gives one event per change.
				if (rb.ToggleState == ToggleState.On)
				{
					//position was changed, so the image should be visible
					this.EnableBackgroundControls(true);

					if (_BackgroundPositionChanged != null)
					{
						string position = "";
						// The string is chosen by comparing the sender against the four radios
						// subscribed in the constructor.
						if (sender == this.cRadioCenter)
							position = "Center";
						else if (sender == this.cRadioCenterCrop)
							position = "Center & Crop";
						else if (sender == this.cRadioStretch)
							position = "Stretch";
						else if (sender == this.cRadioTile)
							position = "Tile";

						this._BackgroundPositionChanged(position);
					}
				}
			}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
			}
		}

		private void TileSliderChanged(object sender, EventArgs e)
		{
			try
			{
				if (this.bSuspend == true)
					return;

				if (_TileIndexChanged != null)
					this._TileIndexChanged(this.cTrackTile.Value);
			}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
			}
		}

		private void GradientToggleChanged(object sender, StateChangedEventArgs args)
		{
			try
			{
				if (this.bSuspend == true)
					return;

				var rb = (RadRadioButton)sender;
				if (rb.ToggleState == ToggleState.On)
				{
					//gradient type was changed, so the color should be visible
					this.EnableColorControls(true);

					GradientStyles style;
					// Solid maps to GradientStyles.Solid, and any other radio, meaning Gradient,
					// maps to GradientStyles.Linear.
					if (rb == this.cRadioSolid)
						style = GradientStyles.Solid;
					else
						style = GradientStyles.Linear;

					if (_GradientStyleChanged != null)
						_GradientStyleChanged(style);
				}
			}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
			}
		}

		private void GradientSliderChanged(object sender, EventArgs e)
		{
			try
			{
				if (this.bSuspend == true)
					return;

				// The slider is shifted 90 degrees from the angle that is reported. Slider 90
				// gives 0 and slider 180 gives 90. Slider 0 gives -90, which wraps to 270. Slider
				// 360 gives 270 too, so both ends report the same angle.
				int a = this.cTrackGradient.Value;
				a -= 90;
				if (a < 0)
					a += 360;
				// Only one wrap is applied, which is enough for the slider's range of 0 to 360.
				if (a > 360)
					a -= 360;

				if (_GradientAngleChanged != null)
					_GradientAngleChanged(a);
			}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
			}
		}

		public void SetImage(bool bVisible, ViewPageBackground.Layout position, int tileIndex)
		{
			try
			{
				//flag that calls to event handlers should be suspended
				this.bSuspend = true;

				// Each radio is set On or Off explicitly. It is assigned only when its state
				// differs, so unchanged radios raise no toggle events.
				if (position == ViewPageBackground.Layout.Center)
				{ if (this.cRadioCenter.ToggleState != ToggleState.On) this.cRadioCenter.ToggleState = ToggleState.On; }
				else
				{ if (this.cRadioCenter.ToggleState != ToggleState.Off) this.cRadioCenter.ToggleState = ToggleState.Off; }

				if (position == ViewPageBackground.Layout.CenterCrop)
				{ if (this.cRadioCenterCrop.ToggleState != ToggleState.On) this.cRadioCenterCrop.ToggleState = ToggleState.On; }
				else
				{ if (this.cRadioCenterCrop.ToggleState != ToggleState.Off) this.cRadioCenterCrop.ToggleState = ToggleState.Off; }

				if (position == ViewPageBackground.Layout.Stretch)
				{ if (this.cRadioStretch.ToggleState != ToggleState.On) this.cRadioStretch.ToggleState = ToggleState.On; }
				else
				{ if (this.cRadioStretch.ToggleState != ToggleState.Off) this.cRadioStretch.ToggleState = ToggleState.Off; }

				if (position == ViewPageBackground.Layout.Tile)
				{ if (this.cRadioTile.ToggleState != ToggleState.On) this.cRadioTile.ToggleState = ToggleState.On; }
				else
				{ if (this.cRadioTile.ToggleState != ToggleState.Off) this.cRadioTile.ToggleState = ToggleState.Off; }

				// -1 asks for the slider midpoint. The result is (Maximum - Minimum) / 2, so with
				// Maximum 60 and a Minimum of 0 it is 30.
				if (tileIndex == -1)	// middle of cTrackTile
					this.cTrackTile.Value = (this.cTrackTile.Maximum - this.cTrackTile.Minimum) / 2;
				else
					this.cTrackTile.Value = tileIndex;

				// This is set while suspended, so BackgroundToggleChanged returns early and raises
				// nothing.
				this.cCheckBackground.Checked = bVisible;

				//let calls to event handlers happen again
				this.bSuspend = false;

				// This call must come after bSuspend is cleared, because EnableBackgroundControls
				// returns at once while suspended.
				this.EnableBackgroundControls(bVisible);
			}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
			}
		}

		public void SetColor(bool bVisible, GradientStyles style, int gradientAngle, Color color1, Color color2)
		{
			try
			{
				//flag that calls to event handlers should be suspended
				this.bSuspend = true;

				this.cBtnColor1.color = color1;
				this.cBtnColor2.color = color2;

				// This is the inverse of GradientSliderChanged. Angle 0 sets the slider to 90,
				// angle -90 sets it to 0, and angle 270 sets it to 360. Only one wrap is applied,
				// so angles outside -450 to 630 stay out of the slider's range.
				int a = (gradientAngle + 90);
				if (a < 0)
					a += 360;
				if (a > 360)
					a -= 360;
				this.cTrackGradient.Value = a;

				// A style other than Solid or Linear leaves both radios off.
				if (style == GradientStyles.Solid)
				{ if (this.cRadioSolid.ToggleState != ToggleState.On) this.cRadioSolid.ToggleState = ToggleState.On; }
				else
					if (this.cRadioSolid.ToggleState != ToggleState.Off) this.cRadioSolid.ToggleState = ToggleState.Off;
				
				if (style == GradientStyles.Linear)
				{ if (this.cRadioGradient.ToggleState != ToggleState.On) this.cRadioGradient.ToggleState = ToggleState.On; }
				else
					if (this.cRadioGradient.ToggleState != ToggleState.Off) this.cRadioGradient.ToggleState = ToggleState.Off;

				this.cCheckColor.Checked = bVisible;

				//let calls to event handlers happen again
				this.bSuspend = false;
				
				// This runs after bSuspend is cleared for the same reason as in SetImage. It also
				// sets the visibility of colour 2 from the Solid radio just assigned.
				this.EnableColorControls(bVisible);
			}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
			}
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			try
			{
				base.OnVisibleChanged(e);

				// Adding the background and page objects when the dialog appears, and calling
				// Complete when it hides, groups the edits made while it is open into the undo
				// object.
				if (Visible == true)	// form displayed
				{
					cView.undo.AddObject(UndoType.BackgroundSettings, cView.eBackground, null);
					cView.undo.AddObject(UndoType.Page, cView.ePage, null);
				}
				else	// form closed
					cView.undo.Complete();
			}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.cRadioStretch = new OBLARIA.Components.AeroRadioButton();
			this.cTable = new OBLARIA.Components.AeroTableLayoutPanel();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.cRadioCenterCrop = new OBLARIA.Components.AeroRadioButton();
			this.cRadioCenter = new OBLARIA.Components.AeroRadioButton();
			this.cTrackTile = new OBLARIA.Components.AeroTrackBar();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.cTrackGradient = new OBLARIA.Components.AeroTrackBar();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.cBtnColor1 = new OBLARIA.Components.ButtonColor();
			this.cBtnColor2 = new OBLARIA.Components.ButtonColor();
			this.cCheckColor = new OBLARIA.Components.AeroCheckBox();
			this.cCheckBackground = new OBLARIA.Components.AeroCheckBox();
			this.cRadioTile = new OBLARIA.Components.AeroRadioButton();
			this.cFlow = new System.Windows.Forms.FlowLayoutPanel();
			this.cRadioSolid = new OBLARIA.Components.AeroRadioButton();
			this.cRadioGradient = new OBLARIA.Components.AeroRadioButton();
			((System.ComponentModel.ISupportInitialize)(this.cRadioStretch)).BeginInit();
			this.cTable.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cRadioCenterCrop)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cRadioCenter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cTrackTile)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cTrackGradient)).BeginInit();
			this.flowLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cBtnColor1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cBtnColor2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cCheckColor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cCheckBackground)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cRadioTile)).BeginInit();
			this.cFlow.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cRadioSolid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cRadioGradient)).BeginInit();
			this.SuspendLayout();
			// 
			// cRadioStretch
			// 
			this.cRadioStretch.AutoSize = true;
			this.cRadioStretch.bAero = false;
			this.cTable.SetColumnSpan(this.cRadioStretch, 2);
			this.cRadioStretch.Location = new System.Drawing.Point(62, 77);
			this.cRadioStretch.Margin = new System.Windows.Forms.Padding(1);
			this.cRadioStretch.Name = "cRadioStretch";
			this.cRadioStretch.Padding = new System.Windows.Forms.Padding(2);
			this.cRadioStretch.RootElement.Padding = new System.Windows.Forms.Padding(2);
			this.cRadioStretch.Size = new System.Drawing.Size(59, 22);
			this.cRadioStretch.TabIndex = 53;
			this.cRadioStretch.Text = "Stretch";
			this.cRadioStretch.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.cRadioStretch.ThemeName = "ThemeMain";
			// 
			// cTable
			// 
			this.cTable.AutoSize = true;
			this.cTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.cTable.BackColor = System.Drawing.Color.Transparent;
			this.cTable.bDoubleBuffered = false;
			this.cTable.ColumnCount = 3;
			this.cTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.cTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.cTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.cTable.Controls.Add(this.pictureBox3, 0, 1);
			this.cTable.Controls.Add(this.cRadioCenterCrop, 1, 2);
			this.cTable.Controls.Add(this.cRadioCenter, 1, 1);
			this.cTable.Controls.Add(this.cRadioStretch, 1, 3);
			this.cTable.Controls.Add(this.cTrackTile, 2, 4);
			this.cTable.Controls.Add(this.pictureBox4, 0, 6);
			this.cTable.Controls.Add(this.cTrackGradient, 2, 7);
			this.cTable.Controls.Add(this.flowLayoutPanel1, 1, 8);
			this.cTable.Controls.Add(this.cCheckColor, 0, 5);
			this.cTable.Controls.Add(this.cCheckBackground, 0, 0);
			this.cTable.Controls.Add(this.cRadioTile, 1, 4);
			this.cTable.Controls.Add(this.cFlow, 1, 6);
			this.cTable.Location = new System.Drawing.Point(0, 0);
			this.cTable.Margin = new System.Windows.Forms.Padding(0);
			this.cTable.Name = "cTable";
			this.cTable.Padding = new System.Windows.Forms.Padding(5, 5, 7, 7);
			this.cTable.RowCount = 9;
			this.cTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.cTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.cTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.cTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.cTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.cTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.cTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.cTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.cTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.cTable.Size = new System.Drawing.Size(364, 231);
			this.cTable.TabIndex = 48;
			// 
			// pictureBox3
			// 
			this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox3.Image = global::OBLARIA.Properties.Resources.iconBackgroundImage;
			this.pictureBox3.Location = new System.Drawing.Point(11, 31);
			this.pictureBox3.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
			this.pictureBox3.Name = "pictureBox3";
			this.cTable.SetRowSpan(this.pictureBox3, 4);
			this.pictureBox3.Size = new System.Drawing.Size(44, 44);
			this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox3.TabIndex = 50;
			this.pictureBox3.TabStop = false;
			// 
			// cRadioCenterCrop
			// 
			this.cRadioCenterCrop.AutoSize = true;
			this.cRadioCenterCrop.bAero = false;
			this.cTable.SetColumnSpan(this.cRadioCenterCrop, 2);
			this.cRadioCenterCrop.Location = new System.Drawing.Point(62, 53);
			this.cRadioCenterCrop.Margin = new System.Windows.Forms.Padding(1);
			this.cRadioCenterCrop.Name = "cRadioCenterCrop";
			this.cRadioCenterCrop.Padding = new System.Windows.Forms.Padding(2);
			this.cRadioCenterCrop.RootElement.Padding = new System.Windows.Forms.Padding(2);
			this.cRadioCenterCrop.Size = new System.Drawing.Size(97, 22);
			this.cRadioCenterCrop.TabIndex = 52;
			this.cRadioCenterCrop.Text = "Center & Crop";
			this.cRadioCenterCrop.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.cRadioCenterCrop.ThemeName = "ThemeMain";
			this.cRadioCenterCrop.UseMnemonic = false;
			// 
			// cRadioCenter
			// 
			this.cRadioCenter.AutoSize = true;
			this.cRadioCenter.BackColor = System.Drawing.Color.Transparent;
			this.cRadioCenter.bAero = false;
			this.cTable.SetColumnSpan(this.cRadioCenter, 2);
			this.cRadioCenter.Dock = System.Windows.Forms.DockStyle.Top;
			this.cRadioCenter.Location = new System.Drawing.Point(62, 29);
			this.cRadioCenter.Margin = new System.Windows.Forms.Padding(1);
			this.cRadioCenter.Name = "cRadioCenter";
			this.cRadioCenter.Padding = new System.Windows.Forms.Padding(2);
			this.cRadioCenter.RootElement.Padding = new System.Windows.Forms.Padding(2);
			this.cRadioCenter.Size = new System.Drawing.Size(57, 22);
			this.cRadioCenter.TabIndex = 51;
			this.cRadioCenter.Text = "Center";
			this.cRadioCenter.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.cRadioCenter.ThemeName = "ThemeMain";
			// 
			// cTrackTile
			// 
			this.cTrackTile.bAero = false;
			this.cTrackTile.DesignSize = new System.Drawing.Size(225, 20);
			this.cTrackTile.Location = new System.Drawing.Point(131, 101);
			this.cTrackTile.Margin = new System.Windows.Forms.Padding(1);
			this.cTrackTile.Maximum = 60;
			this.cTrackTile.MinimumSize = new System.Drawing.Size(225, 20);
			this.cTrackTile.Name = "cTrackTile";
			this.cTrackTile.RootElement.MaxSize = new System.Drawing.Size(0, 0);
			this.cTrackTile.RootElement.MinSize = new System.Drawing.Size(225, 20);
			this.cTrackTile.RootElement.Padding = new System.Windows.Forms.Padding(0);
			this.cTrackTile.ShowTicks = false;
			this.cTrackTile.Size = new System.Drawing.Size(225, 20);
			this.cTrackTile.SlideAreaWidth = 1;
			this.cTrackTile.SliderAreaColor1 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(150)))), ((int)(((byte)(194)))));
			this.cTrackTile.SliderAreaColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(150)))), ((int)(((byte)(194)))));
			this.cTrackTile.SliderAreaGradientAngle = 90F;
			this.cTrackTile.TabIndex = 55;
			this.cTrackTile.ThemeName = "BradavikTheme";
			this.cTrackTile.TicksColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(150)))), ((int)(((byte)(194)))));
			// 
			// pictureBox4
			// 
			this.pictureBox4.Image = global::OBLARIA.Properties.Resources.iconBackgroundColor;
			this.pictureBox4.Location = new System.Drawing.Point(11, 153);
			this.pictureBox4.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
			this.pictureBox4.Name = "pictureBox4";
			this.cTable.SetRowSpan(this.pictureBox4, 3);
			this.pictureBox4.Size = new System.Drawing.Size(44, 44);
			this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox4.TabIndex = 57;
			this.pictureBox4.TabStop = false;
			// 
			// cTrackGradient
			// 
			this.cTrackGradient.bAero = false;
			this.cTrackGradient.DesignSize = new System.Drawing.Size(225, 20);
			this.cTrackGradient.Location = new System.Drawing.Point(131, 177);
			this.cTrackGradient.Margin = new System.Windows.Forms.Padding(1);
			this.cTrackGradient.Maximum = 360;
			this.cTrackGradient.MinimumSize = new System.Drawing.Size(225, 20);
			this.cTrackGradient.Name = "cTrackGradient";
			this.cTrackGradient.RootElement.MaxSize = new System.Drawing.Size(0, 0);
			this.cTrackGradient.RootElement.MinSize = new System.Drawing.Size(225, 20);
			this.cTrackGradient.RootElement.Padding = new System.Windows.Forms.Padding(0);
			this.cTrackGradient.ShowTicks = false;
			this.cTrackGradient.Size = new System.Drawing.Size(225, 20);
			this.cTrackGradient.SlideAreaWidth = 1;
			this.cTrackGradient.SliderAreaColor1 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(150)))), ((int)(((byte)(194)))));
			this.cTrackGradient.SliderAreaColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(150)))), ((int)(((byte)(194)))));
			this.cTrackGradient.SliderAreaGradientAngle = 90F;
			this.cTrackGradient.TabIndex = 60;
			this.cTrackGradient.ThemeName = "BradavikTheme";
			this.cTrackGradient.TicksColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(150)))), ((int)(((byte)(194)))));
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.AutoSize = true;
			this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.cTable.SetColumnSpan(this.flowLayoutPanel1, 2);
			this.flowLayoutPanel1.Controls.Add(this.cBtnColor1);
			this.flowLayoutPanel1.Controls.Add(this.cBtnColor2);
			this.flowLayoutPanel1.Location = new System.Drawing.Point(61, 198);
			this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(172, 26);
			this.flowLayoutPanel1.TabIndex = 61;
			// 
			// cBtnColor1
			// 
			this.cBtnColor1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cBtnColor1.bAero = false;
			this.cBtnColor1.color = System.Drawing.Color.Empty;
			this.cBtnColor1.DesignSize = new System.Drawing.Size(80, 20);
			this.cBtnColor1.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
			this.cBtnColor1.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.cBtnColor1.Location = new System.Drawing.Point(3, 3);
			this.cBtnColor1.MinimumSize = new System.Drawing.Size(80, 20);
			this.cBtnColor1.Name = "cBtnColor1";
			this.cBtnColor1.RootElement.MaxSize = new System.Drawing.Size(0, 0);
			this.cBtnColor1.RootElement.MinSize = new System.Drawing.Size(80, 20);
			this.cBtnColor1.Size = new System.Drawing.Size(80, 20);
			this.cBtnColor1.TabIndex = 23;
			this.cBtnColor1.TabStop = false;
			this.cBtnColor1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.cBtnColor1.ThemeName = "ThemeMain";
			// 
			// cBtnColor2
			// 
			this.cBtnColor2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cBtnColor2.bAero = false;
			this.cBtnColor2.color = System.Drawing.Color.Empty;
			this.cBtnColor2.DesignSize = new System.Drawing.Size(80, 20);
			this.cBtnColor2.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
			this.cBtnColor2.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.cBtnColor2.Location = new System.Drawing.Point(89, 3);
			this.cBtnColor2.MinimumSize = new System.Drawing.Size(80, 20);
			this.cBtnColor2.Name = "cBtnColor2";
			this.cBtnColor2.RootElement.MaxSize = new System.Drawing.Size(0, 0);
			this.cBtnColor2.RootElement.MinSize = new System.Drawing.Size(80, 20);
			this.cBtnColor2.Size = new System.Drawing.Size(80, 20);
			this.cBtnColor2.TabIndex = 61;
			this.cBtnColor2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.cBtnColor2.ThemeName = "ThemeMain";
			// 
			// cCheckColor
			// 
			this.cCheckColor.AutoSize = false;
			this.cCheckColor.bHideCheckBox = false;
			this.cCheckColor.bHideDivider = false;
			this.cTable.SetColumnSpan(this.cCheckColor, 3);
			this.cCheckColor.DesignSize = new System.Drawing.Size(20, 20);
			this.cCheckColor.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cCheckColor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cCheckColor.Location = new System.Drawing.Point(8, 130);
			this.cCheckColor.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
			this.cCheckColor.MinimumSize = new System.Drawing.Size(20, 20);
			this.cCheckColor.Name = "cCheckColor";
			this.cCheckColor.Padding = new System.Windows.Forms.Padding(2);
			this.cCheckColor.RootElement.MaxSize = new System.Drawing.Size(0, 0);
			this.cCheckColor.RootElement.MinSize = new System.Drawing.Size(20, 20);
			this.cCheckColor.RootElement.Padding = new System.Windows.Forms.Padding(2);
			this.cCheckColor.Size = new System.Drawing.Size(346, 20);
			this.cCheckColor.TabIndex = 63;
			this.cCheckColor.Text = "Background Color:";
			this.cCheckColor.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.cCheckColor.ThemeName = "ThemeMain";
			// 
			// cCheckBackground
			// 
			this.cCheckBackground.AutoSize = false;
			this.cCheckBackground.bHideCheckBox = false;
			this.cCheckBackground.bHideDivider = false;
			this.cTable.SetColumnSpan(this.cCheckBackground, 3);
			this.cCheckBackground.DesignSize = new System.Drawing.Size(20, 20);
			this.cCheckBackground.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cCheckBackground.Location = new System.Drawing.Point(8, 8);
			this.cCheckBackground.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.cCheckBackground.MinimumSize = new System.Drawing.Size(20, 20);
			this.cCheckBackground.Name = "cCheckBackground";
			this.cCheckBackground.Padding = new System.Windows.Forms.Padding(2);
			this.cCheckBackground.RootElement.MaxSize = new System.Drawing.Size(0, 0);
			this.cCheckBackground.RootElement.MinSize = new System.Drawing.Size(20, 20);
			this.cCheckBackground.RootElement.Padding = new System.Windows.Forms.Padding(2);
			this.cCheckBackground.Size = new System.Drawing.Size(346, 20);
			this.cCheckBackground.TabIndex = 64;
			this.cCheckBackground.Text = "Background Image:";
			this.cCheckBackground.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.cCheckBackground.ThemeName = "ThemeMain";
			// 
			// cRadioTile
			// 
			this.cRadioTile.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cRadioTile.AutoSize = true;
			this.cRadioTile.bAero = false;
			this.cRadioTile.Location = new System.Drawing.Point(62, 101);
			this.cRadioTile.Margin = new System.Windows.Forms.Padding(1);
			this.cRadioTile.Name = "cRadioTile";
			this.cRadioTile.Padding = new System.Windows.Forms.Padding(2);
			this.cRadioTile.RootElement.Padding = new System.Windows.Forms.Padding(2);
			this.cRadioTile.Size = new System.Drawing.Size(42, 22);
			this.cRadioTile.TabIndex = 54;
			this.cRadioTile.Text = "Tile";
			this.cRadioTile.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.cRadioTile.ThemeName = "ThemeMain";
			// 
			// cFlow
			// 
			this.cFlow.AutoSize = true;
			this.cFlow.Controls.Add(this.cRadioSolid);
			this.cFlow.Controls.Add(this.cRadioGradient);
			this.cFlow.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.cFlow.Location = new System.Drawing.Point(61, 150);
			this.cFlow.Margin = new System.Windows.Forms.Padding(0);
			this.cFlow.Name = "cFlow";
			this.cTable.SetRowSpan(this.cFlow, 2);
			this.cFlow.Size = new System.Drawing.Size(69, 48);
			this.cFlow.TabIndex = 65;
			// 
			// cRadioSolid
			// 
			this.cRadioSolid.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cRadioSolid.AutoSize = true;
			this.cRadioSolid.bAero = false;
			this.cRadioSolid.Location = new System.Drawing.Point(1, 1);
			this.cRadioSolid.Margin = new System.Windows.Forms.Padding(1);
			this.cRadioSolid.Name = "cRadioSolid";
			this.cRadioSolid.Padding = new System.Windows.Forms.Padding(2);
			this.cRadioSolid.RootElement.Padding = new System.Windows.Forms.Padding(2);
			this.cRadioSolid.Size = new System.Drawing.Size(49, 22);
			this.cRadioSolid.TabIndex = 58;
			this.cRadioSolid.Text = "Solid";
			this.cRadioSolid.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.cRadioSolid.ThemeName = "ThemeMain";
			// 
			// cRadioGradient
			// 
			this.cRadioGradient.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cRadioGradient.AutoSize = true;
			this.cRadioGradient.bAero = false;
			this.cRadioGradient.Location = new System.Drawing.Point(1, 25);
			this.cRadioGradient.Margin = new System.Windows.Forms.Padding(1);
			this.cRadioGradient.Name = "cRadioGradient";
			this.cRadioGradient.Padding = new System.Windows.Forms.Padding(2);
			this.cRadioGradient.RootElement.Padding = new System.Windows.Forms.Padding(2);
			this.cRadioGradient.Size = new System.Drawing.Size(67, 22);
			this.cRadioGradient.TabIndex = 59;
			this.cRadioGradient.Text = "Gradient";
			this.cRadioGradient.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.cRadioGradient.ThemeName = "ThemeMain";
			// 
			// FormBackground
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ClientSize = new System.Drawing.Size(369, 236);
			this.Controls.Add(this.cTable);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormBackground";
			this.ShowIcon = false;
			this.Text = "Background Settings";
			this.ThemeName = "ThemeForm";
			((System.ComponentModel.ISupportInitialize)(this.cRadioStretch)).EndInit();
			this.cTable.ResumeLayout(false);
			this.cTable.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cRadioCenterCrop)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cRadioCenter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cTrackTile)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cTrackGradient)).EndInit();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cBtnColor1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cBtnColor2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cCheckColor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cCheckBackground)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cRadioTile)).EndInit();
			this.cFlow.ResumeLayout(false);
			this.cFlow.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cRadioSolid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cRadioGradient)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		// Fields
		private FormBackground.VisibleEventHandler _BackgroundVisibilityChanged;

		/// <summary>
		/// Each backing delegate is null until something subscribes. Every raise site checks for
		/// null first.
		/// </summary>
		private FormBackground.VisibleEventHandler _ColorVisibilityChanged;

		private FormBackground.PositionEventHandler _BackgroundPositionChanged;

		private FormBackground.TileEventHandler _TileIndexChanged;

		private FormBackground.StyleEventHandler _GradientStyleChanged;

		private FormBackground.AngleEventHandler _GradientAngleChanged;

		private FormBackground.ColorEventHandler _ColorChanged;

		/// <summary>
		/// This is the view whose undo object records the dialog session. It also gives the parent
		/// form through TopLevelControl.
		/// </summary>
		private OBLARIA.Components.ViewControl cView;

		/// <summary>
		/// This is true only during SetImage and SetColor. Every handler and both Enable methods
		/// return at once while it is set, so programmatic control changes are not reported as user
		/// edits.
		/// </summary>
		private bool bSuspend;

		private System.ComponentModel.IContainer components;

		private OBLARIA.Components.AeroTableLayoutPanel cTable;

		private System.Windows.Forms.PictureBox pictureBox3;

		private OBLARIA.Components.AeroRadioButton cRadioCenterCrop;

		private OBLARIA.Components.AeroRadioButton cRadioCenter;

		private OBLARIA.Components.AeroRadioButton cRadioTile;

		private OBLARIA.Components.AeroTrackBar cTrackTile;

		private System.Windows.Forms.PictureBox pictureBox4;

		private OBLARIA.Components.AeroRadioButton cRadioSolid;

		private OBLARIA.Components.AeroTrackBar cTrackGradient;

		private OBLARIA.Components.AeroRadioButton cRadioStretch;

		private OBLARIA.Components.AeroRadioButton cRadioGradient;

		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;

		private OBLARIA.Components.AeroCheckBox cCheckColor;

		private OBLARIA.Components.AeroCheckBox cCheckBackground;

		/// <summary>
		/// This holds the Solid and Gradient radios. EnableColorControls enables or disables its
		/// children.
		/// </summary>
		public System.Windows.Forms.FlowLayoutPanel cFlow;

		private OBLARIA.Components.ButtonColor cBtnColor1;

		private OBLARIA.Components.ButtonColor cBtnColor2;

		// Nested Types
		public delegate void AngleEventHandler(int angle);
		/// <summary>
		/// Both colours are always supplied together, taken from the two colour buttons.
		/// </summary>
		public delegate void ColorEventHandler(Color color1, Color color2);
		public delegate void PositionEventHandler(string position);
		public delegate void StyleEventHandler(GradientStyles style);
		public delegate void TileEventHandler(int tileIndex);
		/// <summary>
		/// The argument is the new Checked state of the image or colour checkbox.
		/// </summary>
		public delegate void VisibleEventHandler(bool bVisible);
	}
}
