/*
 * Blanks the label to a black, fixed-size box with no text while bAero is on (outside design
 * mode), and restores the saved look when it is turned off. An empty prevBackColor means no state
 * is saved. SetAero runs again after each theme change.
 */
using System;
using Telerik.WinControls.UI;

namespace OBLARIA.Components
{
	public class AeroLabel : Telerik.WinControls.UI.RadLabel
	{
		public override string ThemeClassName
		{
			get
			{
				return typeof(RadLabel).FullName;
			}
		}

		bool _bAero;
		public virtual bool bAero
		{
			get { return _bAero; }
			set
			{
				try
				{
					_bAero = value;
					SetAero();
				}
				catch (System.Exception ex) { OBLARIA.App_Code.Messages.ShowErrorForm(ex); }
			}
		}
		System.Drawing.Color prevBackColor = System.Drawing.Color.Empty;
		System.Drawing.Size prevMaxSize;
		System.Drawing.Size prevMinSize;
		string prevText;

		protected override void OnThemeChanged()
		{
			try
			{
				base.OnThemeChanged();
				SetAero();
			}
			catch (System.Exception ex) { OBLARIA.App_Code.Messages.ShowErrorForm(ex); }
		}

		void SetAero()
		{
			try
			{
				if (this.DesignMode == false)
				{
					if (bAero == true)
					{
						// Values are saved only on the first switch-on, so repeated calls don't
						// overwrite them with the black state.
						if (prevBackColor.IsEmpty)
						{
							prevBackColor = this.BackColor;
							prevMinSize = this.MinimumSize;
							prevMaxSize = this.MaximumSize;
							prevText = this.Text;
						}
						this.BackColor = System.Drawing.Color.Black;
						// Pinning both limits to the current size keeps the box from resizing when
						// its text is cleared.
						this.MinimumSize = this.Size;
						this.MaximumSize = this.Size;
						this.Text = "";
					}
					else
					{
						if (prevBackColor.IsEmpty == false)
						{
							this.BackColor = prevBackColor;
							this.MinimumSize = prevMinSize;
							this.MaximumSize = prevMaxSize;
							this.Text = prevText;
						}
						// Clearing this means the next switch-on saves fresh values.
						prevBackColor = System.Drawing.Color.Empty;
					}
				}
			}
			catch (System.Exception ex) { OBLARIA.App_Code.Messages.ShowErrorForm(ex); }
		}
	}
}
