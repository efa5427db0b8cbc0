/*
 * Spin editor that applies FormAero.SetMinSize with DesignSize and no fixed width. At run time
 * OnLoad applies it and tries again on later loads until it reports success; in the designer it is
 * applied whenever DesignSize is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using OBLARIA.App_Code;
using OBLARIA.Forms;
using Telerik.WinControls.UI;

namespace OBLARIA.Components
{
    /// <summary>
    /// Spin editor whose minimum size is set once on load through FormAero.SetMinSize from
    /// DesignSize.
    /// </summary>
    public class AeroSpinEdit : RadSpinEditor
    {
        public override string ThemeClassName { get { return typeof(RadSpinEditor).FullName; } }

        private Size _designSize;
        /// <summary>
        /// Holds SetMinSize's result; false lets the next OnLoad try again.
        /// </summary>
        private bool bSetMinSize;

        protected override void OnLoad(Size desiredSize)
        {
            try
            {
                base.OnLoad(desiredSize);
                if (!bSetMinSize)
                    bSetMinSize = FormAero.SetMinSize(this, _designSize, false, 0, ThemeName, DesignMode);
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        [RefreshProperties(RefreshProperties.All)]
        public Size DesignSize
        {
            get { return _designSize; }
            set
            {
                try
                {
                    // The new value goes to SetMinSize before it is stored; outside the designer
                    // only the field changes, and OnLoad uses it later.
                    if (DesignMode)
                        FormAero.SetMinSize(this, value, false, 0, ThemeName, DesignMode);
                    _designSize = value;
                }
                catch (Exception ex) { Messages.ShowErrorForm(ex); }
            }
        }
    }
}
