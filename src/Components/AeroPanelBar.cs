/*
 * Subclasses the Telerik panel bar so it uses the stock panel bar theme, hides the overflow
 * drop-down button whenever a child control is added, and turns off border and fill drawing on
 * each group's first child element after a theme change. Each handler catches its own exceptions
 * and shows them in the shared error form.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using OBLARIA.App_Code;

namespace OBLARIA.Components
{
	public class AeroPanelBar : RadPanelBar
	{
		public AeroPanelBar() : base() {
			try {
				ControlAdded += new ControlEventHandler(AeroPanelBar_ControlAdded);

				this.PanelBarGroupSelecting += new Telerik.WinControls.UI.PanelBarGroupCancelEventHandler(AeroPanelBar_PanelBarGroupSelecting);
			} catch(Exception x) {
				App_Code.Messages.ShowErrorForm(x);
			}
		}

		void AeroPanelBar_PanelBarGroupSelecting(object sender, Telerik.WinControls.UI.PanelBarGroupCancelEventArgs args) {
			try {
				this.SuspendLayout();
			} catch(Exception x) {
				App_Code.Messages.ShowErrorForm(x);
			}
		}

		void AeroPanelBar_ControlAdded(object sender, ControlEventArgs e) {
			try {
				// Remove dropdown arrow
				RadPanelBarOverFlow item_overflow = (RadPanelBarOverFlow)this.RootElement.Children[0].Children[0].Children[1];
				item_overflow.DropDownButton.Visibility = Telerik.WinControls.ElementVisibility.Hidden;
				item_overflow.DropDownButton.AutoSize = false;
				item_overflow.DropDownButton.Size = new System.Drawing.Size(0, 0);
			} catch(Exception x) {
				App_Code.Messages.ShowErrorForm(x);
			}
		}

		public override string ThemeClassName {
			get {
				// Returning the base type's name makes the theme engine style this subclass with
				// the styles registered for RadPanelBar.
				return typeof(RadPanelBar).FullName;
			}
		}

		protected override void OnThemeChanged() {
			try {
				base.OnThemeChanged();
				foreach(RadPanelBarGroupElement group_holder in this.Items) {
					LightVisualElement cBorder = (LightVisualElement)group_holder.Children[0];
					cBorder.DrawBorder = false;
					cBorder.DrawFill = false;
				}
			} catch(Exception x) {
				App_Code.Messages.ShowErrorForm(x);
			}
		}
	}
}
