using System;
using System.Windows.Forms;

namespace OBLARIA.UserControls
{
   partial class ThumbViewer
   {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
            components.Dispose();

         try { base.Dispose(disposing); }
         catch { }
      }

      #region Component Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.cTable = new OBLARIA.Components.AeroTableLayoutPanel();
         this.cPanelSort = new OBLARIA.Components.AeroPanel();
         this.aeroTableLayoutPanel1 = new OBLARIA.Components.AeroTableLayoutPanel();
         this.cLabelSort = new Telerik.WinControls.UI.RadLabel();
         this.cBtnAutoFill = new OBLARIA.Components.AeroButton();
         this.cPanelCategory = new OBLARIA.Components.AeroPanel();
         this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
         this.cLabelType = new Telerik.WinControls.UI.RadLabel();
         this.cComboCategory = new OBLARIA.Components.AeroCombo();
         this.cPanelThumb = new OBLARIA.Components.AeroPanel();
         this.cThumbView = new OBLARIA.Components.ThumbView();
         this.cTable.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.cPanelSort)).BeginInit();
         this.cPanelSort.SuspendLayout();
         this.aeroTableLayoutPanel1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.cLabelSort)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.cBtnAutoFill)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.cPanelCategory)).BeginInit();
         this.cPanelCategory.SuspendLayout();
         this.flowLayoutPanel1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.cLabelType)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.cComboCategory)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.cPanelThumb)).BeginInit();
         this.cPanelThumb.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.cThumbView)).BeginInit();
         this.SuspendLayout();
         // cTable
         this.cTable.bDoubleBuffered = false;
         this.cTable.ColumnCount = 1;
         this.cTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.cTable.Controls.Add(this.cPanelSort, 0, 0);
         this.cTable.Controls.Add(this.cPanelCategory, 0, 1);
         this.cTable.Controls.Add(this.cPanelThumb, 0, 2);
         this.cTable.Dock = System.Windows.Forms.DockStyle.Fill;
         this.cTable.Location = new System.Drawing.Point(0, 0);
         this.cTable.Margin = new System.Windows.Forms.Padding(0);
         this.cTable.Name = "cTable";
         this.cTable.RowCount = 3;
         this.cTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.cTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.cTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.cTable.Size = new System.Drawing.Size(377, 366);
         this.cTable.TabIndex = 6;
         // cPanelSort
         this.cPanelSort.bAero = false;
         this.cPanelSort.bAutoSize = true;
         this.cPanelSort.Controls.Add(this.aeroTableLayoutPanel1);
         this.cPanelSort.Dock = System.Windows.Forms.DockStyle.Fill;
         this.cPanelSort.Location = new System.Drawing.Point(0, 0);
         this.cPanelSort.Margin = new System.Windows.Forms.Padding(0);
         this.cPanelSort.Name = "cPanelSort";
         this.cPanelSort.Size = new System.Drawing.Size(377, 68);
         this.cPanelSort.TabIndex = 3;
         this.cPanelSort.ThemeName = "ThemeMain";
         this.cPanelSort.Visible = false;
         // aeroTableLayoutPanel1
         this.aeroTableLayoutPanel1.AutoSize = true;
         this.aeroTableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.aeroTableLayoutPanel1.bDoubleBuffered = false;
         this.aeroTableLayoutPanel1.ColumnCount = 1;
         this.aeroTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
         this.aeroTableLayoutPanel1.Controls.Add(this.cLabelSort, 0, 0);
         this.aeroTableLayoutPanel1.Controls.Add(this.cBtnAutoFill, 0, 1);
         this.aeroTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
         this.aeroTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
         this.aeroTableLayoutPanel1.Name = "aeroTableLayoutPanel1";
         this.aeroTableLayoutPanel1.RowCount = 2;
         this.aeroTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.aeroTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.aeroTableLayoutPanel1.Size = new System.Drawing.Size(110, 45);
         this.aeroTableLayoutPanel1.TabIndex = 4;
         // cLabelSort
         this.cLabelSort.BackColor = System.Drawing.Color.Transparent;
         this.cLabelSort.Location = new System.Drawing.Point(0, 1);
         this.cLabelSort.Margin = new System.Windows.Forms.Padding(0, 1, 1, 0);
         this.cLabelSort.Name = "cLabelSort";
         this.cLabelSort.Padding = new System.Windows.Forms.Padding(2);
         this.cLabelSort.RootElement.Padding = new System.Windows.Forms.Padding(2);
         this.cLabelSort.Size = new System.Drawing.Size(45, 20);
         this.cLabelSort.TabIndex = 2;
         this.cLabelSort.Text = "Photos";
         this.cLabelSort.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.cLabelSort.ThemeName = "ThemeMain";
         // cBtnAutoFill
         this.cBtnAutoFill.AutoSize = true;
         this.cBtnAutoFill.bAero = false;
         this.cBtnAutoFill.bFixedWidth = false;
         this.cBtnAutoFill.DesignSize = new System.Drawing.Size(102, 20);
         this.cBtnAutoFill.Location = new System.Drawing.Point(5, 21);
         this.cBtnAutoFill.Margin = new System.Windows.Forms.Padding(5, 0, 3, 4);
         this.cBtnAutoFill.MinimumSize = new System.Drawing.Size(102, 20);
         this.cBtnAutoFill.Name = "cBtnAutoFill";
         this.cBtnAutoFill.Padding = new System.Windows.Forms.Padding(1);
         this.cBtnAutoFill.RootElement.MinSize = new System.Drawing.Size(102, 20);
         this.cBtnAutoFill.RootElement.Padding = new System.Windows.Forms.Padding(1);
         this.cBtnAutoFill.Size = new System.Drawing.Size(102, 20);
         this.cBtnAutoFill.TabIndex = 0;
         this.cBtnAutoFill.Text = "AutoFill";
         this.cBtnAutoFill.ThemeName = "ThemeMain";
         // cPanelCategory
         this.cPanelCategory.bAero = false;
         this.cPanelCategory.bAutoSize = true;
         this.cPanelCategory.Controls.Add(this.flowLayoutPanel1);
         this.cPanelCategory.Dock = System.Windows.Forms.DockStyle.Fill;
         this.cPanelCategory.Location = new System.Drawing.Point(0, 68);
         this.cPanelCategory.Margin = new System.Windows.Forms.Padding(0);
         this.cPanelCategory.Name = "cPanelCategory";
         this.cPanelCategory.Size = new System.Drawing.Size(377, 71);
         this.cPanelCategory.TabIndex = 4;
         this.cPanelCategory.ThemeName = "ThemeMain";
         this.cPanelCategory.Visible = false;
         // flowLayoutPanel1
         this.flowLayoutPanel1.AutoSize = true;
         this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.flowLayoutPanel1.Controls.Add(this.cLabelType);
         this.flowLayoutPanel1.Controls.Add(this.cComboCategory);
         this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
         this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
         this.flowLayoutPanel1.Name = "flowLayoutPanel1";
         this.flowLayoutPanel1.Size = new System.Drawing.Size(108, 44);
         this.flowLayoutPanel1.TabIndex = 2;
         this.flowLayoutPanel1.WrapContents = false;
         // cLabelType
         this.cLabelType.BackColor = System.Drawing.Color.Transparent;
         this.cLabelType.Location = new System.Drawing.Point(0, 1);
         this.cLabelType.Margin = new System.Windows.Forms.Padding(0, 1, 1, 0);
         this.cLabelType.Name = "cLabelType";
         this.cLabelType.Padding = new System.Windows.Forms.Padding(2);
         this.cLabelType.RootElement.Padding = new System.Windows.Forms.Padding(2);
         this.cLabelType.Size = new System.Drawing.Size(35, 20);
         this.cLabelType.TabIndex = 0;
         this.cLabelType.Text = "Type";
         this.cLabelType.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.cLabelType.ThemeName = "ThemeMain";
         // cComboCategory
         this.cComboCategory.AutoSize = false;
         this.cComboCategory.bFixedWidth = false;
         this.cComboCategory.DesignSize = new System.Drawing.Size(102, 20);
         this.cComboCategory.DropDownHeight = 300;
         this.cComboCategory.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)(((Telerik.WinControls.UI.SizingMode.RightBottom | Telerik.WinControls.UI.SizingMode.UpDown)
                     | Telerik.WinControls.UI.SizingMode.RightBottom)));
         this.cComboCategory.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
         this.cComboCategory.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
         this.cComboCategory.FormatString = "{0}";
         this.cComboCategory.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.cComboCategory.Location = new System.Drawing.Point(3, 21);
         this.cComboCategory.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
         this.cComboCategory.MaxDropDownItems = 29;
         this.cComboCategory.MinimumSize = new System.Drawing.Size(102, 20);
         this.cComboCategory.Name = "cComboCategory";
         this.cComboCategory.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
         this.cComboCategory.RootElement.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
         this.cComboCategory.RootElement.MinSize = new System.Drawing.Size(102, 20);
         this.cComboCategory.Size = new System.Drawing.Size(102, 20);
         this.cComboCategory.Sorted = Telerik.WinControls.Enumerations.SortStyle.None;
         this.cComboCategory.TabIndex = 1;
         this.cComboCategory.TabStop = false;
         this.cComboCategory.ThemeName = "ThemeMain";
         // cPanelThumb
         this.cPanelThumb.bAero = false;
         this.cPanelThumb.bAutoSize = true;
         this.cPanelThumb.Controls.Add(this.cThumbView);
         this.cPanelThumb.Dock = System.Windows.Forms.DockStyle.Fill;
         this.cPanelThumb.Location = new System.Drawing.Point(0, 139);
         this.cPanelThumb.Margin = new System.Windows.Forms.Padding(0);
         this.cPanelThumb.Name = "cPanelThumb";
         this.cPanelThumb.Padding = new System.Windows.Forms.Padding(2);
         this.cPanelThumb.RootElement.Padding = new System.Windows.Forms.Padding(2);
         this.cPanelThumb.Size = new System.Drawing.Size(377, 227);
         this.cPanelThumb.TabIndex = 5;
         this.cPanelThumb.ThemeName = "ThemeMain";
         // cThumbView
         this.cThumbView.BackColor = System.Drawing.Color.Transparent;
         this.cThumbView.Dock = System.Windows.Forms.DockStyle.Fill;
         this.cThumbView.Location = new System.Drawing.Point(2, 2);
         this.cThumbView.Name = "cThumbView";
         this.cThumbView.Size = new System.Drawing.Size(373, 223);
         this.cThumbView.TabIndex = 8;
         this.cThumbView.Text = "radBaseControl1";
         this.cThumbView.ThemeName = "ThemeMain";
         // ThumbViewer
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
         this.BackColor = System.Drawing.Color.Transparent;
         this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
         this.Controls.Add(this.cTable);
         this.DoubleBuffered = true;
         this.Name = "ThumbViewer";
         this.Size = new System.Drawing.Size(377, 366);
         this.cTable.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.cPanelSort)).EndInit();
         this.cPanelSort.ResumeLayout(false);
         this.cPanelSort.PerformLayout();
         this.aeroTableLayoutPanel1.ResumeLayout(false);
         this.aeroTableLayoutPanel1.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.cLabelSort)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.cBtnAutoFill)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.cPanelCategory)).EndInit();
         this.cPanelCategory.ResumeLayout(false);
         this.cPanelCategory.PerformLayout();
         this.flowLayoutPanel1.ResumeLayout(false);
         this.flowLayoutPanel1.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.cLabelType)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.cComboCategory)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.cPanelThumb)).EndInit();
         this.cPanelThumb.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.cThumbView)).EndInit();
         this.ResumeLayout(false);

      }

      #endregion
   }
}
