using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using OBLARIA.Components;

namespace OBLARIA.Forms
{
	public partial class FormFacebook : FormAero
	{
		FlowLayoutPanel flowLayoutPanel1;
		AeroButton cBtnPost;
		private IContainer components;
		AeroWaitingBar cWaitingBar;
		AeroTableLayoutPanel aeroTableLayoutPanel1;
		AeroCheckBox cCheck;
		PictureBox picFBLogo;
		AeroLabel lblCaption;
		AeroLabel aeroLabel2;
		AeroLabel aeroLabel3;
		public AeroTextBox cTextCaption;
		public AeroPanel cPanel;
		private PictureBox cPicture;
		public AeroButton cBtnCancel;
		public string Caption;
		private ViewControl cView;
		public OBLARIA.Facebook.FacebookService facebookService;
		private Thread thread;
		private FacebookThreadData facebookThreadData;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFacebook));
			this.cBtnCancel = new OBLARIA.Components.AeroButton();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.cBtnPost = new OBLARIA.Components.AeroButton();
			this.cWaitingBar = new OBLARIA.Components.AeroWaitingBar();
			this.lblCaption = new OBLARIA.Components.AeroLabel();
			this.picFBLogo = new System.Windows.Forms.PictureBox();
			this.cCheck = new OBLARIA.Components.AeroCheckBox();
			this.aeroTableLayoutPanel1 = new OBLARIA.Components.AeroTableLayoutPanel();
			this.aeroLabel2 = new OBLARIA.Components.AeroLabel();
			this.aeroLabel3 = new OBLARIA.Components.AeroLabel();
			this.cPanel = new OBLARIA.Components.AeroPanel();
			this.cPicture = new System.Windows.Forms.PictureBox();
			this.cTextCaption = new OBLARIA.Components.AeroTextBox();
			((System.ComponentModel.ISupportInitialize)(this.cBtnCancel)).BeginInit();
			this.flowLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cBtnPost)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cWaitingBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblCaption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picFBLogo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cCheck)).BeginInit();
			this.aeroTableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.aeroLabel2)).BeginInit();
			this.aeroLabel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.aeroLabel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cPanel)).BeginInit();
			this.cPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cPicture)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cTextCaption)).BeginInit();
			this.SuspendLayout();
			// 
			// cBtnCancel
			// 
			this.cBtnCancel.AutoSize = true;
			this.cBtnCancel.bAero = false;
			this.cBtnCancel.bFixedWidth = false;
			this.cBtnCancel.DesignSize = new System.Drawing.Size(75, 24);
			this.cBtnCancel.Location = new System.Drawing.Point(108, 3);
			this.cBtnCancel.MinimumSize = new System.Drawing.Size(75, 24);
			this.cBtnCancel.Name = "cBtnCancel";
			this.cBtnCancel.Padding = new System.Windows.Forms.Padding(3);
			this.cBtnCancel.RootElement.MinSize = new System.Drawing.Size(75, 24);
			this.cBtnCancel.RootElement.Padding = new System.Windows.Forms.Padding(3);
			this.cBtnCancel.Size = new System.Drawing.Size(75, 24);
			this.cBtnCancel.TabIndex = 8;
			this.cBtnCancel.Text = "Cancel";
			this.cBtnCancel.ThemeName = "ThemeMain";
			this.cBtnCancel.Click += new System.EventHandler(this.cBtnCancel_Click);
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.flowLayoutPanel1.AutoSize = true;
			this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			this.flowLayoutPanel1.Controls.Add(this.cBtnPost);
			this.flowLayoutPanel1.Controls.Add(this.cBtnCancel);
			this.flowLayoutPanel1.Location = new System.Drawing.Point(451, 366);
			this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(186, 30);
			this.flowLayoutPanel1.TabIndex = 9;
			this.flowLayoutPanel1.WrapContents = false;
			// 
			// cBtnPost
			// 
			this.cBtnPost.AutoSize = true;
			this.cBtnPost.bAero = false;
			this.cBtnPost.bFixedWidth = false;
			this.cBtnPost.DesignSize = new System.Drawing.Size(75, 24);
			this.cBtnPost.Location = new System.Drawing.Point(3, 3);
			this.cBtnPost.MinimumSize = new System.Drawing.Size(75, 24);
			this.cBtnPost.Name = "cBtnPost";
			this.cBtnPost.Padding = new System.Windows.Forms.Padding(3);
			this.cBtnPost.RootElement.MinSize = new System.Drawing.Size(75, 24);
			this.cBtnPost.RootElement.Padding = new System.Windows.Forms.Padding(3);
			this.cBtnPost.Size = new System.Drawing.Size(99, 24);
			this.cBtnPost.TabIndex = 1;
			this.cBtnPost.Text = "Post to Facebook";
			this.cBtnPost.ThemeName = "ThemeMain";
			this.cBtnPost.Click += new System.EventHandler(this.btnPost_Click);
			// 
			// cWaitingBar
			// 
			this.aeroTableLayoutPanel1.SetColumnSpan(this.cWaitingBar, 2);
			this.cWaitingBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cWaitingBar.Location = new System.Drawing.Point(68, 369);
			this.cWaitingBar.Name = "cWaitingBar";
			this.cWaitingBar.Size = new System.Drawing.Size(380, 24);
			this.cWaitingBar.TabIndex = 8;
			this.cWaitingBar.Text = "Posting to Facebook...";
			this.cWaitingBar.ThemeName = "ThemeMain";
			this.cWaitingBar.Visible = false;
			this.cWaitingBar.WaitingSpeed = 10;
			// 
			// lblCaption
			// 
			this.lblCaption.bAero = false;
			this.lblCaption.Location = new System.Drawing.Point(65, 34);
			this.lblCaption.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
			this.lblCaption.RootElement.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
			this.lblCaption.Size = new System.Drawing.Size(52, 19);
			this.lblCaption.TabIndex = 3;
			this.lblCaption.Text = "Caption:";
			this.lblCaption.TextWrap = false;
			this.lblCaption.ThemeName = "ThemeMain";
			// 
			// picFBLogo
			// 
			this.picFBLogo.ErrorImage = null;
			this.picFBLogo.Image = ((System.Drawing.Image)(resources.GetObject("picFBLogo.Image")));
			this.picFBLogo.Location = new System.Drawing.Point(11, 34);
			this.picFBLogo.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
			this.picFBLogo.Name = "picFBLogo";
			this.aeroTableLayoutPanel1.SetRowSpan(this.picFBLogo, 4);
			this.picFBLogo.Size = new System.Drawing.Size(48, 48);
			this.picFBLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picFBLogo.TabIndex = 5;
			this.picFBLogo.TabStop = false;
			// 
			// cCheck
			// 
			this.cCheck.AutoSize = false;
			this.cCheck.bHideCheckBox = true;
			this.cCheck.bHideDivider = false;
			this.aeroTableLayoutPanel1.SetColumnSpan(this.cCheck, 4);
			this.cCheck.DesignSize = new System.Drawing.Size(20, 20);
			this.cCheck.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cCheck.EnableKeyMap = true;
			this.cCheck.Location = new System.Drawing.Point(5, 8);
			this.cCheck.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.cCheck.MinimumSize = new System.Drawing.Size(20, 20);
			this.cCheck.Name = "cCheck";
			this.cCheck.Padding = new System.Windows.Forms.Padding(2);
			this.cCheck.RootElement.MinSize = new System.Drawing.Size(20, 20);
			this.cCheck.RootElement.Padding = new System.Windows.Forms.Padding(2);
			this.cCheck.Size = new System.Drawing.Size(629, 20);
			this.cCheck.TabIndex = 6;
			this.cCheck.Text = "Share with your friends. Post your collage on Facebook!";
			this.cCheck.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.cCheck.ThemeName = "ThemeMain";
			((Telerik.WinControls.UI.RadButtonItem)(this.cCheck.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			((Telerik.WinControls.RadItem)(this.cCheck.GetChildAt(0))).Text = "Share with your friends. Post your collage on Facebook!";
			((Telerik.WinControls.RadElement)(this.cCheck.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(2);
			((Telerik.WinControls.RadElement)(this.cCheck.GetChildAt(0))).StretchHorizontally = false;
			((Telerik.WinControls.RadElement)(this.cCheck.GetChildAt(0))).StretchVertically = true;
			// 
			// aeroTableLayoutPanel1
			// 
			this.aeroTableLayoutPanel1.AutoSize = true;
			this.aeroTableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.aeroTableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			this.aeroTableLayoutPanel1.bDoubleBuffered = true;
			this.aeroTableLayoutPanel1.ColumnCount = 4;
			this.aeroTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.aeroTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.aeroTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.aeroTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.aeroTableLayoutPanel1.Controls.Add(this.cCheck, 0, 0);
			this.aeroTableLayoutPanel1.Controls.Add(this.picFBLogo, 0, 1);
			this.aeroTableLayoutPanel1.Controls.Add(this.aeroLabel2, 2, 1);
			this.aeroTableLayoutPanel1.Controls.Add(this.cPanel, 2, 2);
			this.aeroTableLayoutPanel1.Controls.Add(this.cWaitingBar, 1, 6);
			this.aeroTableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 3, 6);
			this.aeroTableLayoutPanel1.Controls.Add(this.lblCaption, 1, 1);
			this.aeroTableLayoutPanel1.Controls.Add(this.cTextCaption, 1, 2);
			this.aeroTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.aeroTableLayoutPanel1.Name = "aeroTableLayoutPanel1";
			this.aeroTableLayoutPanel1.Padding = new System.Windows.Forms.Padding(5);
			this.aeroTableLayoutPanel1.RowCount = 6;
			this.aeroTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.aeroTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.aeroTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.aeroTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.aeroTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.aeroTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.aeroTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.aeroTableLayoutPanel1.Size = new System.Drawing.Size(642, 401);
			this.aeroTableLayoutPanel1.TabIndex = 7;
			this.aeroTableLayoutPanel1.TabStop = true;
			// 
			// aeroLabel2
			// 
			this.aeroLabel2.bAero = false;
			this.aeroLabel2.Controls.Add(this.aeroLabel3);
			this.aeroLabel2.Location = new System.Drawing.Point(321, 34);
			this.aeroLabel2.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
			this.aeroLabel2.Name = "aeroLabel2";
			this.aeroLabel2.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
			this.aeroLabel2.RootElement.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
			this.aeroLabel2.Size = new System.Drawing.Size(54, 19);
			this.aeroLabel2.TabIndex = 24;
			this.aeroLabel2.Text = "Preview:";
			this.aeroLabel2.TextWrap = false;
			this.aeroLabel2.ThemeName = "ThemeMain";
			// 
			// aeroLabel3
			// 
			this.aeroLabel3.bAero = false;
			this.aeroLabel3.Location = new System.Drawing.Point(-184, -4);
			this.aeroLabel3.Name = "aeroLabel3";
			this.aeroLabel3.Padding = new System.Windows.Forms.Padding(3);
			this.aeroLabel3.RootElement.Padding = new System.Windows.Forms.Padding(3);
			this.aeroLabel3.Size = new System.Drawing.Size(88, 22);
			this.aeroLabel3.TabIndex = 3;
			this.aeroLabel3.Text = "Email Address:";
			this.aeroLabel3.TextWrap = false;
			// 
			// cPanel
			// 
			this.cPanel.bAero = false;
			this.cPanel.bAutoSize = false;
			this.aeroTableLayoutPanel1.SetColumnSpan(this.cPanel, 2);
			this.cPanel.Controls.Add(this.cPicture);
			this.cPanel.Location = new System.Drawing.Point(324, 53);
			this.cPanel.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.cPanel.MinimumSize = new System.Drawing.Size(310, 310);
			this.cPanel.Name = "cPanel";
			this.cPanel.RootElement.MinSize = new System.Drawing.Size(310, 310);
			this.aeroTableLayoutPanel1.SetRowSpan(this.cPanel, 4);
			this.cPanel.Size = new System.Drawing.Size(310, 310);
			this.cPanel.TabIndex = 27;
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
			// cTextCaption
			// 
			this.cTextCaption.AcceptsReturn = true;
			this.cTextCaption.bFixedWidth = false;
			this.cTextCaption.DesignRows = 0;
			this.cTextCaption.DesignSize = new System.Drawing.Size(0, 0);
			this.cTextCaption.Location = new System.Drawing.Point(68, 53);
			this.cTextCaption.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.cTextCaption.MinimumSize = new System.Drawing.Size(250, 310);
			this.cTextCaption.Multiline = true;
			this.cTextCaption.Name = "cTextCaption";
			this.cTextCaption.RootElement.MinSize = new System.Drawing.Size(250, 310);
			this.cTextCaption.RootElement.StretchVertically = true;
			this.aeroTableLayoutPanel1.SetRowSpan(this.cTextCaption, 4);
			this.cTextCaption.Size = new System.Drawing.Size(250, 310);
			this.cTextCaption.TabIndex = 12;
			this.cTextCaption.TabStop = false;
			this.cTextCaption.ThemeName = "ThemeMain";
			// 
			// FormFacebook
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ClientSize = new System.Drawing.Size(647, 405);
			this.Controls.Add(this.aeroTableLayoutPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormFacebook";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Post to Facebook";
			this.ThemeName = "ThemeForm";
			((System.ComponentModel.ISupportInitialize)(this.cBtnCancel)).EndInit();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cBtnPost)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cWaitingBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picFBLogo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cCheck)).EndInit();
			this.aeroTableLayoutPanel1.ResumeLayout(false);
			this.aeroTableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.aeroLabel2)).EndInit();
			this.aeroLabel2.ResumeLayout(false);
			this.aeroLabel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.aeroLabel3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cPanel)).EndInit();
			this.cPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cPicture)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cTextCaption)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
