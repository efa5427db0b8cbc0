namespace OBLARIA.Forms
{
    partial class FormMain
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
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.menuFile = new Telerik.WinControls.UI.RadMenuItem();
            this.menuNew = new Telerik.WinControls.UI.RadMenuItem();
            this.menuOpen = new Telerik.WinControls.UI.RadMenuItem();
            this.menuSave = new Telerik.WinControls.UI.RadMenuItem();
            this.menuSaveAs = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem7 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.menuSaveAsImage = new Telerik.WinControls.UI.RadMenuItem();
            this.menuSaveAsTemplate = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem1 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.menuPrint = new Telerik.WinControls.UI.RadMenuItem();
            this.menuPageSetup = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem2 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.menuExit = new Telerik.WinControls.UI.RadMenuItem();
            this.menuEdit = new Telerik.WinControls.UI.RadMenuItem();
            this.menuUndo = new Telerik.WinControls.UI.RadMenuItem();
            this.menuRedo = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem9 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.menuCut = new Telerik.WinControls.UI.RadMenuItem();
            this.menuCopy = new Telerik.WinControls.UI.RadMenuItem();
            this.menuPaste = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem5 = new Telerik.WinControls.UI.RadMenuItem();
            this.menuPastePhoto = new Telerik.WinControls.UI.RadMenuItem();
            this.menuPasteFrame = new Telerik.WinControls.UI.RadMenuItem();
            this.menuPasteMask = new Telerik.WinControls.UI.RadMenuItem();
            this.menuPasteShadow = new Telerik.WinControls.UI.RadMenuItem();
            this.menuPasteEffect = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem4 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.radMenuItem6 = new Telerik.WinControls.UI.RadMenuItem();
            this.menuClearPhoto = new Telerik.WinControls.UI.RadMenuItem();
            this.menuClearFrame = new Telerik.WinControls.UI.RadMenuItem();
            this.menuClearMask = new Telerik.WinControls.UI.RadMenuItem();
            this.menuClearShadow = new Telerik.WinControls.UI.RadMenuItem();
            this.menuClearEffect = new Telerik.WinControls.UI.RadMenuItem();
            this.menuDelete = new Telerik.WinControls.UI.RadMenuItem();
            this.menuView = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem39 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem40 = new Telerik.WinControls.UI.RadMenuItem();
            this.menuDesign = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem11 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem12 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem10 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.radMenuItem28 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem11 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.radMenuItem29 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem35 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem36 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem12 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.radMenuItem37 = new Telerik.WinControls.UI.RadMenuItem();
            this.menuShare = new Telerik.WinControls.UI.RadMenuItem();
            this.menuEmail = new Telerik.WinControls.UI.RadMenuItem();
            this.menuFacebook = new Telerik.WinControls.UI.RadMenuItem();
            this.menuCommunity = new Telerik.WinControls.UI.RadMenuItem();
            this.menuCollageMall = new Telerik.WinControls.UI.RadMenuItem();
            this.menuHelp = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem21 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem5 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.radBradavik = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem6 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.radMenuItem23 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem2 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem7 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem8 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem9 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem10 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem13 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem14 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem15 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem16 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem17 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem18 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem25 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuComboItem1 = new Telerik.WinControls.UI.RadMenuComboItem();
            this.radComboBoxItem1 = new Telerik.WinControls.UI.RadComboBoxItem();
            this.radComboBoxItem2 = new Telerik.WinControls.UI.RadComboBoxItem();
            this.radComboBoxItem3 = new Telerik.WinControls.UI.RadComboBoxItem();
            this.radMenuItem27 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem30 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem31 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem32 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem33 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem34 = new Telerik.WinControls.UI.RadMenuItem();
            this.radThemeManager1 = new Telerik.WinControls.RadThemeManager();
            this.cMenu = new Telerik.WinControls.UI.RadMenu();
            this.menuBuyNow = new Telerik.WinControls.UI.RadMenuItem();
            this.cView = new OBLARIA.Components.ViewControl();
            this.cVScroll = new OBLARIA.Components.AeroScrollBar();
            this.cHScroll = new OBLARIA.Components.AeroScrollBar();
            this.cDockLeft = new OBLARIA.Components.DockBar();
            this.cPanel = new OBLARIA.Components.AeroPanelBar();
            this.ePanelTemplate = new Telerik.WinControls.UI.RadPanelBarGroupElement();
            this.cThumbTemplate = new OBLARIA.UserControls.ThumbViewer();
            this.ePanelBackground = new Telerik.WinControls.UI.RadPanelBarGroupElement();
            this.cThumbBackground = new OBLARIA.UserControls.ThumbViewer();
            this.ePanelClipart = new Telerik.WinControls.UI.RadPanelBarGroupElement();
            this.cThumbClipart = new OBLARIA.UserControls.ThumbViewer();
            this.ePanelFrame = new Telerik.WinControls.UI.RadPanelBarGroupElement();
            this.cThumbFrame = new OBLARIA.UserControls.ThumbViewer();
            this.ePanelMask = new Telerik.WinControls.UI.RadPanelBarGroupElement();
            this.cThumbMask = new OBLARIA.UserControls.ThumbViewer();
            this.ePanelEffect = new Telerik.WinControls.UI.RadPanelBarGroupElement();
            this.cThumbEffect = new OBLARIA.UserControls.ThumbViewer();
            this.cDockRight = new OBLARIA.Components.DockBar();
            this.cThumbPhoto = new OBLARIA.UserControls.ThumbViewer();
            this.cDockThumb = new OBLARIA.Components.DockBar();
            this.cFolderExplorer = new OBLARIA.UserControls.FolderExplorer();
            this.cToolDesign = new OBLARIA.UserControls.ToolbarDesign();
            this.cToolMain = new OBLARIA.UserControls.ToolbarMain();
            this.cToolStatus = new OBLARIA.UserControls.ToolBarStatus();
            ((System.ComponentModel.ISupportInitialize)(this.radMenuComboItem1.ComboBoxElement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cView)).BeginInit();
            this.cView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cVScroll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cHScroll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cDockLeft)).BeginInit();
            this.cDockLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cPanel)).BeginInit();
            this.cPanel.SuspendLayout();
            this.ePanelTemplate.ContentPanel.SuspendLayout();
            this.ePanelBackground.ContentPanel.SuspendLayout();
            this.ePanelClipart.ContentPanel.SuspendLayout();
            this.ePanelFrame.ContentPanel.SuspendLayout();
            this.ePanelMask.ContentPanel.SuspendLayout();
            this.ePanelEffect.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDockRight)).BeginInit();
            this.cDockRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDockThumb)).BeginInit();
            this.cDockThumb.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuFile
            // 
            this.menuFile.ClickMode = Telerik.WinControls.ClickMode.Press;
            this.menuFile.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.menuNew,
            this.menuOpen,
            this.menuSave,
            this.menuSaveAs,
            this.radMenuSeparatorItem7,
            this.menuSaveAsImage,
            this.menuSaveAsTemplate,
            this.radMenuSeparatorItem1,
            this.menuPrint,
            this.menuPageSetup,
            this.radMenuSeparatorItem2,
            this.menuExit});
            this.menuFile.Name = "menuFile";
            this.menuFile.PopupDirection = Telerik.WinControls.UI.RadDirection.Down;
            this.menuFile.ShowArrow = false;
            this.menuFile.Text = "File";
            // 
            // menuNew
            // 
            this.menuNew.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.menuNew.HintText = "Ctrl+N";
            this.menuNew.Image = OBLARIA.Properties.Resources.iconMenuNew;
            this.menuNew.ImageIndex = 0;
            this.menuNew.Name = "menuNew";
            this.menuNew.Tag = OBLARIA.App_Code.ActionType.New;
            this.menuNew.Text = "New";
            this.menuNew.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // menuOpen
            // 
            this.menuOpen.HintText = "Ctrl+O";
            this.menuOpen.Image = OBLARIA.Properties.Resources.iconMenuOpen;
            this.menuOpen.ImageIndex = 1;
            this.menuOpen.Name = "menuOpen";
            this.menuOpen.Tag = OBLARIA.App_Code.ActionType.Open;
            this.menuOpen.Text = "Open";
            this.menuOpen.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // menuSave
            // 
            this.menuSave.HintText = "Ctrl+S";
            this.menuSave.Image = OBLARIA.Properties.Resources.iconMenuSaveProject;
            this.menuSave.ImageIndex = 2;
            this.menuSave.Name = "menuSave";
            this.menuSave.Tag = OBLARIA.App_Code.ActionType.Save;
            this.menuSave.Text = "Save";
            this.menuSave.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // menuSaveAs
            // 
            this.menuSaveAs.ImageIndex = 3;
            this.menuSaveAs.Name = "menuSaveAs";
            this.menuSaveAs.Tag = OBLARIA.App_Code.ActionType.SaveAs;
            this.menuSaveAs.Text = "Save As";
            this.menuSaveAs.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // radMenuSeparatorItem7
            // 
            this.radMenuSeparatorItem7.Name = "radMenuSeparatorItem7";
            this.radMenuSeparatorItem7.Text = "radMenuSeparatorItem7";
            // 
            // menuSaveAsImage
            // 
            this.menuSaveAsImage.Image = OBLARIA.Properties.Resources.iconMenuSaveAsImage;
            this.menuSaveAsImage.Name = "menuSaveAsImage";
            this.menuSaveAsImage.Tag = OBLARIA.App_Code.ActionType.SaveAsImage;
            this.menuSaveAsImage.Text = "Save As Image";
            this.menuSaveAsImage.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // menuSaveAsTemplate
            // 
            this.menuSaveAsTemplate.ImageIndex = 4;
            this.menuSaveAsTemplate.Name = "menuSaveAsTemplate";
            this.menuSaveAsTemplate.Tag = OBLARIA.App_Code.ActionType.SaveAsTemplate;
            this.menuSaveAsTemplate.Text = "Save As Template";
            this.menuSaveAsTemplate.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // radMenuSeparatorItem1
            // 
            this.radMenuSeparatorItem1.Name = "radMenuSeparatorItem1";
            this.radMenuSeparatorItem1.Text = "radMenuSeparatorItem1";
            // 
            // menuPrint
            // 
            this.menuPrint.HintText = "Ctrl+P";
            this.menuPrint.Image = OBLARIA.Properties.Resources.iconMenuPrint;
            this.menuPrint.ImageIndex = 5;
            this.menuPrint.Name = "menuPrint";
            this.menuPrint.Tag = OBLARIA.App_Code.ActionType.Print;
            this.menuPrint.Text = "Print";
            this.menuPrint.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // menuPageSetup
            // 
            this.menuPageSetup.Image = OBLARIA.Properties.Resources.iconMenuPageSetup;
            this.menuPageSetup.Name = "menuPageSetup";
            this.menuPageSetup.SerializeChildren = false;
            this.menuPageSetup.Tag = OBLARIA.App_Code.ActionType.PageSetup;
            this.menuPageSetup.Text = "Page Setup";
            this.menuPageSetup.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // radMenuSeparatorItem2
            // 
            this.radMenuSeparatorItem2.Name = "radMenuSeparatorItem2";
            this.radMenuSeparatorItem2.Text = "radMenuSeparatorItem2";
            // 
            // menuExit
            // 
            this.menuExit.Image = OBLARIA.Properties.Resources.iconMenuExit;
            this.menuExit.ImageIndex = 7;
            this.menuExit.Name = "menuExit";
            this.menuExit.Tag = OBLARIA.App_Code.ActionType.Exit;
            this.menuExit.Text = "Exit";
            this.menuExit.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // menuEdit
            // 
            this.menuEdit.ClickMode = Telerik.WinControls.ClickMode.Press;
            this.menuEdit.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.menuUndo,
            this.menuRedo,
            this.radMenuSeparatorItem9,
            this.menuCut,
            this.menuCopy,
            this.menuPaste,
            this.radMenuItem5,
            this.radMenuSeparatorItem4,
            this.radMenuItem6,
            this.menuDelete});
            this.menuEdit.Name = "menuEdit";
            this.menuEdit.PopupDirection = Telerik.WinControls.UI.RadDirection.Down;
            this.menuEdit.ShowArrow = false;
            this.menuEdit.Text = "Edit";
            this.menuEdit.DropDownOpening += new System.ComponentModel.CancelEventHandler(this.cMenuEdit_DropDownOpening);
            // 
            // menuUndo
            // 
            this.menuUndo.HintText = "Ctrl+Z";
            this.menuUndo.Image = OBLARIA.Properties.Resources.iconMenuUndo;
            this.menuUndo.Name = "menuUndo";
            this.menuUndo.Tag = OBLARIA.App_Code.ActionType.Undo;
            this.menuUndo.Text = "Undo";
            this.menuUndo.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // menuRedo
            // 
            this.menuRedo.HintText = "Ctrl+Y";
            this.menuRedo.Image = OBLARIA.Properties.Resources.iconMenuRedo;
            this.menuRedo.Name = "menuRedo";
            this.menuRedo.Tag = OBLARIA.App_Code.ActionType.Redo;
            this.menuRedo.Text = "Redo";
            this.menuRedo.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // radMenuSeparatorItem9
            // 
            this.radMenuSeparatorItem9.Name = "radMenuSeparatorItem9";
            this.radMenuSeparatorItem9.Text = "radMenuSeparatorItem9";
            // 
            // menuCut
            // 
            this.menuCut.HintText = "Ctrl+X";
            this.menuCut.Image = OBLARIA.Properties.Resources.iconMenuCut;
            this.menuCut.ImageIndex = 8;
            this.menuCut.Name = "menuCut";
            this.menuCut.Tag = OBLARIA.App_Code.ActionType.Cut;
            this.menuCut.Text = "Cut";
            this.menuCut.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // menuCopy
            // 
            this.menuCopy.HintText = "Ctrl+C";
            this.menuCopy.Image = OBLARIA.Properties.Resources.iconMenuCopy;
            this.menuCopy.ImageIndex = 9;
            this.menuCopy.Name = "menuCopy";
            this.menuCopy.Tag = OBLARIA.App_Code.ActionType.Copy;
            this.menuCopy.Text = "Copy";
            this.menuCopy.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // menuPaste
            // 
            this.menuPaste.HintText = "Ctrl+V";
            this.menuPaste.Image = OBLARIA.Properties.Resources.iconMenuPaste;
            this.menuPaste.ImageIndex = 8;
            this.menuPaste.Name = "menuPaste";
            this.menuPaste.Tag = OBLARIA.App_Code.ActionType.Paste;
            this.menuPaste.Text = "Paste";
            this.menuPaste.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // radMenuItem5
            // 
            this.radMenuItem5.Image = null;
            this.radMenuItem5.ImageIndex = 11;
            this.radMenuItem5.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.menuPastePhoto,
            this.menuPasteFrame,
            this.menuPasteMask,
            this.menuPasteShadow,
            this.menuPasteEffect});
            this.radMenuItem5.Name = "radMenuItem5";
            this.radMenuItem5.Tag = OBLARIA.App_Code.ActionType.PasteSpecial;
            this.radMenuItem5.Text = "Paste Special";
            // 
            // menuPastePhoto
            // 
            this.menuPastePhoto.Image = OBLARIA.Properties.Resources.iconMenuPastePhoto;
            this.menuPastePhoto.ImageIndex = 12;
            this.menuPastePhoto.Name = "menuPastePhoto";
            this.menuPastePhoto.Tag = OBLARIA.App_Code.ActionType.PastePhoto;
            this.menuPastePhoto.Text = "Paste Photo";
            this.menuPastePhoto.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // menuPasteFrame
            // 
            this.menuPasteFrame.Image = OBLARIA.Properties.Resources.iconMenuPasteFrame;
            this.menuPasteFrame.ImageIndex = 13;
            this.menuPasteFrame.Name = "menuPasteFrame";
            this.menuPasteFrame.Tag = OBLARIA.App_Code.ActionType.PasteFrame;
            this.menuPasteFrame.Text = "Paste Frame";
            this.menuPasteFrame.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // menuPasteMask
            // 
            this.menuPasteMask.Image = OBLARIA.Properties.Resources.iconMenuPasteMask;
            this.menuPasteMask.ImageIndex = 14;
            this.menuPasteMask.Name = "menuPasteMask";
            this.menuPasteMask.Tag = OBLARIA.App_Code.ActionType.PasteMask;
            this.menuPasteMask.Text = "Paste Mask";
            this.menuPasteMask.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // menuPasteShadow
            // 
            this.menuPasteShadow.Image = OBLARIA.Properties.Resources.iconMenuPasteDropShadow;
            this.menuPasteShadow.ImageIndex = 15;
            this.menuPasteShadow.Name = "menuPasteShadow";
            this.menuPasteShadow.Tag = OBLARIA.App_Code.ActionType.PasteShadow;
            this.menuPasteShadow.Text = "Paste Shadow";
            this.menuPasteShadow.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // menuPasteEffect
            // 
            this.menuPasteEffect.Image = OBLARIA.Properties.Resources.iconMenuPasteImageEffects;
            this.menuPasteEffect.ImageIndex = 16;
            this.menuPasteEffect.Name = "menuPasteEffect";
            this.menuPasteEffect.Tag = OBLARIA.App_Code.ActionType.PasteEffects;
            this.menuPasteEffect.Text = "Paste Effects";
            this.menuPasteEffect.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // radMenuSeparatorItem4
            // 
            this.radMenuSeparatorItem4.Name = "radMenuSeparatorItem4";
            this.radMenuSeparatorItem4.Text = "radMenuSeparatorItem4";
            // 
            // radMenuItem6
            // 
            this.radMenuItem6.Image = null;
            this.radMenuItem6.ImageIndex = 17;
            this.radMenuItem6.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.menuClearPhoto,
            this.menuClearFrame,
            this.menuClearMask,
            this.menuClearShadow,
            this.menuClearEffect});
            this.radMenuItem6.Name = "radMenuItem6";
            this.radMenuItem6.Tag = OBLARIA.App_Code.ActionType.Clear;
            this.radMenuItem6.Text = "Clear";
            // 
            // menuClearPhoto
            // 
            this.menuClearPhoto.Image = OBLARIA.Properties.Resources.iconMenuClearPhoto;
            this.menuClearPhoto.ImageIndex = 18;
            this.menuClearPhoto.Name = "menuClearPhoto";
            this.menuClearPhoto.Tag = OBLARIA.App_Code.ActionType.ClearPhoto;
            this.menuClearPhoto.Text = "Clear Photo";
            this.menuClearPhoto.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // menuClearFrame
            // 
            this.menuClearFrame.Image = OBLARIA.Properties.Resources.iconMenuClearFrame;
            this.menuClearFrame.ImageIndex = 19;
            this.menuClearFrame.Name = "menuClearFrame";
            this.menuClearFrame.Tag = OBLARIA.App_Code.ActionType.ClearFrame;
            this.menuClearFrame.Text = "Clear Frame";
            this.menuClearFrame.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // menuClearMask
            // 
            this.menuClearMask.Image = OBLARIA.Properties.Resources.iconMenuClearMask;
            this.menuClearMask.ImageIndex = 20;
            this.menuClearMask.Name = "menuClearMask";
            this.menuClearMask.Tag = OBLARIA.App_Code.ActionType.ClearMask;
            this.menuClearMask.Text = "Clear Mask";
            this.menuClearMask.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // menuClearShadow
            // 
            this.menuClearShadow.Image = OBLARIA.Properties.Resources.iconMenuClearDropShadow;
            this.menuClearShadow.ImageIndex = 21;
            this.menuClearShadow.Name = "menuClearShadow";
            this.menuClearShadow.Tag = OBLARIA.App_Code.ActionType.ClearShadow;
            this.menuClearShadow.Text = "Clear Shadow";
            this.menuClearShadow.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // menuClearEffect
            // 
            this.menuClearEffect.Image = OBLARIA.Properties.Resources.iconMenuClearImageEffects;
            this.menuClearEffect.ImageIndex = 22;
            this.menuClearEffect.Name = "menuClearEffect";
            this.menuClearEffect.Tag = OBLARIA.App_Code.ActionType.ClearEffects;
            this.menuClearEffect.Text = "Clear Effects";
            this.menuClearEffect.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // menuDelete
            // 
            this.menuDelete.HintText = "Del";
            this.menuDelete.Image = OBLARIA.Properties.Resources.iconMenuDelete;
            this.menuDelete.ImageIndex = 23;
            this.menuDelete.Name = "menuDelete";
            this.menuDelete.Tag = OBLARIA.App_Code.ActionType.Delete;
            this.menuDelete.Text = "Delete";
            this.menuDelete.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // menuView
            // 
            this.menuView.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuItem39,
            this.radMenuItem40});
            this.menuView.Name = "menuView";
            this.menuView.PopupDirection = Telerik.WinControls.UI.RadDirection.Down;
            this.menuView.ShowArrow = false;
            this.menuView.Text = "View";
            // 
            // radMenuItem39
            // 
            this.radMenuItem39.CheckOnClick = true;
            this.radMenuItem39.IsChecked = true;
            this.radMenuItem39.Name = "radMenuItem39";
            this.radMenuItem39.Text = "Main Toolbar";
            this.radMenuItem39.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.radMenuItem39.Click += new System.EventHandler(this.cMenuMainToolbar_Click);
            // 
            // radMenuItem40
            // 
            this.radMenuItem40.CheckOnClick = true;
            this.radMenuItem40.IsChecked = true;
            this.radMenuItem40.Name = "radMenuItem40";
            this.radMenuItem40.Text = "Design Toolbar";
            this.radMenuItem40.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.radMenuItem40.Click += new System.EventHandler(this.cMenuDesignToolbar_Click);
            // 
            // menuDesign
            // 
            this.menuDesign.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuItem11,
            this.radMenuItem12,
            this.radMenuSeparatorItem10,
            this.radMenuItem28,
            this.radMenuSeparatorItem11,
            this.radMenuItem29,
            this.radMenuItem35,
            this.radMenuItem36,
            this.radMenuSeparatorItem12,
            this.radMenuItem37});
            this.menuDesign.Name = "menuDesign";
            this.menuDesign.PopupDirection = Telerik.WinControls.UI.RadDirection.Down;
            this.menuDesign.ShowArrow = false;
            this.menuDesign.Text = "Design";
            this.menuDesign.DropDownOpening += new System.ComponentModel.CancelEventHandler(this.cMenuDesign_DropDownOpening);
            // 
            // radMenuItem11
            // 
            this.radMenuItem11.Image = OBLARIA.Properties.Resources.iconMenuAddPhoto;
            this.radMenuItem11.Name = "radMenuItem11";
            this.radMenuItem11.Tag = OBLARIA.App_Code.ActionType.AddPhoto;
            this.radMenuItem11.Text = "Add Photo";
            this.radMenuItem11.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // radMenuItem12
            // 
            this.radMenuItem12.Image = OBLARIA.Properties.Resources.iconMenuAddText;
            this.radMenuItem12.Name = "radMenuItem12";
            this.radMenuItem12.Tag = OBLARIA.App_Code.ActionType.AddText;
            this.radMenuItem12.Text = "Add Text";
            this.radMenuItem12.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // radMenuSeparatorItem10
            // 
            this.radMenuSeparatorItem10.Name = "radMenuSeparatorItem10";
            this.radMenuSeparatorItem10.Text = "radMenuSeparatorItem10";
            // 
            // radMenuItem28
            // 
            this.radMenuItem28.Image = OBLARIA.Properties.Resources.iconMenuDropShadow;
            this.radMenuItem28.Name = "radMenuItem28";
            this.radMenuItem28.Tag = OBLARIA.App_Code.ActionType.Shadow;
            this.radMenuItem28.Text = "Shadow";
            this.radMenuItem28.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // radMenuSeparatorItem11
            // 
            this.radMenuSeparatorItem11.Name = "radMenuSeparatorItem11";
            this.radMenuSeparatorItem11.Text = "radMenuSeparatorItem11";
            // 
            // radMenuItem29
            // 
            this.radMenuItem29.Image = OBLARIA.Properties.Resources.iconMenuBringToFront;
            this.radMenuItem29.Name = "radMenuItem29";
            this.radMenuItem29.Tag = OBLARIA.App_Code.ActionType.BringToFront;
            this.radMenuItem29.Text = "Bring to Front";
            this.radMenuItem29.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // radMenuItem35
            // 
            this.radMenuItem35.Image = OBLARIA.Properties.Resources.iconMenuSendToBack;
            this.radMenuItem35.Name = "radMenuItem35";
            this.radMenuItem35.Tag = OBLARIA.App_Code.ActionType.SendToBack;
            this.radMenuItem35.Text = "Send to Back";
            this.radMenuItem35.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // radMenuItem36
            // 
            this.radMenuItem36.Image = OBLARIA.Properties.Resources.iconMenuSetAsBackground;
            this.radMenuItem36.Name = "radMenuItem36";
            this.radMenuItem36.Tag = OBLARIA.App_Code.ActionType.SetAsBackground;
            this.radMenuItem36.Text = "Set as Background";
            this.radMenuItem36.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // radMenuSeparatorItem12
            // 
            this.radMenuSeparatorItem12.Name = "radMenuSeparatorItem12";
            this.radMenuSeparatorItem12.Text = "radMenuSeparatorItem12";
            // 
            // radMenuItem37
            // 
            this.radMenuItem37.Image = OBLARIA.Properties.Resources.iconMenuBackgroundSettings;
            this.radMenuItem37.Name = "radMenuItem37";
            this.radMenuItem37.Tag = OBLARIA.App_Code.ActionType.BackgroundSettings;
            this.radMenuItem37.Text = "Background Settings";
            this.radMenuItem37.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // menuShare
            // 
            this.menuShare.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.menuEmail,
            this.menuFacebook,
            this.menuCommunity});
            this.menuShare.Name = "menuShare";
            this.menuShare.PopupDirection = Telerik.WinControls.UI.RadDirection.Down;
            this.menuShare.ShowArrow = false;
            this.menuShare.Text = "Share";
            // 
            // menuEmail
            // 
            this.menuEmail.Image = OBLARIA.Properties.Resources.iconMenuEmail;
            this.menuEmail.Name = "menuEmail";
            this.menuEmail.Tag = OBLARIA.App_Code.ActionType.Email;
            this.menuEmail.Text = "Email Collage";
            this.menuEmail.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // menuFacebook
            // 
            this.menuFacebook.Image = OBLARIA.Properties.Resources.iconMenuFacebook;
            this.menuFacebook.Name = "menuFacebook";
            this.menuFacebook.Tag = OBLARIA.App_Code.ActionType.PostToFacebook;
            this.menuFacebook.Text = "Post to Facebook";
            this.menuFacebook.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // menuCommunity
            // 
            this.menuCommunity.Image = OBLARIA.Properties.Resources.iconMenuCommunity;
            this.menuCommunity.Name = "menuCommunity";
            this.menuCommunity.Tag = OBLARIA.App_Code.ActionType.JoinCommunity;
            this.menuCommunity.Text = "Join Our Community";
            this.menuCommunity.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // menuCollageMall
            // 
            this.menuCollageMall.Image = OBLARIA.Properties.Resources.iconMenuGifts;
            this.menuCollageMall.Name = "menuCollageMall";
            this.menuCollageMall.Tag = OBLARIA.App_Code.ActionType.CollageMall;
            this.menuCollageMall.Text = "Gifts";
            this.menuCollageMall.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // menuHelp
            // 
            this.menuHelp.ClickMode = Telerik.WinControls.ClickMode.Press;
            this.menuHelp.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuItem21,
            this.radMenuSeparatorItem5,
            this.radBradavik,
            this.radMenuSeparatorItem6,
            this.radMenuItem23});
            this.menuHelp.Name = "menuHelp";
            this.menuHelp.PopupDirection = Telerik.WinControls.UI.RadDirection.Down;
            this.menuHelp.ShowArrow = false;
            this.menuHelp.Text = "Help";
            // 
            // radMenuItem21
            // 
            this.radMenuItem21.HintText = "F1";
            this.radMenuItem21.Image = OBLARIA.Properties.Resources.iconMenuHelp;
            this.radMenuItem21.ImageIndex = 7;
            this.radMenuItem21.Name = "radMenuItem21";
            this.radMenuItem21.Tag = OBLARIA.App_Code.ActionType.HelpTopics;
            this.radMenuItem21.Text = "Help Topics";
            this.radMenuItem21.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // radMenuSeparatorItem5
            // 
            this.radMenuSeparatorItem5.Name = "radMenuSeparatorItem5";
            this.radMenuSeparatorItem5.Text = "radMenuSeparatorItem5";
            // 
            // radBradavik
            // 
            this.radBradavik.Image = OBLARIA.Properties.Resources.iconMenuBradavik;
            this.radBradavik.ImageIndex = 9;
            this.radBradavik.Name = "radBradavik";
            this.radBradavik.Tag = OBLARIA.App_Code.ActionType.BradavikWebsite;
            this.radBradavik.Text = "Bradavik Website";
            this.radBradavik.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // radMenuSeparatorItem6
            // 
            this.radMenuSeparatorItem6.Name = "radMenuSeparatorItem6";
            this.radMenuSeparatorItem6.Text = "radMenuSeparatorItem6";
            // 
            // radMenuItem23
            // 
            this.radMenuItem23.Image = OBLARIA.Properties.Resources.iconMenuAbout;
            this.radMenuItem23.ImageIndex = 1;
            this.radMenuItem23.Name = "radMenuItem23";
            this.radMenuItem23.Tag = OBLARIA.App_Code.ActionType.About;
            this.radMenuItem23.Text = "About";
            this.radMenuItem23.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // radMenuItem2
            // 
            this.radMenuItem2.Name = "radMenuItem2";
            this.radMenuItem2.Text = "Save Project";
            // 
            // radMenuItem7
            // 
            this.radMenuItem7.Name = "radMenuItem7";
            this.radMenuItem7.Text = "Save as Image";
            // 
            // radMenuItem8
            // 
            this.radMenuItem8.Name = "radMenuItem8";
            this.radMenuItem8.Text = "Clear Photo";
            // 
            // radMenuItem9
            // 
            this.radMenuItem9.Name = "radMenuItem9";
            this.radMenuItem9.Text = "Clear Frame";
            // 
            // radMenuItem10
            // 
            this.radMenuItem10.Name = "radMenuItem10";
            this.radMenuItem10.Text = "Clear Mask";
            // 
            // radMenuItem13
            // 
            this.radMenuItem13.Name = "radMenuItem13";
            this.radMenuItem13.Text = "Clear Drop Shadow";
            // 
            // radMenuItem14
            // 
            this.radMenuItem14.Name = "radMenuItem14";
            this.radMenuItem14.Text = "Clear Image Effect";
            // 
            // radMenuItem15
            // 
            this.radMenuItem15.Name = "radMenuItem15";
            this.radMenuItem15.Text = "Clear Photo";
            // 
            // radMenuItem16
            // 
            this.radMenuItem16.Name = "radMenuItem16";
            this.radMenuItem16.Text = "Clear Frame";
            // 
            // radMenuItem17
            // 
            this.radMenuItem17.Name = "radMenuItem17";
            this.radMenuItem17.Text = "Clear Mask";
            // 
            // radMenuItem18
            // 
            this.radMenuItem18.Name = "radMenuItem18";
            this.radMenuItem18.Text = "Clear Drop Shadow";
            // 
            // radMenuItem25
            // 
            this.radMenuItem25.Name = "radMenuItem25";
            this.radMenuItem25.Text = "Clear Image Effect";
            // 
            // radMenuComboItem1
            // 
            this.radMenuComboItem1.Class = "";
            // 
            // radMenuComboItem1.ComboBoxElement
            // 
            this.radMenuComboItem1.ComboBoxElement.ArrowButtonMinWidth = 16;
            this.radMenuComboItem1.ComboBoxElement.DefaultValue = null;
            this.radMenuComboItem1.ComboBoxElement.EditorElement = this.radMenuComboItem1.ComboBoxElement;
            this.radMenuComboItem1.ComboBoxElement.EditorManager = null;
            this.radMenuComboItem1.ComboBoxElement.Focusable = true;
            this.radMenuComboItem1.ComboBoxElement.FormatString = "{0}";
            this.radMenuComboItem1.ComboBoxElement.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radComboBoxItem1,
            this.radComboBoxItem2,
            this.radComboBoxItem3});
            this.radMenuComboItem1.ComboBoxElement.MaxValue = null;
            this.radMenuComboItem1.ComboBoxElement.MinValue = null;
            this.radMenuComboItem1.ComboBoxElement.NullTextColor = System.Drawing.SystemColors.GrayText;
            this.radMenuComboItem1.ComboBoxElement.NullValue = null;
            this.radMenuComboItem1.ComboBoxElement.OwnerOffset = 0;
            this.radMenuComboItem1.ComboBoxElement.Value = null;
            this.radMenuComboItem1.Name = "radMenuComboItem1";
            this.radMenuComboItem1.Text = "radMenuComboItem1";
            // 
            // radComboBoxItem1
            // 
            this.radComboBoxItem1.Name = "radComboBoxItem1";
            this.radComboBoxItem1.Text = "radComboBoxItem1";
            // 
            // radComboBoxItem2
            // 
            this.radComboBoxItem2.Name = "radComboBoxItem2";
            this.radComboBoxItem2.Text = "radComboBoxItem2";
            // 
            // radComboBoxItem3
            // 
            this.radComboBoxItem3.Name = "radComboBoxItem3";
            this.radComboBoxItem3.Text = "radComboBoxItem3";
            // 
            // radMenuItem27
            // 
            this.radMenuItem27.Name = "radMenuItem27";
            this.radMenuItem27.Text = "Position";
            // 
            // radMenuItem30
            // 
            this.radMenuItem30.Name = "radMenuItem30";
            this.radMenuItem30.Text = "Clear Photo";
            // 
            // radMenuItem31
            // 
            this.radMenuItem31.Name = "radMenuItem31";
            this.radMenuItem31.Text = "Clear Frame";
            // 
            // radMenuItem32
            // 
            this.radMenuItem32.Name = "radMenuItem32";
            this.radMenuItem32.Text = "Clear Mask";
            // 
            // radMenuItem33
            // 
            this.radMenuItem33.Name = "radMenuItem33";
            this.radMenuItem33.Text = "Clear Drop Shadow";
            // 
            // radMenuItem34
            // 
            this.radMenuItem34.Name = "radMenuItem34";
            this.radMenuItem34.Text = "Clear Image Effects";
            // 
            // cMenu
            // 
            this.cMenu.ImeMode = System.Windows.Forms.ImeMode.On;
            this.cMenu.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.menuFile,
            this.menuEdit,
            this.menuView,
            this.menuDesign,
            this.menuShare,
            this.menuHelp,
            this.menuBuyNow});
            this.cMenu.Location = new System.Drawing.Point(0, 0);
            this.cMenu.Name = "cMenu";
            this.cMenu.Size = new System.Drawing.Size(1008, 24);
            this.cMenu.TabIndex = 0;
            this.cMenu.Text = "radMenu1";
            this.cMenu.ThemeName = "ThemeMain";
            // 
            // menuBuyNow
            // 
            this.menuBuyNow.Name = "menuBuyNow";
            this.menuBuyNow.PopupDirection = Telerik.WinControls.UI.RadDirection.Down;
            this.menuBuyNow.ShowArrow = false;
            this.menuBuyNow.Tag = OBLARIA.App_Code.ActionType.BuyNow;
            this.menuBuyNow.Text = "Buy Now";
            this.menuBuyNow.Click += new System.EventHandler(this.cMenu_Click);
            // 
            // cView
            // 
            this.cView.AllowDrop = true;
            this.cView.BackColor = System.Drawing.Color.White;
            this.cView.Controls.Add(this.cVScroll);
            this.cView.Controls.Add(this.cHScroll);
            this.cView.Controls.Add(this.cDockLeft);
            this.cView.Controls.Add(this.cDockRight);
            this.cView.Controls.Add(this.cToolDesign);
            this.cView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cView.Location = new System.Drawing.Point(0, 72);
            this.cView.Name = "cView";
            this.cView.Size = new System.Drawing.Size(1008, 620);
            this.cView.TabIndex = 0;
            // 
            // cVScroll
            // 
            this.cVScroll.bShowBlankSpot = false;
            this.cVScroll.Dock = System.Windows.Forms.DockStyle.Right;
            this.cVScroll.Location = new System.Drawing.Point(799, 0);
            this.cVScroll.Name = "cVScroll";
            this.cVScroll.ScrollType = Telerik.WinControls.UI.ScrollType.Vertical;
            this.cVScroll.Size = new System.Drawing.Size(0, 620);
            this.cVScroll.TabIndex = 3;
            this.cVScroll.Text = "radVScrollBar1";
            this.cVScroll.ThemeName = "ThemeMain";
            this.cVScroll.Visible = false;
            // 
            // cHScroll
            // 
            this.cHScroll.bShowBlankSpot = false;
            this.cHScroll.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cHScroll.Location = new System.Drawing.Point(182, 620);
            this.cHScroll.Name = "cHScroll";
            this.cHScroll.Size = new System.Drawing.Size(617, 0);
            this.cHScroll.TabIndex = 2;
            this.cHScroll.Text = "hScrollBar1";
            this.cHScroll.ThemeName = "ThemeMain";
            this.cHScroll.Visible = false;
            // 
            // cDockLeft
            // 
            this.cDockLeft.BackColor = System.Drawing.Color.Transparent;
            this.cDockLeft.bAero = false;
            this.cDockLeft.bAutoSize = false;
            this.cDockLeft.Controls.Add(this.cPanel);
            this.cDockLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.cDockLeft.Location = new System.Drawing.Point(0, 0);
            this.cDockLeft.Name = "cDockLeft";
            this.cDockLeft.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
            // 
            // 
            // 
            this.cDockLeft.RootElement.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.cDockLeft.Size = new System.Drawing.Size(182, 620);
            this.cDockLeft.TabIndex = 0;
            this.cDockLeft.ThemeName = "ThemeMain";
            // 
            // cPanel
            // 
            this.cPanel.Caption = "Default Caption";
            this.cPanel.CaptionTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cPanel.GroupStyle = Telerik.WinControls.PanelBarStyles.ListBar;
            this.cPanel.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.ePanelTemplate,
            this.ePanelBackground,
            this.ePanelClipart,
            this.ePanelFrame,
            this.ePanelMask,
            this.ePanelEffect});
            this.cPanel.Location = new System.Drawing.Point(0, 0);
            this.cPanel.Name = "cPanel";
            this.cPanel.Size = new System.Drawing.Size(176, 620);
            this.cPanel.TabIndex = 0;
            this.cPanel.ThemeName = "ThemeMain";
            // 
            // ePanelTemplate
            // 
            this.ePanelTemplate.Caption = " Templates";
            // 
            // ePanelTemplate.ContentPanel
            // 
            this.ePanelTemplate.ContentPanel.BackColor = System.Drawing.Color.Transparent;
            this.ePanelTemplate.ContentPanel.CausesValidation = true;
            this.ePanelTemplate.ContentPanel.Controls.Add(this.cThumbTemplate);
            this.ePanelTemplate.ContentPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ePanelTemplate.ContentPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.ePanelTemplate.ContentPanel.Location = new System.Drawing.Point(0, 15);
            this.ePanelTemplate.ContentPanel.Size = new System.Drawing.Size(174, 368);
            this.ePanelTemplate.ContentPanelSize = 20;
            this.ePanelTemplate.EnableHostControlMode = true;
            this.ePanelTemplate.Expanded = false;
            this.ePanelTemplate.GroupCollapseExplorerBarImage = ((System.Drawing.Image)(resources.GetObject("ePanelTemplate.GroupCollapseExplorerBarImage")));
            this.ePanelTemplate.GroupCollapseVSImage = ((System.Drawing.Image)(resources.GetObject("ePanelTemplate.GroupCollapseVSImage")));
            this.ePanelTemplate.GroupExpandExplorerBarImage = ((System.Drawing.Image)(resources.GetObject("ePanelTemplate.GroupExpandExplorerBarImage")));
            this.ePanelTemplate.GroupExpandVSImage = ((System.Drawing.Image)(resources.GetObject("ePanelTemplate.GroupExpandVSImage")));
            this.ePanelTemplate.Name = "ePanelTemplate";
            this.ePanelTemplate.Padding = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.ePanelTemplate.Selected = true;
            this.ePanelTemplate.Text = "Template";
            this.ePanelTemplate.ZIndex = 1;
            // 
            // cThumbTemplate
            // 
            this.cThumbTemplate.BackColor = System.Drawing.Color.Transparent;
            this.cThumbTemplate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.cThumbTemplate.bDrapDrop = true;
            this.cThumbTemplate.bHideExtention = false;
            this.cThumbTemplate.bRecursivePath = true;
            this.cThumbTemplate.bShowStatusPanel = false;
            this.cThumbTemplate.bShowThumbCategory = true;
            this.cThumbTemplate.bStretchThumbnail = false;
            this.cThumbTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cThumbTemplate.Location = new System.Drawing.Point(0, 0);
            this.cThumbTemplate.Margin = new System.Windows.Forms.Padding(0);
            this.cThumbTemplate.Name = "cThumbTemplate";
            this.cThumbTemplate.parentDockStyle = System.Windows.Forms.DockStyle.Left;
            this.cThumbTemplate.Size = new System.Drawing.Size(174, 368);
            this.cThumbTemplate.TabIndex = 0;
            this.cThumbTemplate.thumbType = OBLARIA.UserControls.ThumbViewer.ThumbType.Template;
            // 
            // ePanelBackground
            // 
            this.ePanelBackground.Caption = " Backgrounds";
            // 
            // ePanelBackground.ContentPanel
            // 
            this.ePanelBackground.ContentPanel.BackColor = System.Drawing.Color.White;
            this.ePanelBackground.ContentPanel.CausesValidation = true;
            this.ePanelBackground.ContentPanel.Controls.Add(this.cThumbBackground);
            this.ePanelBackground.ContentPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ePanelBackground.ContentPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.ePanelBackground.ContentPanel.Location = new System.Drawing.Point(1, 425);
            this.ePanelBackground.ContentPanel.Size = new System.Drawing.Size(174, 368);
            this.ePanelBackground.EnableHostControlMode = true;
            this.ePanelBackground.Expanded = true;
            this.ePanelBackground.GroupCollapseExplorerBarImage = ((System.Drawing.Image)(resources.GetObject("ePanelBackground.GroupCollapseExplorerBarImage")));
            this.ePanelBackground.GroupCollapseVSImage = ((System.Drawing.Image)(resources.GetObject("ePanelBackground.GroupCollapseVSImage")));
            this.ePanelBackground.GroupExpandExplorerBarImage = ((System.Drawing.Image)(resources.GetObject("ePanelBackground.GroupExpandExplorerBarImage")));
            this.ePanelBackground.GroupExpandVSImage = ((System.Drawing.Image)(resources.GetObject("ePanelBackground.GroupExpandVSImage")));
            this.ePanelBackground.Name = "ePanelBackground";
            this.ePanelBackground.Selected = false;
            this.ePanelBackground.Text = "panelBackground";
            this.ePanelBackground.ZIndex = 2;
            // 
            // cThumbBackground
            // 
            this.cThumbBackground.BackColor = System.Drawing.Color.Transparent;
            this.cThumbBackground.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.cThumbBackground.bDrapDrop = true;
            this.cThumbBackground.bHideExtention = true;
            this.cThumbBackground.bRecursivePath = true;
            this.cThumbBackground.bShowStatusPanel = false;
            this.cThumbBackground.bShowThumbCategory = true;
            this.cThumbBackground.bStretchThumbnail = false;
            this.cThumbBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cThumbBackground.Location = new System.Drawing.Point(0, 0);
            this.cThumbBackground.Margin = new System.Windows.Forms.Padding(0);
            this.cThumbBackground.Name = "cThumbBackground";
            this.cThumbBackground.parentDockStyle = System.Windows.Forms.DockStyle.Left;
            this.cThumbBackground.Size = new System.Drawing.Size(174, 368);
            this.cThumbBackground.TabIndex = 0;
            this.cThumbBackground.thumbType = OBLARIA.UserControls.ThumbViewer.ThumbType.Background;
            // 
            // ePanelClipart
            // 
            this.ePanelClipart.Caption = " Clipart";
            // 
            // ePanelClipart.ContentPanel
            // 
            this.ePanelClipart.ContentPanel.BackColor = System.Drawing.Color.White;
            this.ePanelClipart.ContentPanel.CausesValidation = true;
            this.ePanelClipart.ContentPanel.Controls.Add(this.cThumbClipart);
            this.ePanelClipart.ContentPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ePanelClipart.ContentPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.ePanelClipart.ContentPanel.Location = new System.Drawing.Point(1, 460);
            this.ePanelClipart.ContentPanel.Size = new System.Drawing.Size(174, 368);
            this.ePanelClipart.EnableHostControlMode = true;
            this.ePanelClipart.Expanded = true;
            this.ePanelClipart.GroupCollapseExplorerBarImage = ((System.Drawing.Image)(resources.GetObject("ePanelClipart.GroupCollapseExplorerBarImage")));
            this.ePanelClipart.GroupCollapseVSImage = ((System.Drawing.Image)(resources.GetObject("ePanelClipart.GroupCollapseVSImage")));
            this.ePanelClipart.GroupExpandExplorerBarImage = ((System.Drawing.Image)(resources.GetObject("ePanelClipart.GroupExpandExplorerBarImage")));
            this.ePanelClipart.GroupExpandVSImage = ((System.Drawing.Image)(resources.GetObject("ePanelClipart.GroupExpandVSImage")));
            this.ePanelClipart.Name = "ePanelClipart";
            this.ePanelClipart.Selected = false;
            this.ePanelClipart.Text = "radPanelBarGroupElement5";
            this.ePanelClipart.ZIndex = 3;
            // 
            // cThumbClipart
            // 
            this.cThumbClipart.BackColor = System.Drawing.Color.Transparent;
            this.cThumbClipart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.cThumbClipart.bDrapDrop = true;
            this.cThumbClipart.bHideExtention = true;
            this.cThumbClipart.bRecursivePath = true;
            this.cThumbClipart.bShowStatusPanel = false;
            this.cThumbClipart.bShowThumbCategory = true;
            this.cThumbClipart.bStretchThumbnail = false;
            this.cThumbClipart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cThumbClipart.Location = new System.Drawing.Point(0, 0);
            this.cThumbClipart.Margin = new System.Windows.Forms.Padding(0);
            this.cThumbClipart.Name = "cThumbClipart";
            this.cThumbClipart.parentDockStyle = System.Windows.Forms.DockStyle.Left;
            this.cThumbClipart.Size = new System.Drawing.Size(174, 368);
            this.cThumbClipart.TabIndex = 0;
            this.cThumbClipart.thumbType = OBLARIA.UserControls.ThumbViewer.ThumbType.Clipart;
            // 
            // ePanelFrame
            // 
            this.ePanelFrame.Caption = " Frames";
            // 
            // ePanelFrame.ContentPanel
            // 
            this.ePanelFrame.ContentPanel.BackColor = System.Drawing.Color.White;
            this.ePanelFrame.ContentPanel.CausesValidation = true;
            this.ePanelFrame.ContentPanel.Controls.Add(this.cThumbFrame);
            this.ePanelFrame.ContentPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ePanelFrame.ContentPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.ePanelFrame.ContentPanel.Location = new System.Drawing.Point(1, 495);
            this.ePanelFrame.ContentPanel.Size = new System.Drawing.Size(174, 368);
            this.ePanelFrame.EnableHostControlMode = true;
            this.ePanelFrame.Expanded = false;
            this.ePanelFrame.GroupCollapseExplorerBarImage = ((System.Drawing.Image)(resources.GetObject("ePanelFrame.GroupCollapseExplorerBarImage")));
            this.ePanelFrame.GroupCollapseVSImage = ((System.Drawing.Image)(resources.GetObject("ePanelFrame.GroupCollapseVSImage")));
            this.ePanelFrame.GroupExpandExplorerBarImage = ((System.Drawing.Image)(resources.GetObject("ePanelFrame.GroupExpandExplorerBarImage")));
            this.ePanelFrame.GroupExpandVSImage = ((System.Drawing.Image)(resources.GetObject("ePanelFrame.GroupExpandVSImage")));
            this.ePanelFrame.Name = "ePanelFrame";
            this.ePanelFrame.Selected = false;
            this.ePanelFrame.Text = "radPanelBarGroupElement1";
            this.ePanelFrame.ZIndex = 4;
            // 
            // cThumbFrame
            // 
            this.cThumbFrame.BackColor = System.Drawing.Color.Transparent;
            this.cThumbFrame.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.cThumbFrame.bDrapDrop = true;
            this.cThumbFrame.bHideExtention = true;
            this.cThumbFrame.bRecursivePath = true;
            this.cThumbFrame.bShowStatusPanel = false;
            this.cThumbFrame.bShowThumbCategory = true;
            this.cThumbFrame.bStretchThumbnail = false;
            this.cThumbFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cThumbFrame.Location = new System.Drawing.Point(0, 0);
            this.cThumbFrame.Margin = new System.Windows.Forms.Padding(0);
            this.cThumbFrame.Name = "cThumbFrame";
            this.cThumbFrame.parentDockStyle = System.Windows.Forms.DockStyle.Left;
            this.cThumbFrame.Size = new System.Drawing.Size(174, 368);
            this.cThumbFrame.TabIndex = 0;
            this.cThumbFrame.thumbType = OBLARIA.UserControls.ThumbViewer.ThumbType.Frame;
            // 
            // ePanelMask
            // 
            this.ePanelMask.Caption = " Masks";
            // 
            // ePanelMask.ContentPanel
            // 
            this.ePanelMask.ContentPanel.BackColor = System.Drawing.Color.White;
            this.ePanelMask.ContentPanel.CausesValidation = true;
            this.ePanelMask.ContentPanel.Controls.Add(this.cThumbMask);
            this.ePanelMask.ContentPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ePanelMask.ContentPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.ePanelMask.ContentPanel.Location = new System.Drawing.Point(1, 530);
            this.ePanelMask.ContentPanel.Size = new System.Drawing.Size(174, 368);
            this.ePanelMask.EnableHostControlMode = true;
            this.ePanelMask.Expanded = true;
            this.ePanelMask.GroupCollapseExplorerBarImage = ((System.Drawing.Image)(resources.GetObject("ePanelMask.GroupCollapseExplorerBarImage")));
            this.ePanelMask.GroupCollapseVSImage = ((System.Drawing.Image)(resources.GetObject("ePanelMask.GroupCollapseVSImage")));
            this.ePanelMask.GroupExpandExplorerBarImage = ((System.Drawing.Image)(resources.GetObject("ePanelMask.GroupExpandExplorerBarImage")));
            this.ePanelMask.GroupExpandVSImage = ((System.Drawing.Image)(resources.GetObject("ePanelMask.GroupExpandVSImage")));
            this.ePanelMask.Name = "ePanelMask";
            this.ePanelMask.Selected = false;
            this.ePanelMask.Text = "radPanelBarGroupElement2";
            this.ePanelMask.ZIndex = 5;
            // 
            // cThumbMask
            // 
            this.cThumbMask.BackColor = System.Drawing.Color.Transparent;
            this.cThumbMask.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.cThumbMask.bDrapDrop = true;
            this.cThumbMask.bHideExtention = true;
            this.cThumbMask.bRecursivePath = true;
            this.cThumbMask.bShowStatusPanel = false;
            this.cThumbMask.bShowThumbCategory = true;
            this.cThumbMask.bStretchThumbnail = false;
            this.cThumbMask.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cThumbMask.Location = new System.Drawing.Point(0, 0);
            this.cThumbMask.Margin = new System.Windows.Forms.Padding(0);
            this.cThumbMask.Name = "cThumbMask";
            this.cThumbMask.parentDockStyle = System.Windows.Forms.DockStyle.Left;
            this.cThumbMask.Size = new System.Drawing.Size(174, 368);
            this.cThumbMask.TabIndex = 0;
            this.cThumbMask.thumbType = OBLARIA.UserControls.ThumbViewer.ThumbType.Mask;
            // 
            // ePanelEffect
            // 
            this.ePanelEffect.Caption = " Effects";
            // 
            // ePanelEffect.ContentPanel
            // 
            this.ePanelEffect.ContentPanel.BackColor = System.Drawing.Color.White;
            this.ePanelEffect.ContentPanel.CausesValidation = true;
            this.ePanelEffect.ContentPanel.Controls.Add(this.cThumbEffect);
            this.ePanelEffect.ContentPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ePanelEffect.ContentPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.ePanelEffect.ContentPanel.Location = new System.Drawing.Point(1, 565);
            this.ePanelEffect.ContentPanel.Size = new System.Drawing.Size(174, 368);
            this.ePanelEffect.EnableHostControlMode = true;
            this.ePanelEffect.Expanded = true;
            this.ePanelEffect.GroupCollapseExplorerBarImage = ((System.Drawing.Image)(resources.GetObject("ePanelEffect.GroupCollapseExplorerBarImage")));
            this.ePanelEffect.GroupCollapseVSImage = ((System.Drawing.Image)(resources.GetObject("ePanelEffect.GroupCollapseVSImage")));
            this.ePanelEffect.GroupExpandExplorerBarImage = ((System.Drawing.Image)(resources.GetObject("ePanelEffect.GroupExpandExplorerBarImage")));
            this.ePanelEffect.GroupExpandVSImage = ((System.Drawing.Image)(resources.GetObject("ePanelEffect.GroupExpandVSImage")));
            this.ePanelEffect.Name = "ePanelEffect";
            this.ePanelEffect.Selected = false;
            this.ePanelEffect.Text = "radPanelBarGroupElement6";
            this.ePanelEffect.ZIndex = 6;
            // 
            // cThumbEffect
            // 
            this.cThumbEffect.BackColor = System.Drawing.Color.Transparent;
            this.cThumbEffect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.cThumbEffect.bDrapDrop = true;
            this.cThumbEffect.bHideExtention = true;
            this.cThumbEffect.bRecursivePath = true;
            this.cThumbEffect.bShowStatusPanel = false;
            this.cThumbEffect.bShowThumbCategory = true;
            this.cThumbEffect.bStretchThumbnail = false;
            this.cThumbEffect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cThumbEffect.Location = new System.Drawing.Point(0, 0);
            this.cThumbEffect.Margin = new System.Windows.Forms.Padding(0);
            this.cThumbEffect.Name = "cThumbEffect";
            this.cThumbEffect.parentDockStyle = System.Windows.Forms.DockStyle.Left;
            this.cThumbEffect.Size = new System.Drawing.Size(174, 368);
            this.cThumbEffect.TabIndex = 0;
            this.cThumbEffect.thumbType = OBLARIA.UserControls.ThumbViewer.ThumbType.Effect;
            // 
            // cDockRight
            // 
            this.cDockRight.BackColor = System.Drawing.Color.Transparent;
            this.cDockRight.bAero = false;
            this.cDockRight.bAutoSize = false;
            this.cDockRight.Controls.Add(this.cThumbPhoto);
            this.cDockRight.Controls.Add(this.cDockThumb);
            this.cDockRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.cDockRight.Location = new System.Drawing.Point(799, 0);
            this.cDockRight.Name = "cDockRight";
            this.cDockRight.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            // 
            // 
            // 
            this.cDockRight.RootElement.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.cDockRight.Size = new System.Drawing.Size(209, 620);
            this.cDockRight.TabIndex = 1;
            this.cDockRight.TabStop = false;
            this.cDockRight.ThemeName = "ThemeMain";
            // 
            // cThumbPhoto
            // 
            this.cThumbPhoto.BackColor = System.Drawing.Color.Transparent;
            this.cThumbPhoto.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.cThumbPhoto.bDrapDrop = true;
            this.cThumbPhoto.bHideExtention = false;
            this.cThumbPhoto.bRecursivePath = false;
            this.cThumbPhoto.bShowStatusPanel = true;
            this.cThumbPhoto.bShowThumbCategory = false;
            this.cThumbPhoto.bStretchThumbnail = false;
            this.cThumbPhoto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cThumbPhoto.Location = new System.Drawing.Point(8, 0);
            this.cThumbPhoto.Margin = new System.Windows.Forms.Padding(4);
            this.cThumbPhoto.Name = "cThumbPhoto";
            this.cThumbPhoto.parentDockStyle = System.Windows.Forms.DockStyle.Right;
            this.cThumbPhoto.Size = new System.Drawing.Size(201, 305);
            this.cThumbPhoto.TabIndex = 0;
            this.cThumbPhoto.thumbType = OBLARIA.UserControls.ThumbViewer.ThumbType.Photo;
            // 
            // cDockThumb
            // 
            this.cDockThumb.bAero = false;
            this.cDockThumb.bAutoSize = false;
            this.cDockThumb.Controls.Add(this.cFolderExplorer);
            this.cDockThumb.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cDockThumb.Location = new System.Drawing.Point(8, 305);
            this.cDockThumb.Name = "cDockThumb";
            this.cDockThumb.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
            // 
            // 
            // 
            this.cDockThumb.RootElement.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.cDockThumb.Size = new System.Drawing.Size(201, 315);
            this.cDockThumb.TabIndex = 0;
            // 
            // cFolderExplorer
            // 
            this.cFolderExplorer.BackColor = System.Drawing.Color.Transparent;
            this.cFolderExplorer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.cFolderExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cFolderExplorer.Location = new System.Drawing.Point(0, 7);
            this.cFolderExplorer.Margin = new System.Windows.Forms.Padding(4);
            this.cFolderExplorer.Name = "cFolderExplorer";
            this.cFolderExplorer.Size = new System.Drawing.Size(201, 308);
            this.cFolderExplorer.TabIndex = 2;
            // 
            // cToolDesign
            // 
            this.cToolDesign.BackColor = System.Drawing.Color.Transparent;
            this.cToolDesign.Location = new System.Drawing.Point(212, 0);
            this.cToolDesign.Name = "cToolDesign";
            this.cToolDesign.Size = new System.Drawing.Size(571, 40);
            this.cToolDesign.TabIndex = 5;
            // 
            // cToolMain
            // 
            this.cToolMain.BackColor = System.Drawing.Color.Transparent;
            this.cToolMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.cToolMain.Location = new System.Drawing.Point(0, 24);
            this.cToolMain.Name = "cToolMain";
            this.cToolMain.Size = new System.Drawing.Size(1008, 48);
            this.cToolMain.TabIndex = 1;
            // 
            // cToolStatus
            // 
            this.cToolStatus.BackColor = System.Drawing.Color.Transparent;
            this.cToolStatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.cToolStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cToolStatus.Location = new System.Drawing.Point(0, 692);
            this.cToolStatus.Margin = new System.Windows.Forms.Padding(4);
            this.cToolStatus.Name = "cToolStatus";
            this.cToolStatus.Size = new System.Drawing.Size(1008, 38);
            this.cToolStatus.TabIndex = 0;
            // 
            // FormMain
            // 
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1008, 730);
            this.Controls.Add(this.cView);
            this.Controls.Add(this.cToolMain);
            this.Controls.Add(this.cToolStatus);
            this.Controls.Add(this.cMenu);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HelpButton = true;
            this.Icon = OBLARIA.Properties.Resources.bradaviklogo;
            this.MinimumSize = new System.Drawing.Size(1024, 768);
            this.Name = "FormMain";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Bradavik Photo Collage Maker";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.radMenuComboItem1.ComboBoxElement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cView)).EndInit();
            this.cView.ResumeLayout(false);
            this.cView.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cVScroll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cHScroll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cDockLeft)).EndInit();
            this.cDockLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cPanel)).EndInit();
            this.cPanel.ResumeLayout(false);
            this.cPanel.PerformLayout();
            this.ePanelTemplate.ContentPanel.ResumeLayout(false);
            this.ePanelBackground.ContentPanel.ResumeLayout(false);
            this.ePanelClipart.ContentPanel.ResumeLayout(false);
            this.ePanelFrame.ContentPanel.ResumeLayout(false);
            this.ePanelMask.ContentPanel.ResumeLayout(false);
            this.ePanelEffect.ContentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDockRight)).EndInit();
            this.cDockRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDockThumb)).EndInit();
            this.cDockThumb.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private OBLARIA.UserControls.ToolBarStatus cToolStatus;
        public OBLARIA.Components.ViewControl cView;
        private OBLARIA.Components.AeroScrollBar cVScroll;
        private OBLARIA.Components.AeroScrollBar cHScroll;
        private OBLARIA.Components.AeroPanelBar cPanel;
        private OBLARIA.UserControls.ThumbViewer cThumbPhoto;
        private Telerik.WinControls.UI.RadPanelBarGroupElement ePanelTemplate;
        private Telerik.WinControls.UI.RadMenuItem menuFile;
        private Telerik.WinControls.UI.RadMenuItem menuNew;
        private Telerik.WinControls.UI.RadMenuItem menuOpen;
        private Telerik.WinControls.UI.RadMenuItem menuEdit;
        private Telerik.WinControls.UI.RadMenuItem menuHelp;
        private Telerik.WinControls.UI.RadMenuItem menuSave;
        private Telerik.WinControls.UI.RadMenuItem menuSaveAs;
        private Telerik.WinControls.UI.RadMenuItem menuPrint;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem2;
        private Telerik.WinControls.UI.RadMenuItem menuCut;
        private Telerik.WinControls.UI.RadMenuItem menuCopy;
        private Telerik.WinControls.UI.RadMenuItem menuPaste;
        private Telerik.WinControls.UI.RadMenuItem menuDelete;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem21;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem5;
        private Telerik.WinControls.UI.RadMenuItem radBradavik;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem6;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem23;
        private OBLARIA.UserControls.ThumbViewer cThumbTemplate;
        private Telerik.WinControls.UI.RadPanelBarGroupElement ePanelBackground;
        private Telerik.WinControls.UI.RadPanelBarGroupElement ePanelFrame;
        private Telerik.WinControls.UI.RadPanelBarGroupElement ePanelMask;
        private OBLARIA.UserControls.ThumbViewer cThumbMask;
        private OBLARIA.UserControls.ThumbViewer cThumbFrame;
        private Telerik.WinControls.UI.RadMenuItem menuSaveAsTemplate;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem1;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem7;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem5;
        private Telerik.WinControls.UI.RadMenuItem menuPastePhoto;
        private Telerik.WinControls.UI.RadMenuItem menuPasteFrame;
        private Telerik.WinControls.UI.RadMenuItem menuPasteMask;
        private Telerik.WinControls.UI.RadMenuItem menuPasteShadow;
        private Telerik.WinControls.UI.RadMenuItem menuPasteEffect;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem4;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem6;
        private Telerik.WinControls.UI.RadMenuItem menuClearPhoto;
        private Telerik.WinControls.UI.RadMenuItem menuClearFrame;
        private Telerik.WinControls.UI.RadMenuItem menuClearMask;
        private Telerik.WinControls.UI.RadMenuItem menuClearShadow;
        private Telerik.WinControls.UI.RadMenuItem menuClearEffect;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem2;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem7;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem8;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem9;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem10;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem13;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem14;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem15;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem16;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem17;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem18;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem25;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem30;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem31;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem32;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem33;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem34;
        private Telerik.WinControls.UI.RadMenuComboItem radMenuComboItem1;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem27;
        private Telerik.WinControls.UI.RadComboBoxItem radComboBoxItem1;
        private Telerik.WinControls.UI.RadComboBoxItem radComboBoxItem2;
        private Telerik.WinControls.UI.RadComboBoxItem radComboBoxItem3;
        private OBLARIA.UserControls.ThumbViewer cThumbEffect;
        private Telerik.WinControls.UI.RadPanelBarGroupElement ePanelEffect;
        private OBLARIA.UserControls.ToolbarDesign cToolDesign;
        private OBLARIA.UserControls.ToolbarMain cToolMain;
        private Telerik.WinControls.UI.RadMenuItem menuSaveAsImage;
        private Telerik.WinControls.UI.RadMenuItem menuPageSetup;
        private Telerik.WinControls.UI.RadMenuItem menuUndo;
        private Telerik.WinControls.UI.RadMenuItem menuRedo;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem9;
        private Telerik.WinControls.UI.RadMenuItem menuDesign;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem11;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem12;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem10;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem28;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem11;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem29;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem35;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem36;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem12;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem37;
        private Telerik.WinControls.UI.RadMenuItem menuView;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem39;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem40;
        private OBLARIA.UserControls.ThumbViewer cThumbClipart;
        private Telerik.WinControls.UI.RadPanelBarGroupElement ePanelClipart;
        private Telerik.WinControls.UI.RadMenuItem menuBuyNow;
        private OBLARIA.UserControls.ThumbViewer cThumbBackground;
        private Telerik.WinControls.UI.RadMenuItem menuShare;
        private Telerik.WinControls.UI.RadMenuItem menuFacebook;
        private Telerik.WinControls.UI.RadMenuItem menuCommunity;
        private Telerik.WinControls.UI.RadMenuItem menuEmail;
        private OBLARIA.Components.DockBar cDockLeft;
        private Telerik.WinControls.UI.RadMenuItem menuExit;
        private OBLARIA.UserControls.FolderExplorer cFolderExplorer;
        private OBLARIA.Components.DockBar cDockRight;
        private OBLARIA.Components.DockBar cDockThumb;
        private Telerik.WinControls.RadThemeManager radThemeManager1;
        private Telerik.WinControls.UI.RadMenu cMenu;
        private Telerik.WinControls.UI.RadMenuItem menuCollageMall;
    }
}
