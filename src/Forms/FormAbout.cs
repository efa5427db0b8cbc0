using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using OBLARIA.App_Code;
using OBLARIA.Components;
using OBLARIA.Properties;

namespace OBLARIA.Forms
{
    /// <summary>
    /// Help > About box: the program's logo, name and version. Non-modal, so closing it only hides
    /// it for the next time.
    /// </summary>
    public class FormAbout : FormAero
    {
        private ViewControl cView;
        private AeroTableLayoutPanel tableLayoutPanel;
        private PictureBox logoPictureBox;
        private FlowLayoutPanel flowLayoutPanel1;
        private AeroLabel labelProductName;
        private AeroLabel labelVersion;
        private AeroButton cBtnOK;

        public FormAbout(Form owner, ViewControl _cView)
        {
            try
            {
                // Set before InitializeComponent, so the owner is known while the form is built.
                parentForm = owner;
                cView = _cView;
                InitializeComponent();
                Icon = Resources.bradaviklogo;
                Text = "About " + Resources.BradavikPhotoCollageMaker;
                labelProductName.Text = Resources.BradavikPhotoCollageMaker;
                labelVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// AutoScaleMode.None with AutoSize: the form grows to the table, which grows to the logo
        /// image and the labels.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new AeroTableLayoutPanel();
            this.logoPictureBox = new PictureBox();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.labelProductName = new AeroLabel();
            this.labelVersion = new AeroLabel();
            this.cBtnOK = new AeroButton();
            this.tableLayoutPanel.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // tableLayoutPanel
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel.BackColor = Color.Transparent;
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.Controls.Add(this.logoPictureBox, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.flowLayoutPanel1, 1, 0);
            this.tableLayoutPanel.RowCount = 1;
            // logoPictureBox
            this.logoPictureBox.Anchor = AnchorStyles.None;
            this.logoPictureBox.Image = Resources.formAbout;
            this.logoPictureBox.Margin = new Padding(10, 0, 10, 0);
            this.logoPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            // flowLayoutPanel1
            this.flowLayoutPanel1.Anchor = AnchorStyles.None;
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel1.Margin = new Padding(0, 10, 10, 10);
            this.flowLayoutPanel1.Controls.Add(this.labelProductName);
            this.flowLayoutPanel1.Controls.Add(this.labelVersion);
            this.flowLayoutPanel1.Controls.Add(this.cBtnOK);
            // labelProductName
            this.labelProductName.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.labelProductName.Padding = new Padding(4);
            this.labelProductName.AutoSize = true;
            this.labelProductName.ThemeName = "ThemeMain";
            // labelVersion
            this.labelVersion.Padding = new Padding(4);
            this.labelVersion.AutoSize = true;
            this.labelVersion.ThemeName = "ThemeMain";
            // cBtnOK
            this.cBtnOK.Anchor = AnchorStyles.None;
            this.cBtnOK.Margin = new Padding(3, 15, 3, 3);
            this.cBtnOK.Size = new Size(75, 26);
            this.cBtnOK.Text = "OK";
            this.cBtnOK.ThemeName = "ThemeMain";
            this.cBtnOK.Click += new EventHandler(this.cBtnOK_Click);
            // FormAbout
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAbout";
            this.ShowInTaskbar = false;
            this.ThemeName = "ThemeForm";
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void cBtnOK_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }
    }
}
