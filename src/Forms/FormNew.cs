/*
 * Shows a modal dialog where the user picks a template file and sees a preview of it. The
 * constructor fills the category list with an "All" entry for the Templates folder under the
 * startup path, plus one entry per subfolder. It also points the thumbnail viewer at .oblaria
 * files there, and changing the category restarts the viewer on that folder. Pressing a thumbnail
 * stores its file in path, deserializes the bitmap inside it and centres it in the 300 by 300
 * preview box. OnShown previews the path passed in, and OK or Cancel closes the dialog with path
 * holding the last file previewed.
 */
#region << Using >>
using System;
using System.IO;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;


using log4net;

using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;

using OBLARIA.UserControls;
using OBLARIA.App_Code;
using OBLARIA.Components;
using OBLARIA.Forms;
using OBLARIA.Properties;
#endregion << Using >>

namespace OBLARIA.Forms
{
    public class FormNew : FormAero
    {
        #region << Members >>
        /// <summary>
        /// Starts as the constructor's path and is replaced on every thumbnail press, so it names
        /// the last previewed file when the dialog closes.
        /// </summary>
        public string path;
        /// <summary>
        /// Guards OnLoad so SetFormSize runs only the first time.
        /// </summary>
        private bool bInitialized = false;
        private ViewControl cView;

        private System.ComponentModel.IContainer components = null;
        private ThumbViewer cThumb;
        private AeroLabel cLabelPreview;
        private AeroLabel aeroLabel2;
        private AeroLabel aeroLabel1;
        private AeroTableLayoutPanel cTable;
        private AeroListBox cList;
        private RadScrollablePanelContainer PanelContainer;
        private AeroPanel cPanelPicture;
        private System.Windows.Forms.PictureBox cPicture;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private AeroButton cBtnCancel;
        private AeroButton cBtnOK;
        #endregion << Members >>

