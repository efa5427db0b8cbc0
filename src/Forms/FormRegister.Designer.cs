using OBLARIA.Components;
using OBLARIA.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OBLARIA.Forms
{
    partial class FormRegister : FormAero
    {
        private System.ComponentModel.IContainer components;

        private AeroTableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.PictureBox logoPictureBox;
        private OBLARIA.Components.AeroLabel labelProductName;
        private OBLARIA.Components.AeroButton aeroButton1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private AeroLabel cLabelPurchase;
        private AeroLabel aeroLabel6;
        private AeroLabel cLabelExpireInfo;
        private AeroButton aeroButton2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new AeroTableLayoutPanel();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.labelProductName = new AeroLabel();
            this.cLabelExpireInfo = new AeroLabel();
            this.cLabelPurchase = new AeroLabel();
            this.aeroButton1 = new AeroButton();
            this.aeroLabel6 = new AeroLabel();
            this.aeroButton2 = new OBLARIA.Components.AeroButton();
            this.tableLayoutPanel.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelProductName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cLabelExpireInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cLabelPurchase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aeroButton1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aeroLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aeroButton2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel.bDoubleBuffered = false;
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.Controls.Add(this.flowLayoutPanel1, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.logoPictureBox, 0, 0);
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(542, 264);
            this.tableLayoutPanel.TabIndex = 2;
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.logoPictureBox.ErrorImage = null;
            this.logoPictureBox.Image = global::OBLARIA.Properties.Resources.formAbout;
            this.logoPictureBox.InitialImage = null;
            this.logoPictureBox.Location = new System.Drawing.Point(10, 2);
            this.logoPictureBox.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.Size = new System.Drawing.Size(131, 260);
            this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.logoPictureBox.TabIndex = 12;
            this.logoPictureBox.TabStop = false;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.labelProductName);
            this.flowLayoutPanel1.Controls.Add(this.cLabelExpireInfo);
            this.flowLayoutPanel1.Controls.Add(this.cLabelPurchase);
            this.flowLayoutPanel1.Controls.Add(this.aeroButton1);
            this.flowLayoutPanel1.Controls.Add(this.aeroLabel6);
            this.flowLayoutPanel1.Controls.Add(this.aeroButton2);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(151, 10);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 10, 5, 10);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(386, 244);
            this.flowLayoutPanel1.TabIndex = 13;
            // 
            // labelProductName
            // 
            this.labelProductName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelProductName.bAero = false;
            this.labelProductName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelProductName.Location = new System.Drawing.Point(0, 3);
            this.labelProductName.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.labelProductName.Name = "labelProductName";
            this.labelProductName.Padding = new System.Windows.Forms.Padding(2, 4, 4, 4);
            this.labelProductName.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.labelProductName.RootElement.Padding = new System.Windows.Forms.Padding(2, 4, 4, 4);
            this.labelProductName.Size = new System.Drawing.Size(370, 30);
            this.labelProductName.TabIndex = 19;
            this.labelProductName.Text = "Thanks for trying Bradavik Photo Collage Maker!";
            this.labelProductName.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.labelProductName.TextWrap = false;
            // 
            // cLabelExpireInfo
            // 
            this.cLabelExpireInfo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cLabelExpireInfo.bAero = false;
            this.cLabelExpireInfo.Location = new System.Drawing.Point(3, 39);
            this.cLabelExpireInfo.Name = "cLabelExpireInfo";
            this.cLabelExpireInfo.Padding = new System.Windows.Forms.Padding(4);
            this.cLabelExpireInfo.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.cLabelExpireInfo.RootElement.Padding = new System.Windows.Forms.Padding(4);
            this.cLabelExpireInfo.Size = new System.Drawing.Size(285, 24);
            this.cLabelExpireInfo.TabIndex = 26;
            this.cLabelExpireInfo.Text = "Expire Information.........................................................";
            this.cLabelExpireInfo.ThemeName = "ThemeMain";
            // 
            // cLabelPurchase
            // 
            this.cLabelPurchase.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cLabelPurchase.bAero = false;
            this.cLabelPurchase.Location = new System.Drawing.Point(3, 69);
            this.cLabelPurchase.Name = "cLabelPurchase";
            this.cLabelPurchase.Padding = new System.Windows.Forms.Padding(4);
            this.cLabelPurchase.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.cLabelPurchase.RootElement.Padding = new System.Windows.Forms.Padding(4);
            this.cLabelPurchase.Size = new System.Drawing.Size(380, 23);
            this.cLabelPurchase.TabIndex = 24;
            this.cLabelPurchase.Text = "<html>To purchase the full version from our website, simply click the button below.</html>";
            this.cLabelPurchase.ThemeName = "ThemeMain";
            // 
            // aeroButton1
            // 
            this.aeroButton1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.aeroButton1.AutoSize = true;
            this.aeroButton1.bAero = false;
            this.aeroButton1.bFixedWidth = false;
            this.aeroButton1.DesignSize = new System.Drawing.Size(0, 0);
            this.aeroButton1.Image = global::OBLARIA.Properties.Resources.iconMenuBradavik;
            this.aeroButton1.Location = new System.Drawing.Point(74, 110);
            this.aeroButton1.Margin = new System.Windows.Forms.Padding(3, 15, 3, 15);
            this.aeroButton1.Name = "aeroButton1";
            this.aeroButton1.Padding = new System.Windows.Forms.Padding(4);
            this.aeroButton1.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.aeroButton1.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.aeroButton1.RootElement.Padding = new System.Windows.Forms.Padding(4);
            this.aeroButton1.Size = new System.Drawing.Size(237, 34);
            this.aeroButton1.TabIndex = 23;
            this.aeroButton1.Tag = OBLARIA.App_Code.ActionType.BuyNow;
            this.aeroButton1.Text = " Purchase Bradavik Photo Collage Maker!";
            this.aeroButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aeroButton1.ThemeName = "ThemeMain";
            this.aeroButton1.Click += new System.EventHandler(this.aeroButton1_Click);
            // 
            // aeroLabel6
            // 
            this.aeroLabel6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.aeroLabel6.bAero = false;
            this.aeroLabel6.Location = new System.Drawing.Point(3, 162);
            this.aeroLabel6.Name = "aeroLabel6";
            this.aeroLabel6.Padding = new System.Windows.Forms.Padding(4);
            this.aeroLabel6.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.aeroLabel6.RootElement.Padding = new System.Windows.Forms.Padding(4);
            this.aeroLabel6.Size = new System.Drawing.Size(374, 35);
            this.aeroLabel6.TabIndex = 25;
            this.aeroLabel6.Text = "<html>Note: This is the trial version.  If you have already purchased Bradavik Photo<br>Collage Maker, then you will need to download and install the full version.</html>";
            this.aeroLabel6.ThemeName = "ThemeMain";
            // 
            // aeroButton2
            // 
            this.aeroButton2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.aeroButton2.AutoSize = true;
            this.aeroButton2.bAero = false;
            this.aeroButton2.bFixedWidth = false;
            this.aeroButton2.DesignSize = new System.Drawing.Size(0, 0);
            this.aeroButton2.Location = new System.Drawing.Point(132, 215);
            this.aeroButton2.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.aeroButton2.Name = "aeroButton2";
            this.aeroButton2.Padding = new System.Windows.Forms.Padding(4);
            this.aeroButton2.RootElement.Padding = new System.Windows.Forms.Padding(4);
            this.aeroButton2.Size = new System.Drawing.Size(122, 26);
            this.aeroButton2.TabIndex = 27;
            this.aeroButton2.Tag = OBLARIA.App_Code.ActionType.BradavikWebsite;
            this.aeroButton2.Text = "www.BradavikSoft.example";
            this.aeroButton2.ThemeName = "ThemeToolbar";
            this.aeroButton2.Click += new System.EventHandler(this.aeroButton2_Click);
            // 
            // FormRegister
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(547, 270);
            this.Controls.Add(this.tableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormRegister";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Bradavik Photo Collage Maker";
            this.ThemeName = "ThemeForm";
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelProductName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cLabelExpireInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cLabelPurchase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aeroButton1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aeroLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aeroButton2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        private ViewControl cView;
    }
}
