/*
 * Extends the Telerik track bar with a minimum-size setting and a mode that paints its background
 * black. DesignSize is applied through FormAero.SetMinSize at once in the designer, and at run
 * time on load until SetMinSize reports success. Setting bAero or changing the theme runs SetAero.
 * SetAero saves the current back color the first time black is applied and puts it back when the
 * mode is turned off.
 */
using System;
using Telerik.WinControls.UI;
using System.Drawing;
using System.Windows.Forms.VisualStyles;
using System.Windows.Forms;
using Telerik.WinControls;
using System.ComponentModel;

namespace OBLARIA.Components
{
    public class AeroTrackBar : RadTrackBar
    {
        private bool _bAero;
        private Color prevBackColor;
        /// <summary>
        /// Holds SetMinSize's result, so a false result leads to another attempt on the next load.
        /// </summary>
        private bool bSetMinSize;
        private Size _designSize;

        [RefreshProperties(RefreshProperties.All)]
        public Size DesignSize
        {
            get
            {
                return this._designSize;
            }
            set
            {
                try
                {
                    if (this.DesignMode)
                    {
                        OBLARIA.Forms.FormAero.SetMinSize(this, value, false, 0, this.ThemeName, this.DesignMode);
                    }
                    this._designSize = value;
                }
                catch (Exception ex)
                {
                    OBLARIA.App_Code.Messages.ShowErrorForm(ex);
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
                    bSetMinSize = OBLARIA.Forms.FormAero.SetMinSize(this, this._designSize, false, 0, this.ThemeName, this.DesignMode);
                }
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }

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
                catch (Exception ex)
                {
                    OBLARIA.App_Code.Messages.ShowErrorForm(ex);
                }
            }
        }

        /// <summary>
        /// Returning the RadTrackBar name lets this subclass use the themes made for RadTrackBar.
        /// </summary>
        public override string ThemeClassName
        {
            get
            {
                return typeof(RadTrackBar).FullName;
            }
        }

        protected override void OnThemeChanged()
        {
            try
            {
                base.OnThemeChanged();

                // Run after the base handling so the color chosen by SetAero is set again once the
                // theme has been applied.
                SetAero();
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }

        private void SetAero()
        {
            try
            {
                // Nothing changes while the control has a Site, as when it sits on a designer
                // surface.
                if (Site == null)
                {
                    if (bAero)
                    {
                        // The original color is saved only once, so repeated sets of true do not
                        // save black over it.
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
                        // Cleared so the next switch to black saves the color current at that
                        // time.
                        prevBackColor = System.Drawing.Color.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }
    }

}