        #region << constructor >>
        public FormNew(string _path, ViewControl _cView)
        {
            try
            {
                path = _path;
                cView = _cView;

                base.bModalForm = true;

                InitializeComponent();

                string pathSymbol = System.Windows.Forms.Application.StartupPath + "\\Templates";

                // The "All" entry is added before the folder check, so it exists even when
                // Templates is missing; its value is the root folder itself, and its icon falls
                // back to iconTemplates if All.png cannot be read.
                cList.AddItem("All", GetImage(pathSymbol + @"\All.png"), pathSymbol);
                // Selected before the SelectedIndexChanged handler is attached below, so it does
                // not restart the viewer; the constructor starts the viewer itself.
                cList.SelectedIndex = 0;

                if (Directory.Exists(pathSymbol))
                {
                    string[] paths = Directory.GetDirectories(pathSymbol);

                    foreach (string pathSubDir in paths)
                    {
                        // Version-control folders ending in .svn are not offered as categories.
                        if (pathSubDir.EndsWith(".svn"))
                        {
                            continue;
                        }

                        // Keeps the text after the last separator, e.g. ...\Templates\Shapes gives
                        // Shapes, which also names the category icon Shapes\Shapes.png.
                        string subDirName = pathSubDir.Substring(pathSubDir.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                        cList.AddItem(subDirName, GetImage(pathSubDir + @"\" + subDirName + ".png"), pathSubDir);
                    }
                }

                cList.SelectedIndexChanged += new EventHandler(cList_SelectedIndexChanged);

                cThumb.FileExtensions = new string[] { "oblaria" };
                cThumb.Start(pathSymbol, true);
                cThumb.ThumbMouseDown += cThumb_ThumbMouseDown;
                cThumb.ThumbDoubleClick += cThumb_ThumbDoubleClick;

                cBtnOK.Click += new EventHandler(cBtnOK_Click);
                cBtnCancel.Click += new EventHandler(cBtnCancel_Click);

                cPanelPicture.OnShowing += new EventHandler(cPanelPicture_OnShowing);

                Bitmap bitmapIcon = Resources.iconNew;
                Icon = Icon.FromHandle(bitmapIcon.GetHicon());
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        void cPanelPicture_OnShowing(object sender, EventArgs e)
        {
            try
            {
                // Relies on the panel element's first child being its fill and its second being
                // its border; any other order makes a cast throw, which the catch reports. The
                // fill is hidden and the border gets its left colour and a corner radius of 1.
                BorderPrimitive _border = (BorderPrimitive)cPanelPicture.PanelElement.Children[1];

                FillPrimitive _fill = (FillPrimitive)cPanelPicture.PanelElement.Children[0];
                _fill.Visibility = Telerik.WinControls.ElementVisibility.Hidden;
                _fill.ShouldPaint = false;

                _border.ForeColor = _border.LeftColor;
                _border.Shape = new Telerik.WinControls.RoundRectShape(1);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }
        #endregion << constructor >>

        #region << Methods >>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);

                if (bInitialized == false)
                {
                    bInitialized = true;

                    SetFormSize();
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Sizes the form twice: with SetMinSize(3, 4) to get the opening Size, then with
        /// SetMinSize(1, 1) to get the smaller MinimumSize, so the window opens at the larger size
        /// but can be shrunk down to the smaller one.
        /// </summary>
        private void SetFormSize()
        {
            try
            {
                cThumb.cThumbView.SetMinSize(3, 4);
                cThumb.SetMinSize();

                Size = GetMinimumSize();

                cThumb.cThumbView.SetMinSize(1, 1);
                cThumb.SetMinSize();

                MinimumSize = GetMinimumSize();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        protected override void OnShown(EventArgs e)
        {
            try
            {
                base.OnShown(e);

                // Reuses the press handler with a drop info carrying only the constructor's path,
                // so that file is previewed on open, or a blank white image if it cannot be read.
                ThumbDropInfo dropInfo = new ThumbDropInfo();
                dropInfo.path = path;

                cThumb_ThumbMouseDown(dropInfo);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        private void cList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // With only the "All" entry present there is no other folder to switch to, so the
                // viewer is left as started.
                if (cList.Count < 2)
                {
                    return;
                }

                // SelectedValue is the folder path stored with the item in AddItem.
                cThumb.Start((string)cList.SelectedValue, false);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        private void cThumb_ThumbMouseDown(ThumbDropInfo dropInfo)
        {
            try
            {
                BitmapStream bitmapstream;

                Bitmap bitmap = null;

                // path changes before loading, so a file that fails to load still counts as the
                // selection.
                this.path = dropInfo.path;

                try
                {
                    using (FileStream filestream = File.OpenRead(path))
                    {
                        // TemplateBinder is set as the Binder, so it resolves the serialized type
                        // names while the file is read back as a BitmapStream.
                        BinaryFormatter binaryformatter = new BinaryFormatter { Binder = new TemplateBinder() };
                        bitmapstream = (BitmapStream)binaryformatter.Deserialize(filestream);
                        bitmap = bitmapstream.Bitmap;
                        // The bitmap is kept and then detached from the stream before Dispose, so
                        // the stream no longer holds the image the preview keeps.
                        bitmapstream.SetBitmap(null, false);
                        bitmapstream.Dispose();
                    }
                }
                catch
                {
                }

                // Any read or deserialize failure leaves bitmap null, which is replaced by a blank
                // 300 by 300 white image.
                if (bitmap == null)
                {
                    bitmap = new Bitmap(300, 300);
                    Graphics graphics = Graphics.FromImage(bitmap);
                    graphics.Clear(Color.White);
                    graphics.Dispose();
                }

                cPicture.Image = bitmap;

                SetPictureSize();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        private void cThumb_ThumbDoubleClick(ThumbDropInfo dropInfo)
        {
            try
            {
                // A double-click accepts the template exactly like pressing OK.
                cBtnOK_Click(null, null);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        private void cBtnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it and makes ShowDialog return this
            // value.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void cBtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void SetPictureSize()
        {
            try
            {
                if (cPicture.Image == null)
                {
                    return;
                }

                // The fitted size is centred by splitting the leftover space into equal padding on
                // each side. If AdjustAspectRatio returns 300 by 150 in the 300 by 300 box, the
                // margin is (0, 75), so the stretched image is drawn 300 by 150 with 75 pixels
                // above and below.
                Size sizeIdeal = Size.Round(ViewSupport.AdjustAspectRatio(cPicture.Image.Size, new SizeF(300, 300)));
                Size sizeMargin = new Size((cPicture.Size.Width - sizeIdeal.Width) / 2, (cPicture.Size.Height - sizeIdeal.Height) / 2);

                cPicture.Padding = new System.Windows.Forms.Padding
                (
                    sizeMargin.Width,
                    sizeMargin.Height,
                    sizeMargin.Width,
                    sizeMargin.Height
                );

                cPicture.Invalidate();

            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Reads the whole file into memory and builds the Bitmap from a MemoryStream, so the file
        /// is not held open. Missing or unreadable icons fall back to iconTemplates, which leaves
        /// the outer catch for unexpected errors only.
        /// </summary>
        private Image GetImage(string pathImage)
        {
            try
            {
                Image image;

                try
                {
                    image = new Bitmap(new MemoryStream(File.ReadAllBytes(pathImage)));
                }
                catch
                {
                    image = Resources.iconTemplates;
                }

                return image;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return null;
            }
        }
        #endregion << Methods >>

        #region << Designer >>
        /// <summary>
        /// InitializeComponent never assigns components, so here only the base disposal does any
        /// work.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a four-column table. The category list sits in column 0 spanning rows 1 and 2,
        /// and the thumbnails fill the stretching column 1. The preview panel and the right-to-left
        /// OK/Cancel row span columns 2 and 3.
        /// </summary>
        private void InitializeComponent()
        {
            this.cThumb = new OBLARIA.UserControls.ThumbViewer();
            this.cLabelPreview = new OBLARIA.Components.AeroLabel();
            this.aeroLabel2 = new OBLARIA.Components.AeroLabel();
            this.aeroLabel1 = new OBLARIA.Components.AeroLabel();
            this.cTable = new OBLARIA.Components.AeroTableLayoutPanel();
            this.cList = new OBLARIA.Components.AeroListBox();
            this.cPanelPicture = new OBLARIA.Components.AeroPanel();
            this.cPicture = new System.Windows.Forms.PictureBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.cBtnCancel = new OBLARIA.Components.AeroButton();
            this.cBtnOK = new OBLARIA.Components.AeroButton();
            this.PanelContainer = new Telerik.WinControls.UI.RadScrollablePanelContainer();
            ((System.ComponentModel.ISupportInitialize)(this.cLabelPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aeroLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aeroLabel1)).BeginInit();
            this.cTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cList)).BeginInit();
            this.cList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cPanelPicture)).BeginInit();
            this.cPanelPicture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cPicture)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cBtnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBtnOK)).BeginInit();
            this.SuspendLayout();
            // 
            // cThumb
            // 
            this.cThumb.BackColor = System.Drawing.Color.Transparent;
            this.cThumb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.cThumb.bDrapDrop = false;
            this.cThumb.bShowStatusPanel = false;
            this.cThumb.bShowThumbCategory = false;
            this.cThumb.bStretchThumbnail = false;
            this.cThumb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cThumb.Location = new System.Drawing.Point(79, 26);
            this.cThumb.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.cThumb.Name = "cThumb";
            this.cThumb.parentDockStyle = System.Windows.Forms.DockStyle.None;
            this.cTable.SetRowSpan(this.cThumb, 2);
            this.cThumb.Size = new System.Drawing.Size(375, 449);
            this.cThumb.TabIndex = 13;
            this.cThumb.thumbType = OBLARIA.UserControls.ThumbViewer.ThumbType.Template;
            this.cThumb.bRecursivePath = true;
            // 
            // cLabelPreview
            // 
            this.cLabelPreview.bAero = false;
            this.cTable.SetColumnSpan(this.cLabelPreview, 2);
            this.cLabelPreview.Location = new System.Drawing.Point(458, 6);
            this.cLabelPreview.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.cLabelPreview.Name = "cLabelPreview";
            this.cLabelPreview.Padding = new System.Windows.Forms.Padding(2);
            this.cLabelPreview.RootElement.Padding = new System.Windows.Forms.Padding(2);
            this.cLabelPreview.Size = new System.Drawing.Size(54, 20);
            this.cLabelPreview.TabIndex = 17;
            this.cLabelPreview.Text = "Preview:";
            this.cLabelPreview.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cLabelPreview.TextWrap = false;
            this.cLabelPreview.ThemeName = "ThemeMain";
            // 
            // aeroLabel2
            // 
            this.aeroLabel2.bAero = false;
            this.aeroLabel2.Location = new System.Drawing.Point(77, 6);
            this.aeroLabel2.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.aeroLabel2.Name = "aeroLabel2";
            this.aeroLabel2.Padding = new System.Windows.Forms.Padding(2);
            this.aeroLabel2.RootElement.Padding = new System.Windows.Forms.Padding(2);
            this.aeroLabel2.Size = new System.Drawing.Size(61, 20);
            this.aeroLabel2.TabIndex = 16;
            this.aeroLabel2.Text = "Template:";
            this.aeroLabel2.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.aeroLabel2.TextWrap = false;
            this.aeroLabel2.ThemeName = "ThemeMain";
            // 
            // aeroLabel1
            // 
            this.aeroLabel1.bAero = false;
            this.aeroLabel1.Location = new System.Drawing.Point(6, 6);
            this.aeroLabel1.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.aeroLabel1.Name = "aeroLabel1";
            this.aeroLabel1.Padding = new System.Windows.Forms.Padding(2);
            this.aeroLabel1.RootElement.Padding = new System.Windows.Forms.Padding(2);
            this.aeroLabel1.Size = new System.Drawing.Size(59, 20);
            this.aeroLabel1.TabIndex = 14;
            this.aeroLabel1.Text = "Category:";
            this.aeroLabel1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.aeroLabel1.TextWrap = false;
            this.aeroLabel1.ThemeName = "ThemeMain";
            // 
            // cTable
            // 
            this.cTable.BackColor = System.Drawing.Color.Transparent;
            this.cTable.bDoubleBuffered = true;
            this.cTable.ColumnCount = 4;
            this.cTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.cTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.cTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.cTable.Controls.Add(this.aeroLabel1, 0, 0);
            this.cTable.Controls.Add(this.aeroLabel2, 1, 0);
            this.cTable.Controls.Add(this.cThumb, 1, 1);
            this.cTable.Controls.Add(this.cLabelPreview, 2, 0);
            this.cTable.Controls.Add(this.cList, 0, 1);
            this.cTable.Controls.Add(this.cPanelPicture, 2, 1);
            this.cTable.Controls.Add(this.flowLayoutPanel1, 2, 2);
            this.cTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cTable.Location = new System.Drawing.Point(0, 0);
            this.cTable.Margin = new System.Windows.Forms.Padding(0);
            this.cTable.Name = "cTable";
            this.cTable.Padding = new System.Windows.Forms.Padding(5);
            this.cTable.RowCount = 3;
            this.cTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.cTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.cTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.cTable.Size = new System.Drawing.Size(778, 483);
            this.cTable.TabIndex = 23;
            // 
            // cList
            // 
            this.cList.AutoScroll = true;
            this.cList.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.cList.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.cList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cList.Location = new System.Drawing.Point(8, 26);
            this.cList.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.cList.MinimumSize = new System.Drawing.Size(12, 12);
            this.cList.Name = "cList";
            this.cList.Padding = new System.Windows.Forms.Padding(1);
            // 
            // cList.PanelContainer
            // 
            this.cList.PanelContainer.AutoScroll = true;
            this.cList.PanelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cList.PanelContainer.Location = new System.Drawing.Point(1, 1);
            this.cList.PanelContainer.Name = "PanelContainer";
            this.cList.PanelContainer.Padding = new System.Windows.Forms.Padding(5);
            this.cList.PanelContainer.Size = new System.Drawing.Size(63, 447);
            this.cList.PanelContainer.TabIndex = 0;
            // 
            // 
            // 
            this.cList.RootElement.MinSize = new System.Drawing.Size(12, 12);
            this.cList.RootElement.Padding = new System.Windows.Forms.Padding(1);
            this.cTable.SetRowSpan(this.cList, 2);
            this.cList.SelectedIndex = -1;
            this.cList.SelectedValue = null;
            this.cList.Size = new System.Drawing.Size(65, 449);
            this.cList.TabIndex = 23;
            this.cList.ThemeName = "ThemeMain";
            // 
            // cPanelPicture
            // 
            this.cPanelPicture.bAero = false;
            this.cPanelPicture.bAutoSize = false;
            this.cTable.SetColumnSpan(this.cPanelPicture, 2);
            this.cPanelPicture.Controls.Add(this.cPicture);
            this.cPanelPicture.Location = new System.Drawing.Point(460, 26);
            this.cPanelPicture.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.cPanelPicture.MinimumSize = new System.Drawing.Size(310, 310);
            this.cPanelPicture.Name = "cPanelPicture";
            // 
            // 
            // 
            this.cPanelPicture.RootElement.MinSize = new System.Drawing.Size(310, 310);
            this.cPanelPicture.Size = new System.Drawing.Size(310, 310);
            this.cPanelPicture.TabIndex = 24;
            this.cPanelPicture.ThemeName = "ThemeMain";
            // 
            // cPicture
            // 
            this.cPicture.BackColor = System.Drawing.Color.Transparent;
            this.cPicture.Location = new System.Drawing.Point(5, 5);
            this.cPicture.Name = "cPicture";
            this.cPicture.Size = new System.Drawing.Size(300, 300);
            this.cPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.cPicture.TabIndex = 16;
            this.cPicture.TabStop = false;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cTable.SetColumnSpan(this.flowLayoutPanel1, 2);
            this.flowLayoutPanel1.Controls.Add(this.cBtnCancel);
            this.flowLayoutPanel1.Controls.Add(this.cBtnOK);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(611, 448);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(162, 30);
            this.flowLayoutPanel1.TabIndex = 25;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // cBtnCancel
            // 
            this.cBtnCancel.AutoSize = true;
            this.cBtnCancel.bAero = false;
            this.cBtnCancel.bFixedWidth = false;
            this.cBtnCancel.DesignSize = new System.Drawing.Size(75, 24);
            this.cBtnCancel.Location = new System.Drawing.Point(84, 3);
            this.cBtnCancel.MinimumSize = new System.Drawing.Size(75, 24);
            this.cBtnCancel.Name = "cBtnCancel";
            this.cBtnCancel.Padding = new System.Windows.Forms.Padding(3);
            // 
            // 
            // 
            this.cBtnCancel.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.cBtnCancel.RootElement.MinSize = new System.Drawing.Size(75, 24);
            this.cBtnCancel.RootElement.Padding = new System.Windows.Forms.Padding(3);
            this.cBtnCancel.Size = new System.Drawing.Size(75, 24);
            this.cBtnCancel.TabIndex = 18;
            this.cBtnCancel.Text = "Cancel";
            this.cBtnCancel.ThemeName = "ThemeMain";
            // 
            // cBtnOK
            // 
            this.cBtnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.cBtnOK.AutoSize = true;
            this.cBtnOK.bAero = false;
            this.cBtnOK.bFixedWidth = false;
            this.cBtnOK.DesignSize = new System.Drawing.Size(75, 24);
            this.cBtnOK.Location = new System.Drawing.Point(3, 3);
            this.cBtnOK.MinimumSize = new System.Drawing.Size(75, 24);
            this.cBtnOK.Name = "cBtnOK";
            this.cBtnOK.Padding = new System.Windows.Forms.Padding(3);
            // 
            // 
            // 
            this.cBtnOK.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.cBtnOK.RootElement.MinSize = new System.Drawing.Size(75, 24);
            this.cBtnOK.RootElement.Padding = new System.Windows.Forms.Padding(3);
            this.cBtnOK.Size = new System.Drawing.Size(75, 24);
            this.cBtnOK.TabIndex = 19;
            this.cBtnOK.Text = "OK";
            this.cBtnOK.ThemeName = "ThemeMain";
            // 
            // PanelContainer
            // 
            this.PanelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelContainer.Location = new System.Drawing.Point(1, 1);
            this.PanelContainer.Name = "PanelContainer";
            this.PanelContainer.Size = new System.Drawing.Size(98, 98);
            this.PanelContainer.TabIndex = 0;
            // 
            // FormNew
            // 
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(778, 483);
            this.Controls.Add(this.cTable);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNew";
            this.ShowInTaskbar = false;
            this.Text = "New Template";
            this.ThemeName = "ThemeForm";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.cLabelPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aeroLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aeroLabel1)).EndInit();
            this.cTable.ResumeLayout(false);
            this.cTable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cList)).EndInit();
            this.cList.ResumeLayout(false);
            this.cList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cPanelPicture)).EndInit();
            this.cPanelPicture.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cPicture)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cBtnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBtnOK)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion << Designer >>
    }
}
