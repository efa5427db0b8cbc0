/*
 * Button for dark forms that sizes itself through FormAero.SetMinSize and can switch to a black
 * background. At run time OnLoad applies the minimum size until SetMinSize reports success; in the
 * designer the DesignSize and bFixedWidth setters apply it at once. Setting bAero or changing the
 * theme calls SetAero. SetAero turns the back colour black and keeps the old colour in
 * prevBackColor, so clearing bAero restores it.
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
    /// Button whose minimum size is set through FormAero.SetMinSize from DesignSize and bFixedWidth,
    /// and which turns black when bAero is set outside the designer.
    /// </summary>
    public class AeroButton : RadButton
    {
        /// <summary>
        /// Reports the base button's theme class, so themes made for RadButton also style this
        /// subclass.
        /// </summary>
        public override string ThemeClassName { get { return typeof(RadButton).FullName; } }

        private bool _bAero;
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
                catch (Exception ex) { Messages.ShowErrorForm(ex); }
            }
        }

        private Size _designSize;
        private bool _bFixedWidth;
        /// <summary>
        /// Holds SetMinSize's result, so a failed attempt is tried again on the next load.
        /// </summary>
        private bool bSetMinSize;
        /// <summary>
        /// Empty means no colour is stored; it is filled only while bAero has made the button
        /// black.
        /// </summary>
        private Color prevBackColor = Color.Empty;

        protected override void OnLoad(Size desiredSize)
        {
            try
            {
                base.OnLoad(desiredSize);
                if (!bSetMinSize)
                    bSetMinSize = FormAero.SetMinSize(this, _designSize, _bFixedWidth, 0, ThemeName, DesignMode);
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        protected override void OnThemeChanged()
        {
            try
            {
                base.OnThemeChanged();
                SetAero();
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        private void SetAero()
        {
            try
            {
                // Only when not sited, so the designer never sees the colour swap.
                if (this.Site == null)
                {
                    if (bAero)
                    {
                        // Only the first switch records the colour. Repeated calls, such as one
                        // per theme change, therefore never store black as the colour to restore.
                        if (prevBackColor.IsEmpty)
                            prevBackColor = this.BackColor;
                        BackColor = Color.Black;
                    }
                    else
                    {
                        if (!prevBackColor.IsEmpty)
                            BackColor = prevBackColor;
                        // Cleared after restoring, so a later switch to aero records the colour
                        // current at that time.
                        prevBackColor = Color.Empty;
                    }
                }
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
                    // In the designer the size is applied at once, with the stored bFixedWidth; at
                    // run time only the field changes and OnLoad uses it.
                    if (DesignMode)
                        FormAero.SetMinSize(this, value, _bFixedWidth, 0, ThemeName, DesignMode);
                    _designSize = value;
                }
                catch (Exception ex) { Messages.ShowErrorForm(ex); }
            }
        }

        [RefreshProperties(RefreshProperties.All)]
        public bool bFixedWidth
        {
            get { return _bFixedWidth; }
            set
            {
                try
                {
                    // The field is set before the call so that SetMinSize gets the new width mode.
                    _bFixedWidth = value;
                    if (DesignMode)
                        FormAero.SetMinSize(this, _designSize, _bFixedWidth, 0, ThemeName, DesignMode);
                }
                catch (Exception ex) { Messages.ShowErrorForm(ex); }
            }
        }
    }
}
