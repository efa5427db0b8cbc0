/*
 * Lays out a toolbar of buttons in a flow panel. When the inner panel is shown, the control
 * removes that panel's side borders and matches its own height to the flow panel. It then
 * stretches every button to that height. CenterButtons places the flow panel horizontally between
 * two bounds. Errors are shown in an error form.
 */
using OBLARIA.App_Code;
using OBLARIA.Components;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls.Primitives;

namespace OBLARIA.UserControls
{
	public partial class ToolbarDesign : UserControl
	{
		private IContainer components;

		private AeroPanel cPanel;

		public AeroButton cBtnRedo;

		public AeroButton cBtnUndo;

		public AeroButton cBtnBackground;

		public AeroButton cBtnShadow;

		public AeroButton cBtnSetBackground;

		public AeroButton cBtnSendBack;

		public AeroButton cBtnBringFront;

		private FlowLayoutPanel cFlow;

		public ToolbarDesign()
		{
			try
			{
				InitializeComponent();
				// Subscribed after InitializeComponent, because cPanel only exists once that call
				// has run.
				cPanel.OnShowing += cPanel_OnShowing;
			}
			catch (Exception e)
			{
				Messages.ShowErrorForm(e);
			}
		}

		private void cPanel_OnShowing(object sender, EventArgs e)
		{
			try
			{
				// Casts a fixed child position to BorderPrimitive; any other element there throws,
				// and the catch below handles it.
				BorderPrimitive borderPrimitive = (BorderPrimitive)(object)cPanel.RootElement.Children[0].Children[1];
				borderPrimitive.LeftWidth = 0f;
				borderPrimitive.RightWidth = 0f;
				Height = cFlow.Height;
				foreach (Control control in cFlow.Controls)
				{
					control.MinimumSize = new System.Drawing.Size(0, Height);
				}
			}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
			}
		}

		public void CenterButtons(int leftBounds, int rightBounds)
		{
			try
			{
				int span = rightBounds - leftBounds;
				// Example: bounds 100 and 500 with a flow width of 200 give x = 100 + (400 − 200)
				// / 2 = 200. A flow wider than the span gives a smaller x, left of leftBounds.
				cFlow.Location = new System.Drawing.Point(leftBounds + (span - cFlow.Width) / 2, 0);
			}
			catch (Exception e)
			{
				Messages.ShowErrorForm(e);
			}
		}
	}
}
