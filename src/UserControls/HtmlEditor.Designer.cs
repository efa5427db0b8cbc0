using System;

using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using mshtml;
using System.Threading;
using System.Collections;
using OBLARIA.RadMarkupEditor;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Primitives;

namespace OBLARIA.UserControls
{
    public partial class HtmlEditor : UserControl, OBLARIA.RadMarkupEditor.IRadMarkupEditor
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private Telerik.WinControls.UI.RadButtonElement radImageButtonElement20;
        private Telerik.WinControls.UI.RadButtonElement hyperlinkButton;
        private Telerik.WinControls.UI.RadButtonElement radButtonElement5;
        public OBLARIA.Components.AeroPanel cPanel;
        private OBLARIA.Components.ButtonColor cBtnFontColor;
        public OBLARIA.Components.AeroCombo cCboFont;
        private OBLARIA.Components.AeroToggleButton cBtnRight;
        private OBLARIA.Components.AeroToggleButton cBtnCenter;
        private OBLARIA.Components.AeroToggleButton cBtnLeft;
        private OBLARIA.Components.AeroToggleButton cBtnUnderline;
        private OBLARIA.Components.AeroToggleButton cBtnItalic;
        private OBLARIA.Components.AeroToggleButton cBtnBold;
        public OBLARIA.Components.AeroCombo cCboFontSize;
        public System.Windows.Forms.FlowLayoutPanel cFlow;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.radImageButtonElement20 = new Telerik.WinControls.UI.RadButtonElement();
            this.hyperlinkButton = new Telerik.WinControls.UI.RadButtonElement();
            this.radButtonElement5 = new Telerik.WinControls.UI.RadButtonElement();
            this.cPanel = new OBLARIA.Components.AeroPanel();
            this.cFlow = new System.Windows.Forms.FlowLayoutPanel();
            this.cCboFont = new OBLARIA.Components.AeroCombo();
            this.cCboFontSize = new OBLARIA.Components.AeroCombo();
            this.cBtnBold = new OBLARIA.Components.AeroToggleButton();
            this.cBtnItalic = new OBLARIA.Components.AeroToggleButton();
            this.cBtnUnderline = new OBLARIA.Components.AeroToggleButton();
            this.cBtnLeft = new OBLARIA.Components.AeroToggleButton();
            this.cBtnCenter = new OBLARIA.Components.AeroToggleButton();
            this.cBtnRight = new OBLARIA.Components.AeroToggleButton();
            this.cBtnFontColor = new OBLARIA.Components.ButtonColor();
            ((System.ComponentModel.ISupportInitialize)(this.cPanel)).BeginInit();
            this.cPanel.SuspendLayout();
            this.cFlow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cCboFont)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cCboFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBtnBold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBtnItalic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBtnUnderline)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBtnLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBtnCenter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBtnRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBtnFontColor)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 66);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(499, 151);
            this.panel1.TabIndex = 1;
            // 
            // radImageButtonElement20
            // 
            this.radImageButtonElement20.Name = "radImageButtonElement20";
            // 
            // hyperlinkButton
            // 
            this.hyperlinkButton.Class = "RibbonBarButtonElement";
            this.hyperlinkButton.FitToSizeMode = Telerik.WinControls.RadFitToSizeMode.FitToParentBounds;
            this.hyperlinkButton.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.hyperlinkButton.Name = "hyperlinkButton";
            this.hyperlinkButton.Padding = new System.Windows.Forms.Padding(5);
            this.hyperlinkButton.ShowBorder = false;
            this.hyperlinkButton.Text = "Link";
            this.hyperlinkButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.hyperlinkButton.ToolTipText = "Hyperlink";
            // 
            // radButtonElement5
            // 
            this.radButtonElement5.Class = "RibbonBarButtonElement";
            this.radButtonElement5.FitToSizeMode = Telerik.WinControls.RadFitToSizeMode.FitToParentBounds;
            this.radButtonElement5.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radButtonElement5.Name = "radButtonElement5";
            this.radButtonElement5.Padding = new System.Windows.Forms.Padding(5);
            this.radButtonElement5.ShowBorder = false;
            this.radButtonElement5.Text = "Link";
            this.radButtonElement5.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.radButtonElement5.ToolTipText = "Hyperlink";
            // 
            // cPanel
            // 
            this.cPanel.bAero = false;
            this.cPanel.bAutoSize = true;
            this.cPanel.Controls.Add(this.cFlow);
            this.cPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.cPanel.Location = new System.Drawing.Point(0, 0);
            this.cPanel.Name = "cPanel";
            this.cPanel.Size = new System.Drawing.Size(499, 66);
            this.cPanel.TabIndex = 2;
            this.cPanel.TabStop = false;
            this.cPanel.ThemeName = "ThemeToolbar";
            // 
            // cFlow
            // 
            this.cFlow.AutoSize = true;
            this.cFlow.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cFlow.BackColor = System.Drawing.Color.Transparent;
            this.cFlow.Controls.Add(this.cCboFont);
            this.cFlow.Controls.Add(this.cCboFontSize);
            this.cFlow.Controls.Add(this.cBtnBold);
            this.cFlow.Controls.Add(this.cBtnItalic);
            this.cFlow.Controls.Add(this.cBtnUnderline);
            this.cFlow.Controls.Add(this.cBtnLeft);
            this.cFlow.Controls.Add(this.cBtnCenter);
            this.cFlow.Controls.Add(this.cBtnRight);
            this.cFlow.Controls.Add(this.cBtnFontColor);
            this.cFlow.Location = new System.Drawing.Point(0, 0);
            this.cFlow.Name = "cFlow";
            this.cFlow.Padding = new System.Windows.Forms.Padding(3);
            this.cFlow.Size = new System.Drawing.Size(477, 34);
            this.cFlow.TabIndex = 0;
            // 
            // cCboFont
            // 
            this.cCboFont.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cCboFont.bFixedWidth = false;
            this.cCboFont.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cCboFont.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cCboFont.DropDownWidth = 180;
            this.cCboFont.DesignSize = new System.Drawing.Size(130, 20);
            this.cCboFont.FormatString = "{0}";
            this.cCboFont.Location = new System.Drawing.Point(6, 6);
            this.cCboFont.MaxDropDownItems = 10;
            this.cCboFont.MinimumSize = new System.Drawing.Size(130, 20);
            this.cCboFont.Name = "cCboFont";
            // 
            // 
            // 
            this.cCboFont.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.cCboFont.RootElement.MinSize = new System.Drawing.Size(130, 20);
            this.cCboFont.Size = new System.Drawing.Size(130, 21);
            this.cCboFont.TabIndex = 33;
            this.cCboFont.TabStop = false;
            this.cCboFont.Text = "Font";
            this.cCboFont.ThemeName = "ThemeMain";
            ((Telerik.WinControls.UI.RadComboBoxElement)(this.cCboFont.GetChildAt(0))).DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            ((Telerik.WinControls.UI.RadComboBoxElement)(this.cCboFont.GetChildAt(0))).Text = "Font";
            ((Telerik.WinControls.UI.RadTextBoxElement)(this.cCboFont.GetChildAt(0).GetChildAt(2).GetChildAt(0))).Text = "";
            ((Telerik.WinControls.UI.RadTextBoxElement)(this.cCboFont.GetChildAt(0).GetChildAt(2).GetChildAt(0))).Padding = new System.Windows.Forms.Padding(2, 2, 2, 0);
            // 
            // cCboFontSize
            // 
            this.cCboFontSize.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cCboFontSize.bFixedWidth = false;
            this.cCboFontSize.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cCboFontSize.DesignSize = new System.Drawing.Size(75, 20);
            this.cCboFontSize.FormatString = "{0}";
            this.cCboFontSize.Location = new System.Drawing.Point(142, 6);
            this.cCboFontSize.MaxDropDownItems = 30;
            this.cCboFontSize.MaxLength = 5;
            this.cCboFontSize.MinimumSize = new System.Drawing.Size(75, 20);
            this.cCboFontSize.Name = "cCboFontSize";
            // 
            // 
            // 
            this.cCboFontSize.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.cCboFontSize.RootElement.MinSize = new System.Drawing.Size(75, 20);
            this.cCboFontSize.Size = new System.Drawing.Size(75, 21);
            this.cCboFontSize.TabIndex = 34;
            this.cCboFontSize.TabStop = false;
            this.cCboFontSize.Text = "Size";
            this.cCboFontSize.ThemeName = "ThemeMain";
            // 
            // cBtnBold
            // 
            this.cBtnBold.bAero = false;
            this.cBtnBold.Image = global::OBLARIA.Properties.Resources.bold;
            this.cBtnBold.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cBtnBold.Location = new System.Drawing.Point(223, 6);
            this.cBtnBold.Name = "cBtnBold";
            // 
            // 
            // 
            this.cBtnBold.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.cBtnBold.Size = new System.Drawing.Size(22, 22);
            this.cBtnBold.TabIndex = 35;
            this.cBtnBold.TabStop = false;
            this.cBtnBold.ThemeName = "ThemeToolbar";
            // 
            // cBtnItalic
            // 
            this.cBtnItalic.bAero = false;
            this.cBtnItalic.Image = global::OBLARIA.Properties.Resources.italic;
            this.cBtnItalic.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cBtnItalic.Location = new System.Drawing.Point(251, 6);
            this.cBtnItalic.Name = "cBtnItalic";
            // 
            // 
            // 
            this.cBtnItalic.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.cBtnItalic.Size = new System.Drawing.Size(22, 22);
            this.cBtnItalic.TabIndex = 36;
            this.cBtnItalic.TabStop = false;
            this.cBtnItalic.ThemeName = "ThemeToolbar";
            // 
            // cBtnUnderline
            // 
            this.cBtnUnderline.bAero = false;
            this.cBtnUnderline.Image = global::OBLARIA.Properties.Resources.underline;
            this.cBtnUnderline.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cBtnUnderline.Location = new System.Drawing.Point(279, 6);
            this.cBtnUnderline.Name = "cBtnUnderline";
            // 
            // 
            // 
            this.cBtnUnderline.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.cBtnUnderline.Size = new System.Drawing.Size(22, 22);
            this.cBtnUnderline.TabIndex = 37;
            this.cBtnUnderline.TabStop = false;
            this.cBtnUnderline.ThemeName = "ThemeToolbar";
            // 
            // cBtnLeft
            // 
            this.cBtnLeft.bAero = false;
            this.cBtnLeft.Image = global::OBLARIA.Properties.Resources.left;
            this.cBtnLeft.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cBtnLeft.Location = new System.Drawing.Point(307, 6);
            this.cBtnLeft.Name = "cBtnLeft";
            // 
            // 
            // 
            this.cBtnLeft.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.cBtnLeft.Size = new System.Drawing.Size(22, 22);
            this.cBtnLeft.TabIndex = 38;
            this.cBtnLeft.TabStop = false;
            this.cBtnLeft.ThemeName = "ThemeToolbar";
            // 
            // cBtnCenter
            // 
            this.cBtnCenter.bAero = false;
            this.cBtnCenter.Image = global::OBLARIA.Properties.Resources.center;
            this.cBtnCenter.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cBtnCenter.Location = new System.Drawing.Point(335, 6);
            this.cBtnCenter.Name = "cBtnCenter";
            // 
            // 
            // 
            this.cBtnCenter.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.cBtnCenter.Size = new System.Drawing.Size(22, 22);
            this.cBtnCenter.TabIndex = 39;
            this.cBtnCenter.TabStop = false;
            this.cBtnCenter.ThemeName = "ThemeToolbar";
            // 
            // cBtnRight
            // 
            this.cBtnRight.bAero = false;
            this.cBtnRight.Image = global::OBLARIA.Properties.Resources.right;
            this.cBtnRight.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cBtnRight.Location = new System.Drawing.Point(363, 6);
            this.cBtnRight.Name = "cBtnRight";
            // 
            // 
            // 
            this.cBtnRight.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.cBtnRight.Size = new System.Drawing.Size(22, 22);
            this.cBtnRight.TabIndex = 40;
            this.cBtnRight.TabStop = false;
            this.cBtnRight.ThemeName = "ThemeToolbar";
            // 
            // cBtnFontColor
            // 
            this.cBtnFontColor.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cBtnFontColor.bAero = false;
            this.cBtnFontColor.color = System.Drawing.Color.Empty;
            this.cBtnFontColor.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.cBtnFontColor.DesignSize = new System.Drawing.Size(80, 20);
            this.cBtnFontColor.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cBtnFontColor.Location = new System.Drawing.Point(391, 7);
            this.cBtnFontColor.MinimumSize = new System.Drawing.Size(80, 20);
            this.cBtnFontColor.Name = "cBtnFontColor";
            // 
            // 
            // 
            this.cBtnFontColor.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.cBtnFontColor.RootElement.MinSize = new System.Drawing.Size(80, 20);
            this.cBtnFontColor.Size = new System.Drawing.Size(80, 20);
            this.cBtnFontColor.TabIndex = 41;
            this.cBtnFontColor.TabStop = false;
            this.cBtnFontColor.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cBtnFontColor.ThemeName = "ThemeMain";
            // 
            // HtmlEditor
            // 
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.cPanel);
            this.Name = "HtmlEditor";
            this.Size = new System.Drawing.Size(499, 217);
            ((System.ComponentModel.ISupportInitialize)(this.cPanel)).EndInit();
            this.cPanel.ResumeLayout(false);
            this.cPanel.PerformLayout();
            this.cFlow.ResumeLayout(false);
            this.cFlow.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cCboFont)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cCboFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBtnBold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBtnItalic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBtnUnderline)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBtnLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBtnCenter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBtnRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBtnFontColor)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


        public event HTMLEventHandler HtmlChanged;

        private string previousHTML = "";
        private string editorDisplayStyle = "font-family: " + SystemFonts.MessageBoxFont.FontFamily.Name + "; font-size: 12pt; color: #000000";
        private delegate void DelegateSetFontFromThread(ThreadFontData td);
        private static volatile System.Collections.ArrayList aThreadFontData = new System.Collections.ArrayList();
        private static volatile System.Threading.Thread thread = null;
        private static volatile bool bThreadStarted = false;
        private static volatile bool bThreadFinished = false;
        private static volatile int ThreadStartIndex = 0;
        private static volatile int ThreadEndIndex = 0;
        private string _fontFamily = "";
        private string _fontSize = "";
        private string _fontColor = "";

        private EditStackCommand undo;
        private EditStackCommand redo;
        private HtmlCommandWithValue bold;
        private HtmlCommandWithValue italic;
        private HtmlCommandWithValue underline;
        private HtmlCommand cut;
        private HtmlCommand copy;
        private HtmlCommand paste;
        private HtmlCommand delete;
        private HtmlCommandWithValue horizontalAlignmentLeft;
        private HtmlCommandWithValue horizontalAlignmentCenter;
        private HtmlCommandWithValue horizontalAlignmentRight;
        private RealFontSizeCommand fontSize;
        private HtmlCommandWithValue fontName;
        private ColorCommand foreColor;
        private ColorCommand backColor;
        private HtmlCommand newLine;
        private DesignView designView;
        private bool bSuspendEvents;

        public HtmlEditor()
        {
            try
            {
                InitializeComponent();

                cPanel.OnShowing += new EventHandler(cPanel_OnShowing);
                cCboFont.ComboBoxElement.TextBoxElement.TextBoxItem.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                ((Telerik.WinControls.UI.RadScrollViewer)(cCboFont.ComboBoxElement.ListBoxElement)).Scroll += new RadScrollPanelHandler(ListBoxElement_Scroll);

                designView = new DesignView(this);
                designView.Dock = System.Windows.Forms.DockStyle.Fill;
                panel1.Controls.Add(designView);

                InitializeFormatCommands();

                designView.DocumentCompleted +=
                    new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(designView_DocumentCompleted);
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }

        private void cPanel_OnShowing(object sender, EventArgs e)
        {
            try
            {
                BorderPrimitive x = (BorderPrimitive)cPanel.RootElement.Children[0].Children[1];
                x.LeftWidth = 0f;
                x.RightWidth = 0f;
                x.TopWidth = 0f;
                bSuspendEvents = true;
                SetFontColor();
                bSuspendEvents = false;
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }

        void designView_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                designView.KeyUp += new System.Windows.Forms.KeyEventHandler(UpdateText);
                designView.MouseUp += new System.Windows.Forms.MouseEventHandler(UpdateText);
                designView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(Body_KeyPress);
                designView.SelectionChanged += new EventHandler(UpdateToolbar);

                LoadFontNames();

                LoadFontSizes();

                SetFontColor();

                SetFontFamily();

                SetFontSize();

                cBtnBold.Click += new EventHandler(cBtnBold_Click);
                cBtnItalic.Click += new EventHandler(cBtnItalic_Click);
                cBtnUnderline.Click += new EventHandler(cBtnUnderline_Click);
                cBtnLeft.Click += new EventHandler(cBtnLeft_Click);
                cBtnCenter.Click += new EventHandler(cBtnCenter_Click);
                cBtnRight.Click += new EventHandler(cBtnRight_Click);
                cBtnFontColor.ColorChanged += new OBLARIA.Components.ButtonColor.ColorEventHandler(cBtnFontColor_ColorChanged);
                cCboFont.SelectedIndexChanged += new EventHandler(cCboFont_SelectedIndexChanged);
                cCboFontSize.SelectedIndexChanged += new EventHandler(cCboFontSize_SelectedIndexChanged);
                cCboFontSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(cCboFontSize_KeyPress);
                cCboFontSize.KeyDown +=new KeyEventHandler(cCboFontSize_KeyDown);
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }

        private void cCboFont_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (bSuspendEvents)
                    return;
                _fontFamily = ((RadComboBoxItem)cCboFont.SelectedItem).Text;
                UpdateText();
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }

        private void SetFontFamily()
        {
            try
            {
                bSuspendEvents = true;
                RadComboBoxItem item = cCboFont.FindItemExact(_fontFamily);
                if (item == null)
                {
                    cCboFont.SelectedIndex = -1;
                    cCboFont.Text = _fontFamily;
                }
                else
                {
                    cCboFont.SelectedItem = item;
                }
                bSuspendEvents = false;
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }

        private void cCboFontSize_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if ((e.KeyValue >= (int)Keys.D0 && e.KeyValue <= (int)Keys.D9) || e.KeyValue == (int)Keys.Back || e.KeyValue == (int)Keys.Delete || e.KeyValue == (int)Keys.OemPeriod 
                    || e.KeyValue == (int)Keys.Enter || e.KeyValue == (int)Keys.Left || e.KeyValue == (int)Keys.Right)
                    e.SuppressKeyPress = false;
                else
                    e.SuppressKeyPress = true;
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }

        private void cCboFontSize_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    double nValue;
                    if (double.TryParse(cCboFontSize.Text, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, Program.cultureUS, out nValue))
                    {
                        bSuspendEvents = true;
                        if (nValue < 6.0)
                        {
                            nValue = 6.0;
                        }
                        cCboFontSize.Text = nValue.ToString();
                        _fontSize = nValue + "pt";
                        UpdateText();
                        bSuspendEvents = false;
                    }
                }
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }

        private void cCboFontSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (bSuspendEvents)
                    return;

                if (cCboFontSize.SelectedIndex == 0)
                {
                    _fontSize = "";
                }
                else
                {
                    _fontSize = cCboFontSize.SelectedText.Trim() + "pt";
                }
                UpdateText();
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }

        private void SetFontSize()
        {
            try
            {
                bSuspendEvents = true;
                if (string.IsNullOrEmpty(_fontSize))
                {
                    cCboFontSize.SelectedIndex = 0;
                    bSuspendEvents = false;
                    return;
                }
                string fontSize = _fontSize.Replace("pt", "");
                RadComboBoxItem item = cCboFontSize.FindItemExact(fontSize);
                if (item == null)
                {
                    cCboFontSize.SelectedIndex = -1;
                    cCboFontSize.Text = fontSize;
                }
                else
                {
                    cCboFontSize.SelectedItem = item;
                }
                bSuspendEvents = false;
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }

        public void SetFontSizeString(string fontSizeString)
        {
            try
            {
                bSuspendEvents = true;
                _fontSize = fontSizeString + "pt";
                cCboFontSize.SelectedIndex = -1;
                cCboFontSize.Text = fontSizeString;
                bSuspendEvents = false;
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }

        private void LoadFontSizes()
        {
            try
            {
                cCboFontSize.Items.Add(new RadComboBoxItem("AutoSize"));
                int[] fontSizes = { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 };

                for (int i = 0; i < fontSizes.Length; i++)
                {
                    cCboFontSize.Items.AddRange(new RadComboBoxItem[] { new RadComboBoxItem(fontSizes[i].ToString()) });
                }
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }

        void cBtnFontColor_ColorChanged(System.Drawing.Color color, bool bDragging)
        {
            try
            {
                if (bSuspendEvents)
                    return;

                _fontColor = System.Drawing.ColorTranslator.ToHtml(color);
                UpdateText();
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }

        private void SetFontColor()
        {
            try
            {
                cBtnFontColor.color = System.Drawing.ColorTranslator.FromHtml(_fontColor);
            }
            catch
            {
                cBtnFontColor.color = System.Drawing.Color.Black;
            }
        }

        private void UpdateText()
        {
            try
            {
                UpdateText(null, null);
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }

        private void UpdateText(object sender, EventArgs e)
        {
            try
            {
                int selectionStart = designView.SelectionStart;
                int selectionLength = designView.SelectionLength;
                string html = designView.Value;
                designView.SelectionStart = selectionStart;
                designView.SelectionLength = selectionLength;

                if (previousHTML != html && HtmlChanged != null)
                {
                    if (html == "")
                    {
                        html = SetDefaultHTML();
                    }
                    CheckForBlankText(ref html);
                    App_Code.ParseHtml.ReplaceSpanStyle(ref html, GetCurrentSpanStyle());
                    HtmlChanged("<html>" + html.Replace("&nbsp;", " ") + "</html>");
                }
                previousHTML = html;
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }

        private string GetCurrentSpanStyle()
        {
            try
            {
                string spanStyle = "font-family: " + _fontFamily;
                if (!string.IsNullOrEmpty(_fontSize))
                {
                    spanStyle += "; font-size: " + _fontSize;
                }
                spanStyle += "; color: " + _fontColor;
                return spanStyle;
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
                return "";
            }
        }

        private void CheckForBlankText(ref string html)
        {
            try
            {
                if (string.IsNullOrEmpty(designView.Text))
                {
                    int index = html.IndexOf(">");
                    if (index != -1)
                    {
                        html = html.Insert(index + 1, " ");
                    }

                    designView.SelectAll();
                }
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }

        private string SetDefaultHTML()
        {
            try
            {
                mshtml.IHTMLElement input = designView.DomDocument.createElement("SPAN");
                mshtml.IHTMLElement bodyElement = designView.DomDocument.body;
                input.style.fontFamily = _fontFamily;
                input.style.fontSize = _fontSize;
                input.style.color = _fontColor;
                ((mshtml.IHTMLDOMNode)bodyElement).firstChild.appendChild((mshtml.IHTMLDOMNode)input);

                return designView.Value;
            }
            catch(Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
                return "";
            }
        }

        private string _value;
        public string Value
        {
            get { return _value; }
            set
            {
                try
                {
                    string val = value;
                    if(string.IsNullOrEmpty(val))
                        return;
                    string spanStyle = App_Code.ParseHtml.ReplaceSpanStyle(ref val, editorDisplayStyle);
                    _fontFamily = App_Code.ParseHtml.GetFontFamily(spanStyle);
                    _fontSize = App_Code.ParseHtml.GetFontSizeString(spanStyle);
                    _fontColor = App_Code.ParseHtml.GetFontColor(spanStyle);
                    _value = val;
                    designView.Value = val;
                    previousHTML = val;
                }
                catch (Exception ex)
                {
                    OBLARIA.App_Code.Messages.ShowErrorForm(ex);
                }
            }
        }

        private void UpdateToolbar(object sender, EventArgs e)
        {
            try
            {
                bSuspendEvents = true;
                SetFontColor();
                SetFontFamily();
                SetFontSize();
                cBtnBold.ToggleState = (bool)bold.Value ? ToggleState.On : ToggleState.Off;
                cBtnItalic.ToggleState = (bool)italic.Value ? ToggleState.On : ToggleState.Off;
                cBtnUnderline.ToggleState = (bool)underline.Value ? ToggleState.On : ToggleState.Off;
                cBtnLeft.ToggleState = (bool)horizontalAlignmentLeft.Value ? ToggleState.On : ToggleState.Off;
                cBtnRight.ToggleState = (bool)horizontalAlignmentRight.Value ? ToggleState.On : ToggleState.Off;
                cBtnCenter.ToggleState = (bool)horizontalAlignmentCenter.Value ? ToggleState.On : ToggleState.Off;
                bSuspendEvents = false;
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }

        private void Body_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    e.Handled = true;
                    newLine.Execute();
                    UpdateText();
                }
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }

        private void cBtnRight_Click(object sender, EventArgs e)
        {
            try
            {
                horizontalAlignmentRight.Execute();
                cBtnLeft.ToggleState = ToggleState.Off;
                cBtnCenter.ToggleState = ToggleState.Off;
                designView.Focus();
                UpdateText();
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }

        private void cBtnCenter_Click(object sender, EventArgs e)
        {
            try
            {
                horizontalAlignmentCenter.Execute();
                cBtnLeft.ToggleState = ToggleState.Off;
                cBtnRight.ToggleState = ToggleState.Off;
                designView.Focus();
                UpdateText();
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }

        private void cBtnLeft_Click(object sender, EventArgs e)
        {
            try
            {
                horizontalAlignmentLeft.Execute();
                cBtnCenter.ToggleState = ToggleState.Off;
                cBtnRight.ToggleState = ToggleState.Off;
                designView.Focus();
                UpdateText();
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }

        private void cBtnUnderline_Click(object sender, EventArgs e)
        {
            try
            {
                underline.Execute();
                designView.Focus();
                UpdateText();
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }

        private void cBtnItalic_Click(object sender, EventArgs e)
        {
            try
            {
                italic.Execute();
                designView.Focus();
                UpdateText();
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }

        private void cBtnBold_Click(object sender, EventArgs e)
        {
            try
            {
                bold.Execute();
                designView.Focus();
                UpdateText();
            }
            catch(Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }

        private void InitializeFormatCommands()
        {
            try
            {
                undo = new EditStackCommand("Undo", this);
                redo = new EditStackCommand("Redo", this);
                bold = new HtmlCommandWithValue("Bold", this);
                italic = new HtmlCommandWithValue("Italic", this);
                underline = new HtmlCommandWithValue("Underline", this);
                cut = new ClipboardCommand("Cut", this);
                copy = new ClipboardCommand("Copy", this);
                paste = new ClipboardCommand("Paste", this);
                delete = new ClipboardCommand("Delete", this);
                horizontalAlignmentLeft = new HtmlCommandWithValue("JustifyLeft", this);
                horizontalAlignmentCenter = new HtmlCommandWithValue("JustifyCenter", this);
                horizontalAlignmentRight = new HtmlCommandWithValue("JustifyRight", this);
                fontSize = new RealFontSizeCommand(this, designView.EditableElement);
                fontName = new HtmlCommandWithValue("FontName", this);
                foreColor = new ColorCommand("ForeColor", this);
                backColor = new ColorCommand("BackColor", this);
                newLine = new NewLineCommand(this);
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }

        public void SetToolbarPanelTheme(string theme)
        {
            try
            {
                cPanel.ThemeName = theme;
                BorderPrimitive x = (BorderPrimitive)cPanel.PanelElement.Children[1];
                x.TopWidth = 0f;
                x.LeftWidth = 0f;
                x.RightWidth = 0f;
                x.BottomWidth = 0f;
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }

        public void InvokeUpdateUI()
        {
            try
            {
                var readyState = designView.ReadyState;
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }

        public void ChangeModeInternal(EditorMode em)
        { }

        public void InsertHtml(string html)
        {
            try
            {
                designView.InsertHtml(html);
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }

        public mshtml.IHTMLDocument2 DesignViewDomDocument
        {
            get { return designView.DomDocument; }
        }

        private void LoadFontNames()
        {
            try
            {
                foreach (System.Drawing.FontFamily ff in System.Drawing.FontFamily.Families)
                {
                    RadComboBoxItem item = new RadComboBoxItem(ff.Name);
                    item.MinSize = new Size(0, 30);
                    item.MaxSize = new Size(0, 30);
                    item.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    cCboFont.Items.Add(item);
                    aThreadFontData.Add(new ThreadFontData(item, this));
                }
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }

        void ListBoxElement_Scroll(object sender, ScrollPanelEventArgs args)
        {
            try
            {
                if (bThreadFinished)
                    return;
                int nStartIndex = -1;
                int nEndIndex = -1;
                for (int i = 0; i < aThreadFontData.Count; i++)
                {
                    ThreadFontData td = (ThreadFontData)aThreadFontData[i];
                    if (td.item.Parent != null && !td.bFontLoaded)
                    {
                        if (nStartIndex == -1)
                            nStartIndex = i;
                        nEndIndex = i;
                    }
                }
                if (nStartIndex == -1 || nEndIndex == -1)
                {
                    return;
                }
                ThreadStartIndex = nStartIndex;
                ThreadEndIndex = nEndIndex;
                if (bThreadStarted)
                    return;
                bThreadStarted = true;
                thread = new Thread(LoadFonts);
                thread.IsBackground = true;
                thread.Start();
            }
            catch(Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }

        private static void LoadFonts()
        {
            try
            {
                int nStartIndex = ThreadStartIndex;
                int nEndIndex = ThreadEndIndex;
                int nIndex = ThreadStartIndex;
                bool bLoadItemsAbove = true;
                while (true)
                {
                    ThreadFontData td = (ThreadFontData)aThreadFontData[nIndex];
                    if (!td.bFontLoaded)
                    {
                        td.bFontLoaded = true;
                        td.font = CreateFont(td.item.Text);
                        td.editor.SetFontFromThread(td);
                        bLoadItemsAbove = true;
                    }
                    nIndex++;
                    if (nStartIndex != ThreadStartIndex || nEndIndex != ThreadEndIndex)
                    {
                        nStartIndex = ThreadStartIndex;
                        nEndIndex = ThreadEndIndex;
                        nIndex = ThreadStartIndex;
                        bLoadItemsAbove = true;
                        continue;
                    }
                    if (nIndex > (aThreadFontData.Count - 1))
                    {
                        if (!bLoadItemsAbove)
                            break;
                        bLoadItemsAbove = false;
                        nIndex = 0;
                    }
                }
                bThreadFinished = true;
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }

        private static System.Drawing.Font CreateFont(string fontFamily)
        {
            try
            {
                System.Drawing.Font font = null;
                int nFontSize = 18;
                try
                {
                    font = new System.Drawing.Font(fontFamily, (float)nFontSize, System.Drawing.FontStyle.Regular);
                }
                catch
                {
                    try
                    {
                        font = new System.Drawing.Font(fontFamily, (float)nFontSize, System.Drawing.FontStyle.Bold);
                    }
                    catch
                    {
                        try
                        {
                            font = new System.Drawing.Font(fontFamily, (float)nFontSize, System.Drawing.FontStyle.Italic);
                        }
                        catch
                        {
                            try
                            {
                                font = new System.Drawing.Font(fontFamily, (float)nFontSize, System.Drawing.FontStyle.Underline);
                            }
                            catch
                            {
                                try
                                {
                                    font = new System.Drawing.Font(fontFamily, (float)nFontSize, System.Drawing.FontStyle.Strikeout);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
                return font;
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
                return null;
            }
        }

        public void SetFontFromThread(ThreadFontData td)
        {
            try
            {
                if (InvokeRequired)
                    this.Invoke(new DelegateSetFontFromThread(SetFontFromThread), td);
                else
                {
                    if (td.font == null)
                    {
                        cCboFont.Items.Remove(td.item);
                        cCboFont.Invalidate();
                    }
                    else
                    {
                        td.item.Font = td.font;
                        if (td.item.Parent != null)
                        {
                            td.item.Invalidate();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
            }
        }

    }
}
