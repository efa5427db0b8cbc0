namespace OBLARIA.Forms {
    partial class FormEmail {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.cBtnEmail = new OBLARIA.Components.AeroButton();
            this.cEmail = new OBLARIA.Components.AeroTextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cDivHeading = new OBLARIA.Components.AeroCheckBox();
            this.cBtnCancel = new OBLARIA.Components.AeroButton();
            this.cWaitingBar = new OBLARIA.Components.AeroWaitingBar();
            this.cMessage = new OBLARIA.Components.AeroTextBox();
            this.lblEmail = new OBLARIA.Components.AeroLabel();
            this.radLabel1 = new OBLARIA.Components.AeroLabel();
            this.cTable = new OBLARIA.Components.AeroTableLayoutPanel();
            this.aeroLabel1 = new OBLARIA.Components.AeroLabel();
            this.aeroLabel2 = new OBLARIA.Components.AeroLabel();
            this.cPanel = new OBLARIA.Components.AeroPanel();
            this.cPicture = new System.Windows.Forms.PictureBox();
            this.lblName = new OBLARIA.Components.AeroLabel();
            this.radLabel3 = new OBLARIA.Components.AeroLabel();
            this.cName = new OBLARIA.Components.AeroTextBox();
            this.lblMessage = new OBLARIA.Components.AeroLabel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.aeroLabel3 = new OBLARIA.Components.AeroLabel();
            ((System.ComponentModel.ISupportInitialize)(this.cBtnEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cDivHeading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBtnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cWaitingBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEmail)).BeginInit();
            this.lblEmail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            this.cTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aeroLabel1)).BeginInit();
            this.aeroLabel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aeroLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cPanel)).BeginInit();
            this.cPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblName)).BeginInit();
            this.lblName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMessage)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aeroLabel3)).BeginInit();
            this.SuspendLayout();
            // 
            // cBtnEmail
            // 
            this.cBtnEmail.AutoSize = true;
            this.cBtnEmail.bAero = false;
            this.cBtnEmail.bFixedWidth = false;
            this.cBtnEmail.DesignSize = new System.Drawing.Size(75, 22);
            this.cBtnEmail.Location = new System.Drawing.Point(3, 3);
            this.cBtnEmail.MinimumSize = new System.Drawing.Size(81, 24);
            this.cBtnEmail.Name = "cBtnEmail";
            this.cBtnEmail.Padding = new System.Windows.Forms.Padding(3);
            this.cBtnEmail.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.cBtnEmail.RootElement.MinSize = new System.Drawing.Size(81, 24);
            this.cBtnEmail.RootElement.Padding = new System.Windows.Forms.Padding(3);
            this.cBtnEmail.Size = new System.Drawing.Size(81, 24);
            this.cBtnEmail.TabIndex = 16;
            this.cBtnEmail.Text = "Email Collage";
            this.cBtnEmail.ThemeName = "ThemeMain";
            this.cBtnEmail.Click += new System.EventHandler(this.btnEmail_Click);
            // 
            // cEmail
            // 
            this.cEmail.bFixedWidth = true;
            this.cEmail.DesignRows = 0;
            this.cEmail.DesignSize = new System.Drawing.Size(310, 20);
            this.cEmail.EnableKeyMap = true;
            this.cEmail.Location = new System.Drawing.Point(64, 53);
            this.cEmail.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.cEmail.MinimumSize = new System.Drawing.Size(310, 20);
            this.cEmail.Multiline = true;
            this.cEmail.Name = "cEmail";
            this.cEmail.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.cEmail.RootElement.MinSize = new System.Drawing.Size(310, 20);
            this.cEmail.RootElement.StretchVertically = true;
            this.cEmail.Size = new System.Drawing.Size(310, 20);
            this.cEmail.TabIndex = 10;
            this.cEmail.TabStop = false;
            this.cEmail.ThemeName = "ThemeMain";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::OBLARIA.Properties.Resources.iconEmail;
            this.pictureBox1.Location = new System.Drawing.Point(11, 34);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.cTable.SetRowSpan(this.pictureBox1, 4);
            this.pictureBox1.Size = new System.Drawing.Size(44, 44);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 20;
            this.pictureBox1.TabStop = false;
            // 
            // cDivHeading
            // 
            this.cDivHeading.AutoSize = false;
            this.cDivHeading.BackColor = System.Drawing.Color.Transparent;
            this.cDivHeading.bHideCheckBox = true;
            this.cDivHeading.bHideDivider = false;
            this.cTable.SetColumnSpan(this.cDivHeading, 4);
            this.cDivHeading.DesignSize = new System.Drawing.Size(20, 20);
            this.cDivHeading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cDivHeading.Location = new System.Drawing.Point(5, 8);
            this.cDivHeading.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.cDivHeading.MinimumSize = new System.Drawing.Size(20, 20);
            this.cDivHeading.Name = "cDivHeading";
            this.cDivHeading.Padding = new System.Windows.Forms.Padding(2);
            this.cDivHeading.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.cDivHeading.RootElement.MinSize = new System.Drawing.Size(20, 20);
            this.cDivHeading.RootElement.Padding = new System.Windows.Forms.Padding(2);
            this.cDivHeading.Size = new System.Drawing.Size(685, 20);
            this.cDivHeading.TabIndex = 19;
            this.cDivHeading.TabStop = false;
            this.cDivHeading.Text = "Email your collage to friends and family!";
            this.cDivHeading.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cDivHeading.ThemeName = "ThemeMain";
            // 
            // cBtnCancel
            // 
            this.cBtnCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cBtnCancel.AutoSize = true;
            this.cBtnCancel.bAero = false;
            this.cBtnCancel.bFixedWidth = false;
            this.cBtnCancel.DesignSize = new System.Drawing.Size(75, 22);
            this.cBtnCancel.Location = new System.Drawing.Point(90, 3);
            this.cBtnCancel.MinimumSize = new System.Drawing.Size(81, 24);
            this.cBtnCancel.Name = "cBtnCancel";
            this.cBtnCancel.Padding = new System.Windows.Forms.Padding(3);
            this.cBtnCancel.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.cBtnCancel.RootElement.MinSize = new System.Drawing.Size(81, 24);
            this.cBtnCancel.RootElement.Padding = new System.Windows.Forms.Padding(3);
            this.cBtnCancel.Size = new System.Drawing.Size(81, 24);
            this.cBtnCancel.TabIndex = 18;
            this.cBtnCancel.Text = "Cancel";
            this.cBtnCancel.ThemeName = "ThemeMain";
            this.cBtnCancel.Click += new System.EventHandler(this.cBtnCancel_Click);
            // 
            // cWaitingBar
            // 
            this.cWaitingBar.BackColor = System.Drawing.Color.Transparent;
            this.cTable.SetColumnSpan(this.cWaitingBar, 2);
            this.cWaitingBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cWaitingBar.Location = new System.Drawing.Point(64, 369);
            this.cWaitingBar.Name = "cWaitingBar";
            this.cWaitingBar.Size = new System.Drawing.Size(452, 24);
            this.cWaitingBar.TabIndex = 17;
            this.cWaitingBar.Text = "Emailing Collage...";
            this.cWaitingBar.ThemeName = "ThemeMain";
            this.cWaitingBar.Visible = false;
            this.cWaitingBar.WaitingSpeed = 10;
            // 
            // cMessage
            // 
            this.cMessage.AcceptsReturn = true;
            this.cMessage.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.cMessage.bFixedWidth = false;
            this.cMessage.DesignRows = 0;
            this.cMessage.DesignSize = new System.Drawing.Size(0, 0);
            this.cMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cMessage.Location = new System.Drawing.Point(64, 165);
            this.cMessage.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.cMessage.MinimumSize = new System.Drawing.Size(20, 20);
            this.cMessage.Multiline = true;
            this.cMessage.Name = "cMessage";
            this.cMessage.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.cMessage.RootElement.MinSize = new System.Drawing.Size(20, 20);
            this.cMessage.RootElement.Padding = new System.Windows.Forms.Padding(0);
            this.cMessage.RootElement.StretchVertically = true;
            this.cMessage.Size = new System.Drawing.Size(310, 198);
            this.cMessage.TabIndex = 14;
            this.cMessage.TabStop = false;
            this.cMessage.ThemeName = "ThemeMain";
            // 
            // lblEmail
            // 
            this.lblEmail.bAero = false;
            this.lblEmail.Controls.Add(this.radLabel1);
            this.lblEmail.Location = new System.Drawing.Point(61, 34);
            this.lblEmail.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.lblEmail.RootElement.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.lblEmail.Size = new System.Drawing.Size(103, 19);
            this.lblEmail.TabIndex = 9;
            this.lblEmail.Text = "To Email Address:";
            this.lblEmail.ThemeName = "ThemeMain";
            // 
            // radLabel1
            // 
            this.radLabel1.bAero = false;
            this.radLabel1.Location = new System.Drawing.Point(-182, -2);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Padding = new System.Windows.Forms.Padding(3);
            this.radLabel1.RootElement.Padding = new System.Windows.Forms.Padding(3);
            this.radLabel1.Size = new System.Drawing.Size(88, 22);
            this.radLabel1.TabIndex = 3;
            this.radLabel1.Text = "Email Address:";
            this.radLabel1.TextWrap = false;
            // 
            // cTable
            // 
            this.cTable.AutoSize = true;
            this.cTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cTable.BackColor = System.Drawing.Color.Transparent;
            this.cTable.bDoubleBuffered = true;
            this.cTable.ColumnCount = 4;
            this.cTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.cTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.cTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.cTable.Controls.Add(this.cDivHeading, 0, 0);
            this.cTable.Controls.Add(this.pictureBox1, 0, 1);
            this.cTable.Controls.Add(this.aeroLabel1, 2, 1);
            this.cTable.Controls.Add(this.cPanel, 2, 2);
            this.cTable.Controls.Add(this.lblEmail, 1, 1);
            this.cTable.Controls.Add(this.cEmail, 1, 2);
            this.cTable.Controls.Add(this.lblName, 1, 4);
            this.cTable.Controls.Add(this.cName, 1, 5);
            this.cTable.Controls.Add(this.lblMessage, 1, 6);
            this.cTable.Controls.Add(this.cMessage, 1, 7);
            this.cTable.Controls.Add(this.flowLayoutPanel1, 3, 8);
            this.cTable.Controls.Add(this.aeroLabel3, 1, 3);
            this.cTable.Controls.Add(this.cWaitingBar, 1, 8);
            this.cTable.Location = new System.Drawing.Point(0, 0);
            this.cTable.Margin = new System.Windows.Forms.Padding(0);
            this.cTable.Name = "cTable";
            this.cTable.Padding = new System.Windows.Forms.Padding(5);
            this.cTable.RowCount = 9;
            this.cTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.cTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.cTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.cTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.cTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.cTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.cTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.cTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.cTable.Size = new System.Drawing.Size(698, 401);
            this.cTable.TabIndex = 21;
            // 
            // aeroLabel1
            // 
            this.aeroLabel1.bAero = false;
            this.aeroLabel1.Controls.Add(this.aeroLabel2);
            this.aeroLabel1.Location = new System.Drawing.Point(377, 34);
            this.aeroLabel1.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.aeroLabel1.Name = "aeroLabel1";
            this.aeroLabel1.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.aeroLabel1.RootElement.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.aeroLabel1.Size = new System.Drawing.Size(54, 19);
            this.aeroLabel1.TabIndex = 23;
            this.aeroLabel1.Text = "Preview:";
            this.aeroLabel1.TextWrap = false;
            this.aeroLabel1.ThemeName = "ThemeMain";
            // 
            // aeroLabel2
            // 
            this.aeroLabel2.bAero = false;
            this.aeroLabel2.Location = new System.Drawing.Point(-182, -2);
            this.aeroLabel2.Name = "aeroLabel2";
            this.aeroLabel2.Padding = new System.Windows.Forms.Padding(3);
            this.aeroLabel2.RootElement.Padding = new System.Windows.Forms.Padding(3);
            this.aeroLabel2.Size = new System.Drawing.Size(88, 22);
            this.aeroLabel2.TabIndex = 3;
            this.aeroLabel2.Text = "Email Address:";
            this.aeroLabel2.TextWrap = false;
            // 
            // cPanel
            // 
            this.cPanel.bAero = false;
            this.cPanel.bAutoSize = false;
            this.cTable.SetColumnSpan(this.cPanel, 2);
            this.cPanel.Controls.Add(this.cPicture);
            this.cPanel.Location = new System.Drawing.Point(380, 53);
            this.cPanel.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.cPanel.MinimumSize = new System.Drawing.Size(310, 310);
            this.cPanel.Name = "cPanel";
            this.cPanel.RootElement.MinSize = new System.Drawing.Size(310, 310);
            this.cTable.SetRowSpan(this.cPanel, 6);
            this.cPanel.Size = new System.Drawing.Size(310, 310);
            this.cPanel.TabIndex = 22;
            this.cPanel.ThemeName = "ThemeMain";
            // 
            // cPicture
            // 
            this.cPicture.Location = new System.Drawing.Point(5, 5);
            this.cPicture.MinimumSize = new System.Drawing.Size(300, 300);
            this.cPicture.Name = "cPicture";
            this.cPicture.Size = new System.Drawing.Size(300, 300);
            this.cPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.cPicture.TabIndex = 0;
            this.cPicture.TabStop = false;
            // 
            // lblName
            // 
            this.lblName.bAero = false;
            this.lblName.Controls.Add(this.radLabel3);
            this.lblName.Location = new System.Drawing.Point(61, 101);
            this.lblName.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.lblName.Name = "lblName";
            this.lblName.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.lblName.RootElement.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.lblName.Size = new System.Drawing.Size(70, 19);
            this.lblName.TabIndex = 13;
            this.lblName.Text = "Your Name:";
            this.lblName.TextWrap = false;
            this.lblName.ThemeName = "ThemeMain";
            // 
            // radLabel3
            // 
            this.radLabel3.bAero = false;
            this.radLabel3.Location = new System.Drawing.Point(-182, -2);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Padding = new System.Windows.Forms.Padding(3);
            this.radLabel3.RootElement.Padding = new System.Windows.Forms.Padding(3);
            this.radLabel3.Size = new System.Drawing.Size(88, 22);
            this.radLabel3.TabIndex = 3;
            this.radLabel3.Text = "Email Address:";
            this.radLabel3.TextWrap = false;
            // 
            // cName
            // 
            this.cName.bFixedWidth = true;
            this.cName.DesignRows = 0;
            this.cName.DesignSize = new System.Drawing.Size(310, 20);
            this.cName.EnableKeyMap = true;
            this.cName.Location = new System.Drawing.Point(64, 120);
            this.cName.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.cName.MinimumSize = new System.Drawing.Size(310, 20);
            this.cName.Multiline = true;
            this.cName.Name = "cName";
            this.cName.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.cName.RootElement.MinSize = new System.Drawing.Size(310, 20);
            this.cName.RootElement.StretchVertically = true;
            this.cName.Size = new System.Drawing.Size(310, 20);
            this.cName.TabIndex = 12;
            this.cName.TabStop = false;
            this.cName.ThemeName = "ThemeMain";
            // 
            // lblMessage
            // 
            this.lblMessage.bAero = false;
            this.lblMessage.Location = new System.Drawing.Point(61, 146);
            this.lblMessage.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.lblMessage.RootElement.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.lblMessage.Size = new System.Drawing.Size(59, 19);
            this.lblMessage.TabIndex = 11;
            this.lblMessage.Text = "Message:";
            this.lblMessage.TextWrap = false;
            this.lblMessage.ThemeName = "ThemeMain";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.cBtnEmail);
            this.flowLayoutPanel1.Controls.Add(this.cBtnCancel);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(519, 366);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(174, 30);
            this.flowLayoutPanel1.TabIndex = 21;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // aeroLabel3
            // 
            this.aeroLabel3.bAero = false;
            this.aeroLabel3.Location = new System.Drawing.Point(64, 76);
            this.aeroLabel3.Name = "aeroLabel3";
            this.aeroLabel3.Padding = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.aeroLabel3.RootElement.Padding = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.aeroLabel3.Size = new System.Drawing.Size(206, 19);
            this.aeroLabel3.TabIndex = 24;
            this.aeroLabel3.Text = "Note: Use a semicolon between emails";
            this.aeroLabel3.ThemeName = "ThemeMain";
            // 
            // FormEmail
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(702, 408);
            this.Controls.Add(this.cTable);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEmail";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Email Collage";
            this.ThemeName = "ThemeForm";
            ((System.ComponentModel.ISupportInitialize)(this.cBtnEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cDivHeading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBtnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cWaitingBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEmail)).EndInit();
            this.lblEmail.ResumeLayout(false);
            this.lblEmail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            this.cTable.ResumeLayout(false);
            this.cTable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aeroLabel1)).EndInit();
            this.aeroLabel1.ResumeLayout(false);
            this.aeroLabel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aeroLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cPanel)).EndInit();
            this.cPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblName)).EndInit();
            this.lblName.ResumeLayout(false);
            this.lblName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMessage)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aeroLabel3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private OBLARIA.Components.AeroWaitingBar cWaitingBar;
        private OBLARIA.Components.AeroButton cBtnEmail;
        private OBLARIA.Components.AeroTextBox cMessage;
        private OBLARIA.Components.AeroLabel lblEmail;
        private OBLARIA.Components.AeroLabel radLabel1;
        private OBLARIA.Components.AeroButton cBtnCancel;
        private OBLARIA.Components.AeroCheckBox cDivHeading;
        private System.Windows.Forms.PictureBox pictureBox1;
        private OBLARIA.Components.AeroTableLayoutPanel cTable;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.PictureBox cPicture;
        private OBLARIA.Components.AeroLabel aeroLabel1;
        private OBLARIA.Components.AeroLabel aeroLabel2;
        private OBLARIA.Components.AeroTextBox cEmail;
        private OBLARIA.Components.AeroTextBox cName;
        private OBLARIA.Components.AeroLabel lblName;
        private OBLARIA.Components.AeroLabel radLabel3;
        private OBLARIA.Components.AeroLabel lblMessage;
        private OBLARIA.Components.AeroLabel aeroLabel3;
        private OBLARIA.Components.AeroPanel cPanel;
    }
}
