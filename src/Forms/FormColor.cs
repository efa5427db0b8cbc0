/*
 * Hosts a colour-picking dialog with up to two tabs, a basic picker and a professional one, and
 * passes picks on through its own ColorChanged event. The professional picker holds the current
 * colour: basic picks are copied into it, the color property reads and writes it, and every
 * outgoing event carries its ColorRgb. Mouse down on its 2D box or slider marks a drag, so events
 * raised meanwhile carry true, and mouse up sends one last event with false.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OBLARIA.Components;
using OBLARIA.App_Code;
using OBLARIA.UserControls;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using OBLARIA.App_Code.ExtendedMethods;
using OBLARIA.Properties;

namespace OBLARIA.Forms
{
    public partial class FormColor : FormAero
    {
        private readonly ColorBasic cBasic = new ColorBasic();
        private readonly ColorProfessional cProfessional = new ColorProfessional();
        public delegate void ColorEventHandler(Color color, bool bDragging);
        public event ColorEventHandler ColorChanged;
        private bool bDragging = false;
        public FormColor(RadElement parentElement1, string text, bool bBasic, bool bProfessional)
        {
            try
            {
                parentElement = parentElement1;
                // Casts the top-level control of the element's host to Form; if that is not a Form
                // the cast throws and the catch below shows the error, leaving the dialog partly
                // built.
                parentForm = (Form)parentElement.ElementTree.Control.TopLevelControl;

                InitializeComponent();
                this.Text = text;
                if (bBasic)
                {
                    cBasic.Dock = DockStyle.Fill;
                    cBasic.ColorChanged += new ColorChangedEventHandler(cBasic_ColorChanged);
                    eTabBasic.ContentPanel.Controls.Add(cBasic);
                }
                else
                {
                    // Removing the tab item drops it from the strip, so only the pickers asked for
                    // are shown.
                    cTab.Items.Remove(eTabBasic);
                }

                if (bProfessional)
                {
                    cProfessional.Dock = DockStyle.Fill;
                    cProfessional.ColorChanged += new ColorChangedEventHandler(cProfessional_ColorChanged);
                    eTabProfessional.ContentPanel.Controls.Add(cProfessional);

                    // Only direct children whose exact type is the 2D box or the slider get drag
                    // tracking; subclasses and nested controls are not hooked.
                    foreach (Control c in cProfessional.Controls)
                    {
                        if (c.GetType() == typeof(ProfessionalColors2DBox) || c.GetType() == typeof(ProfessionalColorsSlider))
                        {
                            c.MouseDown += new MouseEventHandler(Color_MouseDown);
                            c.MouseUp += new MouseEventHandler(Color_MouseUp);
                        }
                    }                    
                }
                else
                {
                    // Still subscribed without its tab, so changes routed through the professional
                    // picker, as the basic handler does, can still reach listeners.
                    cProfessional.ColorChanged += new ColorChangedEventHandler(cProfessional_ColorChanged);
                    cTab.Items.Remove(eTabProfessional);
                }
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
            }
        }

        private void Color_MouseDown(object sender, MouseEventArgs e)
        {
            bDragging = true;
        }

        private void Color_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {

                // Cleared before raising, so listeners receive the final colour flagged as a
                // finished drag.
                bDragging = false;
                if (ColorChanged != null)
                    ColorChanged(cProfessional.ColorRgb, bDragging);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        private void cProfessional_ColorChanged(object sender, ColorChangedEventArgs args)
        {
            try
            {
                if (ColorChanged != null)
                    ColorChanged(cProfessional.ColorRgb, bDragging);
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
            }
        }

        private void cBasic_ColorChanged(object sender, ColorChangedEventArgs args)
        {
            try
            {
                // The form raises nothing here itself; it only copies the pick into the
                // professional picker.
                cProfessional.ColorRgb = cBasic.SelectedColor;
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
            }
        }

        /// <summary>
        /// Works on the professional picker even when its tab was removed, so callers can seed or
        /// read the colour in either layout.
        /// </summary>
        public Color color
        {
            get
            {
                return cProfessional.ColorRgb;
            }
            set
            {
                cProfessional.ColorRgb = value;
            }
        }
    }
}
