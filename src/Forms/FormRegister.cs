/*
 * Shows a trial notice with a purchase button and a website button. Each time the form is
 * activated, OnActivated rewrites the expiry and purchase labels according to messageID, so
 * messageID must be set before the form is shown. Both button clicks are forwarded to the
 * ViewControl passed to the constructor. Errors in every handler are reported through
 * Messages.ShowErrorForm instead of being thrown.
 */
using OBLARIA.Components;
using OBLARIA.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OBLARIA.Forms
{
    internal partial class FormRegister : FormAero
	{
		public int messageID = 1;

		public FormRegister(ViewControl _cView)
		{
			try
			{
				cView = _cView;
				InitializeComponent();
				Icon = Resources.bradaviklogo;
			}
			catch (Exception ex)
			{
				App_Code.Messages.ShowErrorForm(ex);
			}
		}

        protected override void OnActivated(System.EventArgs e)
        {
            try
            {
                // Only values 1 and 2 change the labels; any other value keeps the designer text.
                if (messageID == 1)
                {
                    cLabelExpireInfo.Text = "<html>The Email Collage option is only available in the full version of Bradavik Photo" + 
                        "<br>Collage Maker.</html>";
                    cLabelPurchase.Text = "<html>To purchase the full version from our website, simply click the button below.</html>";

                    // These values restore the spacing that case 2 removes, because the form can
                    // be activated again with a different messageID.
                    cLabelExpireInfo.Padding = new Padding(4);
                    cLabelExpireInfo.Margin = new Padding(3);

                } else if (messageID == 2)
                {
                    // Clears the label and zeroes its padding and margin.
                    cLabelExpireInfo.Text = "";                    
                    cLabelExpireInfo.Padding = new Padding(0);
                    cLabelExpireInfo.Margin = new Padding(0);

                    cLabelPurchase.Text = "<html>To purchase the full version of Bradavik Photo Collage Maker, simply click" + 
                        "<br>the button below.</html>";
                }

            } catch (Exception ex)
            {
                App_Code.Messages.ShowErrorForm(ex);
            }
        }

		private void aeroButton1_Click(object sender, EventArgs e)
		{
			try
			{
				// Passes the clicked button as sender; its Tag holds ActionType.BuyNow.
				cView.ContextClick(sender, e);
			}
			catch (Exception ex)
			{
				App_Code.Messages.ShowErrorForm(ex);
			}
		}

		private void aeroButton2_Click(object sender, EventArgs e)
		{
			try
			{
				// Passes the clicked button as sender; its Tag holds ActionType.BradavikWebsite.
				cView.ContextClick(sender, e);
			}
			catch (Exception ex)
			{
				App_Code.Messages.ShowErrorForm(ex);
			}
		}
	}
}
