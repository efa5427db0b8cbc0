/*
 * Defines a panel two pixels wide that serves as a toolbar divider, keeping the stock panel theme
 * but hiding three border sides.
 */
using System;
using System.Drawing;

using Telerik.WinControls;
using Telerik.WinControls.Elements;
using Telerik.WinControls.Paint;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using OBLARIA.App_Code;

namespace OBLARIA.Components
{
    #region Dividers

    public class DividerToolbar : RadPanel
    {
        public DividerToolbar()
        {
            // Equal minimum and maximum widths of 2 fix the width; a height of 0 leaves the height
            // unconstrained.
            MinimumSize = MaximumSize = new Size(2, 0);
            PanelElement.Margin = new System.Windows.Forms.Padding(0, 0, 0, -1);
        }
        public override string ThemeClassName
        {
            // Returning RadPanel's name makes the derived panel use RadPanel's theme settings.
            get { return typeof(RadPanel).FullName; }
        }

        protected override void OnThemeChanged()
        {
            try
            {
                // Assumes the panel element's second child is its border primitive. After each
                // theme change only the left border keeps its themed colour.
                BorderPrimitive bp = (BorderPrimitive)PanelElement.Children[1];
                bp.RightColor = Color.Transparent;
                bp.BottomColor = Color.Transparent;
                bp.TopColor = Color.Transparent;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return;
            }
        }
    }
    #endregion   
}
