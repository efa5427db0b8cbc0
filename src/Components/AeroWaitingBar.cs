/*
 * A Telerik waiting bar that, on its first load, places a centered text element showing the
 * control's Text over the bar, and which uses RadWaitingBar's themes.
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
    public class AeroWaitingBar : RadWaitingBar
    {
        private bool bInitialized;

        protected override void OnLoad(Size desiredSize)
        {
            try
            {
                base.OnLoad(desiredSize);
                if (!bInitialized)
                {
                    bInitialized = true;

                    TextPrimitive tText = new TextPrimitive();
                    tText.AutoSize = true;
                    tText.Alignment = System.Drawing.ContentAlignment.MiddleCenter;
                    // The text is copied once at load, so later changes to Text are not shown by
                    // this element.
                    tText.Text = this.Text;
                    tText.Font = WaitingBarElement.Font;
                    // A high ZIndex keeps the text above the bar's other children.
                    tText.ZIndex = 1000;
                    WaitingBarElement.Children.Add(tText);

                    if (this.Dock == DockStyle.Fill)
                    {
                        Size = new Size(10, 10);
                    }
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
                return typeof(RadWaitingBar).FullName;
            }
        }
    }
}
