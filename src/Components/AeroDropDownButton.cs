/*
 * Drop-down button that can switch to a black background and back, and that applies a minimum size
 * through FormAero.SetMinSize. Setting bAero and any theme change both run SetAero, which saves
 * the current BackColor once before painting black and restores it when turned off. DesignSize is
 * applied at once in the designer. Otherwise it is applied in OnLoad, which retries on each load
 * until SetMinSize reports success.
 */
using System;
using System.Drawing;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using OBLARIA.Forms;
using OBLARIA.App_Code;

namespace OBLARIA.Components
{
	public class AeroDropDownButton: RadDropDownButton
	{
		public AeroDropDownButton()
			: base()
		{
		}

		private bool _bAero;

		public virtual bool bAero
		{
			get
			{
						return _bAero;
			}
			set
			{
				try
				{
					_bAero = value;
					SetAero();
				}
				catch (Exception Exc)
				{
					Messages.ShowErrorForm(Exc);
				}
			}
		}

		/// <summary>
		/// Color.Empty means no color is saved, so repeated true sets keep the first saved color
		/// rather than black.
		/// </summary>
		Color prevBackColor = Color.Empty;
		bool bSetMinSize = false;

		private Size _designSize;
		[System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
		public Size DesignSize
		{
			get
			{
				return _designSize;
			}
			set
			{
				try
				{
					// In design mode the new minimum size is applied at once.
					if (base.DesignMode)
					{
						FormAero.SetMinSize(this, value, false, 0, base.ThemeName, base.DesignMode);
					}
					_designSize = value;
				}
				catch (Exception Exc)
				{
					Messages.ShowErrorForm(Exc);
				}
			}
		}

		protected override void OnLoad(Size desiredSize)
		{
			try
			{
				base.OnLoad(desiredSize);
				if (!bSetMinSize)
				{
					bSetMinSize = FormAero.SetMinSize(this, _designSize, false, 0, base.ThemeName, base.DesignMode);
				}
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
				// Reporting the base control's type name lets themes made for RadDropDownButton
				// style this subclass too.
				return typeof(RadDropDownButton).FullName;
			}
		}

		protected override void OnThemeChanged()
		{
			try
			{
				base.OnThemeChanged();
				SetAero();
			}
			catch (Exception Exc)
			{
				Messages.ShowErrorForm(Exc);
			}
		}

		private void SetAero()
		{
			try
			{
				if (this.Site == null)
				{
					if (bAero)
					{
						if (prevBackColor.IsEmpty)
						{
							prevBackColor = this.BackColor;
						}

						this.BackColor = Color.Black;
					}
					else
					{
						if (!prevBackColor.IsEmpty)
						{
							this.BackColor = prevBackColor;
						}
						prevBackColor = Color.Empty;
					}
				}
			}
			catch (Exception Exc)
			{
				Messages.ShowErrorForm(Exc);
			}
		}
	}
}
