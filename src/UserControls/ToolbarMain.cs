/*
 * Builds a toolbar control: a themed panel holding a left-to-right flow of buttons split by
 * 2-pixel dividers. Each button's Tag holds an ActionType value (the hidden gifts button holds a
 * string), and the public button fields leave click handling to the host. When the panel raises
 * OnShowing, the handler removes side borders from one inner primitive, fits the control to the
 * flow's height and overlays an image. Exceptions are shown in an error form, not rethrown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using OBLARIA.App_Code;
using OBLARIA.Components;

namespace OBLARIA.UserControls
{
    public class ToolbarMain : UserControl
    {
        private IContainer components;
        private AeroPanel cPanel;
        public AeroButton cBtnEmail;
        private DividerToolbar dividerToolbar1;
        public AeroButton cBtnFacebook;
        public AeroButton cBtnAddPhoto;
        public AeroButton cBtnAddText;
        private DividerToolbar dividerToolbar3;
        public AeroButton cBtnSaveImage;
        public AeroButton cBtnPrint;
        private DividerToolbar dividerToolbar5;
        public AeroButton cBtnPageSetup;
        public AeroButton cBtnSave;
        public AeroButton cBtnOpen;
        public AeroButton cBtnNew;
        private FlowLayoutPanel cFlow;
        public AeroButton cBtnGifts;

        public ToolbarMain()
        {
            try
            {
                InitializeComponent();
                // Subscribed after InitializeComponent, since cPanel is null until then.
                cPanel.OnShowing +=new EventHandler(cPanel_OnShowing);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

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
            this.cPanel = new AeroPanel();
            this.cFlow = new FlowLayoutPanel();
            this.cBtnNew = new AeroButton();
            this.cBtnOpen = new AeroButton();
            this.cBtnSave = new AeroButton();
            this.cBtnSaveImage = new AeroButton();
            this.dividerToolbar3 = new DividerToolbar();
            this.cBtnAddText = new AeroButton();
            this.cBtnAddPhoto = new AeroButton();
            this.dividerToolbar5 = new DividerToolbar();
            this.cBtnPageSetup = new AeroButton();
            this.cBtnPrint = new AeroButton();
            this.dividerToolbar1 = new DividerToolbar();
            this.cBtnEmail = new AeroButton();
            this.cBtnFacebook = new AeroButton();
            this.cBtnGifts = new AeroButton();
            ((ISupportInitialize)(this.cPanel)).BeginInit();
            this.cPanel.SuspendLayout();
            this.cFlow.SuspendLayout();
            ((ISupportInitialize)(this.cBtnNew)).BeginInit();
            ((ISupportInitialize)(this.cBtnOpen)).BeginInit();
            ((ISupportInitialize)(this.cBtnSave)).BeginInit();
            ((ISupportInitialize)(this.cBtnSaveImage)).BeginInit();
            ((ISupportInitialize)(this.dividerToolbar3)).BeginInit();
            ((ISupportInitialize)(this.cBtnAddText)).BeginInit();
            ((ISupportInitialize)(this.cBtnAddPhoto)).BeginInit();
            ((ISupportInitialize)(this.dividerToolbar5)).BeginInit();
            ((ISupportInitialize)(this.cBtnPageSetup)).BeginInit();
            ((ISupportInitialize)(this.cBtnPrint)).BeginInit();
            ((ISupportInitialize)(this.dividerToolbar1)).BeginInit();
            ((ISupportInitialize)(this.cBtnEmail)).BeginInit();
            ((ISupportInitialize)(this.cBtnFacebook)).BeginInit();
            ((ISupportInitialize)(this.cBtnGifts)).BeginInit();
            this.SuspendLayout();
            // 
            // cPanel
            // 
            this.cPanel.bAero = false;
            this.cPanel.bAutoSize = false;
            this.cPanel.Controls.Add(this.cFlow);
            this.cPanel.Dock = DockStyle.Fill;
            this.cPanel.Location = new Point(0, 0);
            this.cPanel.Name = "cPanel";
            this.cPanel.Size = new Size(1011, 107);
            this.cPanel.TabIndex = 0;
            this.cPanel.ThemeName = "ThemeToolbar";
            // 
            // cFlow
            // 
            this.cFlow.AutoSize = true;
            this.cFlow.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.cFlow.Controls.Add(this.cBtnNew);
            this.cFlow.Controls.Add(this.cBtnOpen);
            this.cFlow.Controls.Add(this.cBtnSave);
            this.cFlow.Controls.Add(this.cBtnSaveImage);
            this.cFlow.Controls.Add(this.dividerToolbar3);
            this.cFlow.Controls.Add(this.cBtnAddText);
            this.cFlow.Controls.Add(this.cBtnAddPhoto);
            this.cFlow.Controls.Add(this.dividerToolbar5);
            this.cFlow.Controls.Add(this.cBtnPageSetup);
            this.cFlow.Controls.Add(this.cBtnPrint);
            this.cFlow.Controls.Add(this.dividerToolbar1);
            this.cFlow.Controls.Add(this.cBtnEmail);
            this.cFlow.Controls.Add(this.cBtnFacebook);
            this.cFlow.Controls.Add(this.cBtnGifts);
            this.cFlow.Location = new Point(0, 0);
            this.cFlow.Name = "cFlow";
            this.cFlow.Padding = new Padding(7, 0, 0, 0);
            this.cFlow.Size = new Size(903, 48);
            this.cFlow.TabIndex = 54;
            // 
            // cBtnNew
            // 
            this.cBtnNew.AutoSize = true;
            this.cBtnNew.bAero = false;
            this.cBtnNew.bFixedWidth = false;
            this.cBtnNew.DesignSize = new Size(0, 0);
            this.cBtnNew.Image = Properties.Resources.iconNew;
            this.cBtnNew.ImageIndex = 38;
            this.cBtnNew.Location = new Point(7, 0);
            this.cBtnNew.Margin = new Padding(0);
            this.cBtnNew.Name = "cBtnNew";
            this.cBtnNew.Padding = new Padding(2, 1, 2, 1);
            this.cBtnNew.RootElement.MinSize = new Size(0, 0);
            this.cBtnNew.RootElement.Padding = new Padding(2, 1, 2, 1);
            this.cBtnNew.Size = new Size(77, 48);
            this.cBtnNew.TabIndex = 41;
            this.cBtnNew.Tag = ActionType.New;
            this.cBtnNew.Text = "New";
            this.cBtnNew.TextAlignment = ContentAlignment.MiddleLeft;
            this.cBtnNew.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cBtnNew.ThemeName = "ThemeToolbar";
            // 
            // cBtnOpen
            // 
            this.cBtnOpen.AutoSize = true;
            this.cBtnOpen.bAero = false;
            this.cBtnOpen.bFixedWidth = false;
            this.cBtnOpen.DesignSize = new Size(0, 0);
            this.cBtnOpen.Image = Properties.Resources.iconOpen;
            this.cBtnOpen.ImageAlignment = ContentAlignment.MiddleCenter;
            this.cBtnOpen.ImageIndex = 36;
            this.cBtnOpen.Location = new Point(84, 0);
            this.cBtnOpen.Margin = new Padding(0);
            this.cBtnOpen.Name = "cBtnOpen";
            this.cBtnOpen.Padding = new Padding(2, 1, 2, 1);
            this.cBtnOpen.RootElement.MinSize = new Size(0, 0);
            this.cBtnOpen.RootElement.Padding = new Padding(2, 1, 2, 1);
            this.cBtnOpen.Size = new Size(82, 48);
            this.cBtnOpen.TabIndex = 42;
            this.cBtnOpen.Tag = ActionType.Open;
            this.cBtnOpen.Text = "Open";
            this.cBtnOpen.TextAlignment = ContentAlignment.MiddleLeft;
            this.cBtnOpen.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cBtnOpen.ThemeName = "ThemeToolbar";
            // 
            // cBtnSave
            // 
            this.cBtnSave.AutoSize = true;
            this.cBtnSave.bAero = false;
            this.cBtnSave.bFixedWidth = false;
            this.cBtnSave.DesignSize = new Size(0, 0);
            this.cBtnSave.Image = Properties.Resources.iconSaveProject;
            this.cBtnSave.ImageAlignment = ContentAlignment.MiddleCenter;
            this.cBtnSave.ImageIndex = 8;
            this.cBtnSave.Location = new Point(166, 0);
            this.cBtnSave.Margin = new Padding(0);
            this.cBtnSave.Name = "cBtnSave";
            this.cBtnSave.Padding = new Padding(2, 1, 2, 1);
            this.cBtnSave.RootElement.MinSize = new Size(0, 0);
            this.cBtnSave.RootElement.Padding = new Padding(2, 1, 2, 1);
            this.cBtnSave.Size = new Size(77, 48);
            this.cBtnSave.TabIndex = 43;
            this.cBtnSave.Tag = ActionType.Save;
            this.cBtnSave.Text = "Save";
            this.cBtnSave.TextAlignment = ContentAlignment.MiddleLeft;
            this.cBtnSave.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cBtnSave.ThemeName = "ThemeToolbar";
            // 
            // cBtnSaveImage
            // 
            this.cBtnSaveImage.AutoSize = true;
            this.cBtnSaveImage.bAero = false;
            this.cBtnSaveImage.bFixedWidth = false;
            this.cBtnSaveImage.DesignSize = new Size(0, 0);
            this.cBtnSaveImage.Image = Properties.Resources.iconSaveAsImage;
            this.cBtnSaveImage.ImageAlignment = ContentAlignment.MiddleCenter;
            this.cBtnSaveImage.ImageIndex = 7;
            this.cBtnSaveImage.Location = new Point(243, 0);
            this.cBtnSaveImage.Margin = new Padding(0);
            this.cBtnSaveImage.MeasureTrailingSpaces = false;
            this.cBtnSaveImage.Name = "cBtnSaveImage";
            this.cBtnSaveImage.Padding = new Padding(2, 1, 2, 1);
            this.cBtnSaveImage.RootElement.MinSize = new Size(0, 0);
            this.cBtnSaveImage.RootElement.Padding = new Padding(2, 1, 2, 1);
            this.cBtnSaveImage.Size = new Size(86, 48);
            this.cBtnSaveImage.TabIndex = 45;
            this.cBtnSaveImage.Tag = ActionType.SaveAsImage;
            this.cBtnSaveImage.Text = "<html>Save as<br>Image</html>";
            this.cBtnSaveImage.TextAlignment = ContentAlignment.MiddleLeft;
            this.cBtnSaveImage.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cBtnSaveImage.ThemeName = "ThemeToolbar";
            // 
            // dividerToolbar3
            // 
            this.dividerToolbar3.Dock = DockStyle.Fill;
            this.dividerToolbar3.Location = new Point(329, 0);
            this.dividerToolbar3.Margin = new Padding(0);
            this.dividerToolbar3.MaximumSize = new Size(2, 0);
            this.dividerToolbar3.MinimumSize = new Size(2, 0);
            this.dividerToolbar3.Name = "dividerToolbar3";
            this.dividerToolbar3.RootElement.MaxSize = new Size(2, 0);
            this.dividerToolbar3.RootElement.MinSize = new Size(2, 0);
            this.dividerToolbar3.Size = new Size(2, 48);
            this.dividerToolbar3.TabIndex = 44;
            this.dividerToolbar3.Text = "dividerToolbar3";
            this.dividerToolbar3.ThemeName = "ThemeMain";
            // 
            // cBtnAddText
            // 
            this.cBtnAddText.AutoSize = true;
            this.cBtnAddText.bAero = false;
            this.cBtnAddText.bFixedWidth = false;
            this.cBtnAddText.DesignSize = new Size(0, 0);
            this.cBtnAddText.Image = Properties.Resources.iconAddText;
            this.cBtnAddText.Location = new Point(331, 0);
            this.cBtnAddText.Margin = new Padding(0);
            this.cBtnAddText.Name = "cBtnAddText";
            this.cBtnAddText.Padding = new Padding(2, 1, 2, 1);
            this.cBtnAddText.RootElement.MinSize = new Size(0, 0);
            this.cBtnAddText.RootElement.Padding = new Padding(2, 1, 2, 1);
            this.cBtnAddText.Size = new Size(71, 48);
            this.cBtnAddText.TabIndex = 50;
            this.cBtnAddText.Tag = ActionType.AddText;
            this.cBtnAddText.Text = "<html>Add<br>Text</html>";
            this.cBtnAddText.TextAlignment = ContentAlignment.MiddleLeft;
            this.cBtnAddText.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cBtnAddText.ThemeName = "ThemeToolbar";
            // 
            // cBtnAddPhoto
            // 
            this.cBtnAddPhoto.AutoSize = true;
            this.cBtnAddPhoto.bAero = false;
            this.cBtnAddPhoto.bFixedWidth = false;
            this.cBtnAddPhoto.DesignSize = new Size(0, 0);
            this.cBtnAddPhoto.Image = Properties.Resources.iconAddPhoto;
            this.cBtnAddPhoto.Location = new Point(402, 0);
            this.cBtnAddPhoto.Margin = new Padding(0);
            this.cBtnAddPhoto.Name = "cBtnAddPhoto";
            this.cBtnAddPhoto.Padding = new Padding(2, 1, 2, 1);
            this.cBtnAddPhoto.RootElement.MinSize = new Size(0, 0);
            this.cBtnAddPhoto.RootElement.Padding = new Padding(2, 1, 2, 1);
            this.cBtnAddPhoto.Size = new Size(80, 48);
            this.cBtnAddPhoto.TabIndex = 51;
            this.cBtnAddPhoto.Tag = ActionType.AddPhoto;
            this.cBtnAddPhoto.Text = "<html>Add<br>Photo</html>";
            this.cBtnAddPhoto.TextAlignment = ContentAlignment.MiddleLeft;
            this.cBtnAddPhoto.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cBtnAddPhoto.ThemeName = "ThemeToolbar";
            // 
            // dividerToolbar5
            // 
            this.dividerToolbar5.Dock = DockStyle.Fill;
            this.dividerToolbar5.Location = new Point(482, 0);
            this.dividerToolbar5.Margin = new Padding(0);
            this.dividerToolbar5.MaximumSize = new Size(2, 0);
            this.dividerToolbar5.MinimumSize = new Size(2, 0);
            this.dividerToolbar5.Name = "dividerToolbar5";
            this.dividerToolbar5.RootElement.MaxSize = new Size(2, 0);
            this.dividerToolbar5.RootElement.MinSize = new Size(2, 0);
            this.dividerToolbar5.Size = new Size(2, 48);
            this.dividerToolbar5.TabIndex = 47;
            this.dividerToolbar5.Text = "dividerToolbar5";
            this.dividerToolbar5.ThemeName = "ThemeMain";
            // 
            // cBtnPageSetup
            // 
            this.cBtnPageSetup.AutoSize = true;
            this.cBtnPageSetup.bAero = false;
            this.cBtnPageSetup.bFixedWidth = false;
            this.cBtnPageSetup.DesignSize = new Size(0, 0);
            this.cBtnPageSetup.Image = Properties.Resources.iconPageSetup;
            this.cBtnPageSetup.ImageAlignment = ContentAlignment.MiddleCenter;
            this.cBtnPageSetup.ImageIndex = 26;
            this.cBtnPageSetup.Location = new Point(484, 0);
            this.cBtnPageSetup.Margin = new Padding(0);
            this.cBtnPageSetup.Name = "cBtnPageSetup";
            this.cBtnPageSetup.Padding = new Padding(2, 1, 2, 1);
            this.cBtnPageSetup.RootElement.MinSize = new Size(0, 0);
            this.cBtnPageSetup.RootElement.Padding = new Padding(2, 1, 2, 1);
            this.cBtnPageSetup.Size = new Size(79, 48);
            this.cBtnPageSetup.TabIndex = 46;
            this.cBtnPageSetup.Tag = ActionType.PageSetup;
            this.cBtnPageSetup.Text = "<html>Page<br>Setup</html>";
            this.cBtnPageSetup.TextAlignment = ContentAlignment.MiddleLeft;
            this.cBtnPageSetup.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cBtnPageSetup.ThemeName = "ThemeToolbar";
            // 
            // cBtnPrint
            // 
            this.cBtnPrint.AutoSize = true;
            this.cBtnPrint.bAero = false;
            this.cBtnPrint.bFixedWidth = false;
            this.cBtnPrint.DesignSize = new Size(0, 0);
            this.cBtnPrint.Image = Properties.Resources.iconPrint;
            this.cBtnPrint.ImageAlignment = ContentAlignment.MiddleCenter;
            this.cBtnPrint.ImageIndex = 32;
            this.cBtnPrint.Location = new Point(563, 0);
            this.cBtnPrint.Margin = new Padding(0);
            this.cBtnPrint.Name = "cBtnPrint";
            this.cBtnPrint.Padding = new Padding(2, 1, 2, 1);
            this.cBtnPrint.RootElement.MinSize = new Size(0, 0);
            this.cBtnPrint.RootElement.Padding = new Padding(2, 1, 2, 1);
            this.cBtnPrint.Size = new Size(77, 48);
            this.cBtnPrint.TabIndex = 48;
            this.cBtnPrint.Tag = ActionType.Print;
            this.cBtnPrint.Text = "Print";
            this.cBtnPrint.TextAlignment = ContentAlignment.MiddleLeft;
            this.cBtnPrint.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cBtnPrint.ThemeName = "ThemeToolbar";
            // 
            // dividerToolbar1
            // 
            this.dividerToolbar1.Location = new Point(640, 0);
            this.dividerToolbar1.Margin = new Padding(0);
            this.dividerToolbar1.MaximumSize = new Size(2, 0);
            this.dividerToolbar1.MinimumSize = new Size(2, 0);
            this.dividerToolbar1.Name = "dividerToolbar1";
            this.dividerToolbar1.RootElement.MaxSize = new Size(2, 0);
            this.dividerToolbar1.RootElement.MinSize = new Size(2, 0);
            this.dividerToolbar1.Size = new Size(2, 48);
            this.dividerToolbar1.TabIndex = 49;
            this.dividerToolbar1.Text = "dividerToolbar1";
            this.dividerToolbar1.ThemeName = "ThemeMain";
            // 
            // cBtnEmail
            // 
            this.cBtnEmail.AutoSize = true;
            this.cBtnEmail.bAero = false;
            this.cBtnEmail.bFixedWidth = false;
            this.cBtnEmail.DesignSize = new Size(0, 0);
            this.cBtnEmail.Image = Properties.Resources.iconEmail;
            this.cBtnEmail.ImageAlignment = ContentAlignment.MiddleCenter;
            this.cBtnEmail.Location = new Point(642, 0);
            this.cBtnEmail.Margin = new Padding(0);
            this.cBtnEmail.Name = "cBtnEmail";
            this.cBtnEmail.Padding = new Padding(2, 1, 2, 1);
            this.cBtnEmail.RootElement.MinSize = new Size(0, 0);
            this.cBtnEmail.RootElement.Padding = new Padding(2, 1, 2, 1);
            this.cBtnEmail.Size = new Size(87, 48);
            this.cBtnEmail.TabIndex = 53;
            this.cBtnEmail.Tag = ActionType.Email;
            this.cBtnEmail.Text = "<html>Email<br>Collage</html>";
            this.cBtnEmail.TextAlignment = ContentAlignment.MiddleLeft;
            this.cBtnEmail.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cBtnEmail.ThemeName = "ThemeToolbar";
            // 
            // cBtnFacebook
            // 
            this.cBtnFacebook.AutoSize = true;
            this.cBtnFacebook.bAero = false;
            this.cBtnFacebook.bFixedWidth = false;
            this.cBtnFacebook.DesignSize = new Size(0, 0);
            this.cBtnFacebook.Image = Properties.Resources.iconFacebook;
            this.cBtnFacebook.ImageAlignment = ContentAlignment.MiddleCenter;
            this.cBtnFacebook.Location = new Point(729, 0);
            this.cBtnFacebook.Margin = new Padding(0);
            this.cBtnFacebook.Name = "cBtnFacebook";
            this.cBtnFacebook.Padding = new Padding(2, 1, 2, 1);
            this.cBtnFacebook.RootElement.MinSize = new Size(0, 0);
            this.cBtnFacebook.RootElement.Padding = new Padding(2, 1, 2, 1);
            this.cBtnFacebook.Size = new Size(97, 48);
            this.cBtnFacebook.TabIndex = 52;
            this.cBtnFacebook.Tag = ActionType.PostToFacebook;
            this.cBtnFacebook.Text = "<html>Post to<br>Facebook</html>";
            this.cBtnFacebook.TextAlignment = ContentAlignment.MiddleLeft;
            this.cBtnFacebook.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cBtnFacebook.ThemeName = "ThemeToolbar";
            // 
            // cBtnGifts
            // 
            this.cBtnGifts.AutoSize = true;
            this.cBtnGifts.bAero = false;
            this.cBtnGifts.bFixedWidth = false;
            this.cBtnGifts.DesignSize = new Size(0, 0);
            this.cBtnGifts.Image = Properties.Resources.iconGifts;
            this.cBtnGifts.ImageAlignment = ContentAlignment.MiddleCenter;
            this.cBtnGifts.Location = new Point(826, 0);
            this.cBtnGifts.Margin = new Padding(0);
            this.cBtnGifts.Name = "cBtnGifts";
            this.cBtnGifts.Padding = new Padding(2, 1, 2, 1);
            this.cBtnGifts.RootElement.MinSize = new Size(0, 0);
            this.cBtnGifts.RootElement.Padding = new Padding(2, 1, 2, 1);
            this.cBtnGifts.Size = new Size(77, 48);
            this.cBtnGifts.TabIndex = 53;
            this.cBtnGifts.Tag = "CollageMall";
            this.cBtnGifts.Text = "Gifts";
            this.cBtnGifts.TextAlignment = ContentAlignment.MiddleLeft;
            this.cBtnGifts.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cBtnGifts.ThemeName = "ThemeToolbar";
            this.cBtnGifts.Visible = false;
            // 
            // ToolbarMain
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.cPanel);
            this.Name = "ToolbarMain";
            this.Size = new Size(1011, 107);
            ((ISupportInitialize)(this.cPanel)).EndInit();
            this.cPanel.ResumeLayout(false);
            this.cPanel.PerformLayout();
            this.cFlow.ResumeLayout(false);
            this.cFlow.PerformLayout();
            ((ISupportInitialize)(this.cBtnNew)).EndInit();
            ((ISupportInitialize)(this.cBtnOpen)).EndInit();
            ((ISupportInitialize)(this.cBtnSave)).EndInit();
            ((ISupportInitialize)(this.cBtnSaveImage)).EndInit();
            ((ISupportInitialize)(this.dividerToolbar3)).EndInit();
            ((ISupportInitialize)(this.cBtnAddText)).EndInit();
            ((ISupportInitialize)(this.cBtnAddPhoto)).EndInit();
            ((ISupportInitialize)(this.dividerToolbar5)).EndInit();
            ((ISupportInitialize)(this.cBtnPageSetup)).EndInit();
            ((ISupportInitialize)(this.cBtnPrint)).EndInit();
            ((ISupportInitialize)(this.dividerToolbar1)).EndInit();
            ((ISupportInitialize)(this.cBtnEmail)).EndInit();
            ((ISupportInitialize)(this.cBtnFacebook)).EndInit();
            ((ISupportInitialize)(this.cBtnGifts)).EndInit();
            this.ResumeLayout(false);
        }

        private void cPanel_OnShowing(object sender, EventArgs e)
        {
            try
            {
                // Depends on the panel's element tree; a different shape throws and lands in the
                // catch.
                BorderPrimitive slideBtnBorder = (BorderPrimitive)(cPanel.RootElement).Children[0].Children[1];
                slideBtnBorder.LeftWidth = 0;
                slideBtnBorder.RightWidth = 0;

                // cFlow grows and shrinks to fit its children, so this is the tallest button (48
                // at design).
                this.Height = cFlow.Height;

                #region
                foreach (Control c in cFlow.Controls)
                {
                    // Width 0 leaves widths free; only height is forced so dividers span the bar.
                    c.MinimumSize = new Size(0, this.Height);
                }
                #endregion
                #region
                ImagePrimitive img1 = new ImagePrimitive();
                img1.Image = Properties.Resources.embellTop;
                // High ZIndex keeps the image drawn above the panel's other children.
                img1.ZIndex = 1000;
                img1.Alignment = System.Drawing.ContentAlignment.MiddleRight;
                img1.StretchVertically = true;
                cPanel.PanelElement.Children.Add(img1);
                #endregion
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }
    }
}
