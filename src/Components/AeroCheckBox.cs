/*
 * Extends the Telerik check box so its check mark can be hidden and a horizontal divider line is
 * painted from the end of the button element to the right edge of the control. The constructor
 * caches the text, layout panel, check mark and check border elements by child index in the
 * element tree. OnLoad uses them once to hide the mark, OnThemeChanged builds the divider pen from
 * the border colour, and OnPaintBackground draws with that pen. The minimum size comes from
 * FormAero.SetMinSize with the stored design size, both at load and in the designer. Exceptions
 * are shown through Messages.ShowErrorForm instead of being thrown.
 */
using System;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using OBLARIA.App_Code;
using OBLARIA.Forms;

namespace OBLARIA.Components
{
    public class AeroCheckBox : RadCheckBox
    {
        #region Private Fileds

        /// <summary>
        /// Rebuilt from the check border's fore colour on each theme change, and the previous pen
        /// is disposed first.
        /// </summary>
        System.Drawing.Pen penDivider;
        TextPrimitive eText;
        BorderPrimitive eCheckBorder;
        RadCheckmark eCheckmark;
        CheckBoxLayoutPanel eCheckLayout;

        /// <summary>
        /// Set on the first OnLoad so the check mark hiding and the stretch change run only once
        /// per control.
        /// </summary>
        bool bInitialized;
        /// <summary>
        /// Holds the result of SetMinSize; while it is false, every OnLoad tries again.
        /// </summary>
        bool bSetMinSize;

        Size _designSize;

        #endregion

        #region Public Fileds

        /// <summary>
        /// Read only on the first OnLoad, so setting it after that has no effect on the check mark.
        /// </summary>
        public bool bHideCheckBox { get; set; }
        public bool bHideDivider { get; set; }

        #endregion

        #region Constructors

        public AeroCheckBox()
        {
            try
            {

                eText = ButtonElement.TextElement;
                // Elements are reached by fixed child index, so an element tree with a different
                // shape makes a cast throw. The error is then shown and the fields not yet
                // assigned stay null.
                eCheckLayout = (CheckBoxLayoutPanel)ButtonElement.Children[1];
                eCheckmark = (RadCheckmark)eCheckLayout.Children[1];
                eCheckBorder = (BorderPrimitive)eCheckmark.Children[1];
            }
            catch (Exception Ex)
            {
                Messages.ShowErrorForm(Ex);
            }
        }

        #endregion

        #region Public Properties

        [RefreshProperties(RefreshProperties.All)]
        public new DockStyle Dock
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

                    //Designer alwayz calls LayoutAllChildren
                    //and we shud set MinSize to avoid layout bracking
                    if (DesignMode)
                    {
                        FormAero.SetMinSize(this, _designSize, false, 0, ThemeName, DesignMode);
                    }
                }
                catch (Exception Ex)
                {
                    Messages.ShowErrorForm(Ex);
                }
            }
        }
        /// <summary>
        /// Controls, which are docked in the ControlCollection, are influenced by the Dock property of radControl.
        /// Docked Controls are recalculated by radControl to avoid overlaping.
        /// To exclude the design radControl from involvement in the docking behavior add a matching size.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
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
                    if (DesignMode)
                    {
                        FormAero.SetMinSize(this, value, false, 0, ThemeName, DesignMode);
                    }


                    // Stored after the designer resize so later Dock changes and OnLoad reuse the
                    // same size.
                    _designSize = value;
                }
                catch (Exception Ex)
                {
                    Messages.ShowErrorForm(Ex);
                }
            }
        }

        #endregion

        #region Overridden Methods

        protected override void OnLoad(Size desiredSize)
        {
            try
            {
                base.OnLoad(desiredSize);

                if (!bInitialized)
                {
                    bInitialized = true;

                    if (bHideCheckBox)
                    {
                        // Shifts the layout back by the mark's width, for example -13 for a
                        // 13-pixel mark, which pulls the text into the space the hidden mark would
                        // take.
                        eCheckLayout.CheckMarkOffset = -eCheckmark.Size.Width;
                        eCheckmark.Visibility = ElementVisibility.Hidden;
                    }
                    // Without stretching, ButtonElement.Size.Width follows its content, and that
                    // width is where OnPaintBackground starts the divider.
                    ButtonElement.StretchHorizontally = false;
                }

                if (!bSetMinSize)
                {
                    bSetMinSize = FormAero.SetMinSize(this, _designSize, false, 0, ThemeName, DesignMode);
                }
            }
            catch (Exception Ex)
            {
                Messages.ShowErrorForm(Ex);
            }
        }

        public override string ThemeClassName
        {
            get
            {
                // Reporting the base class name lets theme styles written for RadCheckBox apply to
                // this control.
                return typeof(RadCheckBox).FullName;
            }
        }
        protected override void OnThemeChanged()
        {
            try
            {
                base.OnThemeChanged();

                if (penDivider != null)
                {
                    penDivider.Dispose();
                }
                penDivider = new System.Drawing.Pen(eCheckBorder.ForeColor);
            }
            catch (Exception Ex)
            {
                Messages.ShowErrorForm(Ex);
            }
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                base.OnPaintBackground(e);

                if (bHideDivider) return;

                // Example: Height 24 gives y = 13. A ButtonElement width of 80 with
                // Padding.Horizontal 6 starts the line at x = 74, or at x = 80 when the DPI is
                // above 96.
                int nDevider = Height / 2 + 1;
                int nPenStart = ButtonElement.Size.Width - Padding.Horizontal; 

               
                //High resolution support
                if (e.Graphics.DpiX > 96)
                {
                    nPenStart += Padding.Horizontal;
                }

                //Main divider
                e.Graphics.DrawLine(penDivider, nPenStart, nDevider, Width - 1, nDevider);
                //Shadow bellow the divider
                e.Graphics.DrawLine(System.Drawing.Pens.White, nPenStart, nDevider + 1, Width - 1, nDevider + 1);
                //Right spacer
                e.Graphics.DrawLine(System.Drawing.Pens.White, Width, nDevider, Width, nDevider + 1);
            }
            catch (Exception Ex)
            {
                Messages.ShowErrorForm(Ex);
            }
        }

        #endregion
    }
}
