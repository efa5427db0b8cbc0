/*
 * A Telerik tree view whose scroll bars are sized from AeroScrollBar.GetMinSize on the first load,
 * and which uses RadTreeView's themes.
 */
using System;
using System.Windows.Forms.VisualStyles;
using System.Windows.Forms;
using Telerik.WinControls.Primitives;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using System.Drawing;

namespace OBLARIA.Components
{
    public class AeroTreeView : RadTreeView
    {
        private bool bInitialized;

        protected override void OnLoad(Size desiredSize)
        {
            try
            {
                base.OnLoad(desiredSize);

                // The flag keeps later loads from resetting the sizes, so the sizing happens once
                // per instance.
                if (!bInitialized)
                {
                    bInitialized = true;

                    Size size = AeroScrollBar.GetMinSize();
                    VScrollBar.Width = size.Width;
                    HScrollBar.Height = size.Height;
                }
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }

        public override string ThemeClassName
        {
            get
            {
                return typeof(RadTreeView).FullName;
            }
        }
    }
}
