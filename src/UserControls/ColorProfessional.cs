/*
 * A transparent professional-colors panel for the Telerik color picker that exposes its HSL color
 * through SelectedHslColor, with errors shown through the application's error form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI.RadColorPicker;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Design;
using OBLARIA.App_Code;
using OBLARIA.UserControls;

namespace OBLARIA.UserControls
{
    public class ColorProfessional : Telerik.WinControls.UI.RadColorPicker.ProfessionalColors
    {
        private System.ComponentModel.IContainer components;

        public ColorProfessional()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        public HslColor SelectedHslColor
        {
            get
            {
                return ColorHsl;
            }
            set
            {
                try
                {
                    // Passes the value to the base ColorHsl; an error here is shown and not
                    // rethrown, so the caller sees no failure.
                    ColorHsl = value;
                }
                catch (Exception ex)
                {
                    Messages.ShowErrorForm(ex);
                }
            }
        }

        /// <summary>
        /// Disposes the designer container only when disposing is true and it exists, then lets the
        /// base class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ColorProfessional
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "ColorProfessional";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
