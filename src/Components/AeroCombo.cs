/*
 * A Telerik combo box that keeps the stock RadComboBox theme and sizes itself through
 * FormAero.SetMinSize, passing a stored design size and fixed-width flag. At run time, each load
 * calls SetMinSize until it returns true. The first success clears the bottom padding of the text
 * box element and makes the hosted text box fill it, with a minimum height two pixels above its
 * current height. In the designer, setting Dock, DesignSize or bFixedWidth calls SetMinSize again
 * with the current values. Every member passes exceptions to Messages.ShowErrorForm and does not
 * rethrow them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using OBLARIA.App_Code;
using OBLARIA.Forms;
using Telerik.WinControls.UI;

namespace OBLARIA.Components
{
    public class AeroCombo : RadComboBox
    {
        /// <summary>
        /// Returning RadComboBox's full name makes themes written for the base combo box apply to
        /// this subclass.
        /// </summary>
        public override string ThemeClassName { get { return typeof(RadComboBox).FullName; } }

        private Size _designSize;
        private bool _bFixedWidth;

        /// <summary>
        /// Stays false until SetMinSize reports success, so later loads retry; once it is true, the
        /// text box adjustment below is never repeated.
        /// </summary>
        private bool bSetMinSize;
        protected override void OnLoad(Size desiredSize)
        {
            try
            {
                base.OnLoad(desiredSize);

                //hack that fixes the textbox height issue
                if (!bSetMinSize)
                {
                    bSetMinSize = FormAero.SetMinSize(this, _designSize, _bFixedWidth, 0, ThemeName, DesignMode);

                    if (bSetMinSize)
                    {
                        Padding p = ComboBoxElement.TextBoxElement.Padding;
                        ComboBoxElement.TextBoxElement.Padding = new Padding(p.Left, p.Top, p.Right, 0);

                        // The cast expects the text box element's first child to be a
                        // RadTextBoxItem; any other type throws and ends up in the error form.
                        RadTextBoxItem tb = (RadTextBoxItem)ComboBoxElement.TextBoxElement.Children[0];
                        // A width of 0 leaves the width free. For example, a hosted box 20 pixels
                        // high gets a minimum height of 22.
                        tb.HostedControl.MinimumSize = new Size(0, tb.HostedControl.Height + 2);
                        tb.HostedControl.Dock = DockStyle.Fill;
                    }
                }
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        /// <summary>
        /// Makes the designer re-read every property after Dock changes.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        new public DockStyle Dock
        {
            get
            {
                return base.Dock;
            }
            set
            {
                try
                {
                    base.Dock = value;

                    if (DesignMode)
                        FormAero.SetMinSize(this, _designSize, _bFixedWidth, 0, ThemeName, DesignMode);
                }
                catch (Exception ex) { Messages.ShowErrorForm(ex); }
            }
        }

        [RefreshProperties(RefreshProperties.All)]
        public Size DesignSize
        {
            get { return _designSize; }
            set
            {
                try
                {
                    // SetMinSize gets the new value before _designSize stores it, so the call uses
                    // the incoming size.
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
                    _bFixedWidth = value;

                    if (DesignMode)
                        FormAero.SetMinSize(this, _designSize, _bFixedWidth, 0, ThemeName, DesignMode);
                }
                catch (Exception ex) { Messages.ShowErrorForm(ex); }
            }
        }
    }
}
