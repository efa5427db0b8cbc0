/*
 * Hosts the collage page view on a Telerik RadControl and manages its right-click menu. The
 * constructor creates the selection, image-thread and undo helpers and reads the screen DPI to get
 * the unzoomed scale. It stacks a plain layout element under the select/drop element and fills
 * empty folder settings. ContextCreateMenu copies the design and edit menu trees into one context
 * menu. Before the menu is shown, ContextSetEditMenu or ContextSetMenuDesign can disable every
 * item, then enable those whose ActionType tag matches a true flag in the MenuState that
 * GetMenuState builds from the selection, the clipboard and the undo list. Each method catches its
 * own exceptions and reports them through Messages.ShowErrorForm.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Drawing;
using System.IO;

using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.Layouts;

using OBLARIA.App_Code;
using OBLARIA.Forms;
using OBLARIA.Properties;
using OBLARIA.Facebook;

namespace OBLARIA.Components
{
    public partial class ViewControl : RadControl
    {
        /// <summary>
        /// The page whose Children list SetMenuStateDesign walks for its z-order tests. It is read
        /// there without a null check, so the design menu state expects it to be set.
        /// </summary>
        public ViewPage ePage;

        public SizeF ScaleTransform;
        /// <summary>
        /// Screen pixels per view unit at zoom 1, per axis. It is computed once in the constructor
        /// as dpiScreen divided by dpiView.
        /// </summary>
        public SizeF ScaleWithoutZoom;
        public Size dpiScreen;
        /// <summary>
        /// Zoom factor, where 1 means no zoom.
        /// </summary>
        public float zoom = 1;
        /// <summary>
        /// Resolution of the view's own coordinate space, 10000 units per axis. Screen DPI is
        /// divided by it to give ScaleWithoutZoom.
        /// </summary>
        public Size dpiView = new Size(10000, 10000);

        public ViewThreadImage viewThreadImage;

        private System.Windows.Forms.Timer timerRedraw;

        public event ZoomEventHandler ZoomChanged;
        public event MenuStateHander SelectionChanged;
        public event ZoomLimitHandler ZoomLimitsChanged;

        public ViewPageBackground eBackground;

        private FormText formText;
        private FormEffect formEffect;
        private FormShadow formShadow;
        private FormBackground formBackground;
        private FormFacebook formFacebook;
        private FormEmail formEmail;
        private FormMall formMall;
        private FormAbout formAbout;
        private FormNew formNew;
        private FormPageSetup formPageSetup;
        private FormPrint formPrint;
        private FormRegister formRegister;

        private AeroScrollBar cVScroll;
        private AeroScrollBar cHScroll;

        /// <summary>
        /// Empty primitive added to RootElement at ZIndex 1, so it draws beneath eSelectDrop at
        /// ZIndex 2.
        /// </summary>
        private BasePrimitive eLayout = new BasePrimitive();
        private ViewSelectDrop eSelectDrop;

        private bool bUseScrollbars = false;
        private ScrollInfo scrollInfo;

        private bool bNewSelection;

        private DragStartInfo dragInfo;
        private Point ptPrevDragOver = new Point(0, 0);

        private Point ptPrevMouseMove = new Point(0, 0);
        private DateTime previousClickTime;
        private int clicks;

        /// <summary>
        /// Context menu shared by the whole view. ContextCreateMenu fills it, and the ContextSet
        /// methods enable its items.
        /// </summary>
        private RadContextMenu cContext = new RadContextMenu();

        private string _pathCurrentTemplate = "";

        private string directoryTemplates;

        /// <summary>
        /// Setting the path also rebuilds currentTitle and, when the control has a top-level
        /// window, that window's caption. The title and the path therefore stay in step only when
        /// they are written through this property.
        /// </summary>
        private string pathCurrentTemplate
        {
            get
            {
                return this._pathCurrentTemplate;
            }
            set
            {
                this._pathCurrentTemplate = value;
                this.currentTitle = this._pathCurrentTemplate;
                
                // An empty path gives the localized untitled name, and that name goes on to the
                // file-name step below.
                if (this.currentTitle.Length < 1)
                {
                    this.currentTitle = Resources.FileUntitled;
                }

                // Keeps only the file name, so "C:\Collages\Trip.oblaria" becomes "Trip.oblaria". A
                // backslash at index 0 is not cut, because the test is i > 0.
                int i = currentTitle.LastIndexOf(Path.DirectorySeparatorChar);
                if (i > 0)
                {
                    this.currentTitle = this.currentTitle.Substring(i + 1);
                }

                // TopLevelControl is null until the control sits inside a form. In that case only
                // currentTitle changes and the caption keeps its old text.
                if (this.TopLevelControl != null)
                {
                    // The caption reads as the file name, a spaced dash, then the application name
                    // resource, for example "Trip.oblaria - " followed by that name.
                    this.TopLevelControl.Text = this.currentTitle + " - " + Resources.BradavikPhotoCollageMaker;
                }
            }
        }

        /// <summary>
        /// Short title shown in the caption. In this code only the pathCurrentTemplate setter
        /// writes it.
        /// </summary>
        public string currentTitle;
        /// <summary>
        /// Path of Default.oblaria inside the Templates folder, set by LoadDefaultPaths.
        /// </summary>
        private string pathDefaultTemplate;

        public FacebookService facebookService = null;

        private long threadID = 0;

        /// <summary>
        /// Undo history. SetUndoRedo reads its undoIndex and aUndo count to enable the Undo and
        /// Redo items.
        /// </summary>
        public ViewUndo undo = null;

        private System.Windows.Forms.Timer timerRepeatMouseDown;
        private MouseEventArgs repeatMouseDownArgs;

        public ViewControl() :
            base()
        {
            // The whole setup shares one try block. If a step throws, the error form is shown and
            // every later step is skipped, which leaves the control partly initialised.
            try
            {
                this.UseNewLayoutSystem = true;

                // The helpers get this control in their constructors. They are created before
                // anything is added to RootElement.
                this.eSelectDrop = new ViewSelectDrop(this);
                this.viewThreadImage = new ViewThreadImage(this);
                this.undo = new ViewUndo(this);

                // initialize the scroll info using zoom 1 and half view port size
                this.scrollInfo.ptFactor = new PointF(0.5f, 0.5f);

                // A temporary Graphics object reads the screen DPI and is disposed at once. The
                // DPI values are cut to whole numbers.
                Graphics g = this.CreateGraphics();
                this.dpiScreen = new Size((int)g.DpiX, (int)g.DpiY);
                g.Dispose();

                // For example, a 96 DPI screen gives 96 / 10000 = 0.0096 on each axis. At zoom 1,
                // 10000 view units then span 96 pixels.
                this.ScaleWithoutZoom = new SizeF((float)this.dpiScreen.Width / (float)this.dpiView.Width,
                    (float)this.dpiScreen.Height / (float)this.dpiView.Height);

                // The select/drop element gets the higher ZIndex, so it draws above the layout
                // element.
                this.eLayout.ZIndex = 1;
                this.eSelectDrop.ZIndex = 2;

                this.RootElement.Children.Add(eLayout);
                this.RootElement.Children.Add(eSelectDrop);

                // Gives previousClickTime a real starting value before the first click is measured
                // against it.
                this.previousClickTime = DateTime.Now;

                LoadDefaultPaths();

                EffectSupport.CreateLookupTables();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Puts default folders into any empty user setting and leaves values already set
        /// untouched. Only the open-template folder is created on disk. The save-template folder
        /// gets the same path but is not created here. The photo and save-as-image folders point to
        /// My Pictures. The Templates folder and the default template path are built from the
        /// application's startup folder every time.
        /// </summary>
        private void LoadDefaultPaths()
        {
            try
            {
                // Initial settings for first time usage
                if (Settings.Default.directoryOpenTemplate.Length < 1)
                {
                    // For example, the Personal folder plus "\My Collages". The path is joined
                    // with a literal backslash.
                    Settings.Default.directoryOpenTemplate = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\My Collages";
                    if (!Directory.Exists(Settings.Default.directoryOpenTemplate))
                    {
                        Directory.CreateDirectory(Settings.Default.directoryOpenTemplate);
                    }
                }
                if (Settings.Default.directorySaveTemplate.Length < 1)
                {
                    Settings.Default.directorySaveTemplate = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\My Collages";
                }
                if (Settings.Default.directoryAddPhoto.Length < 1)
                {
                    Settings.Default.directoryAddPhoto = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
                }
                if (Settings.Default.directorySaveAsImage.Length < 1)
                {
                    Settings.Default.directorySaveAsImage = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
                }

                // This folder and the default template path are fields only and are not stored in
                // Settings.
                this.directoryTemplates = Application.StartupPath + @"\Templates";
                this.pathDefaultTemplate = directoryTemplates + @"\Default.oblaria";
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Builds the context menu from the two source collections: copies of the design items,
        /// then a separator, then copies of the edit items. Items are appended and not replaced, so
        /// a second call adds a second full set.
        /// </summary>
        public void ContextCreateMenu(RadItemOwnerCollection designItems, RadItemOwnerCollection editItems)
        {
            try
            {
                this.cContext.ThemeName = "ThemeMain";
                CopyMenuItems(designItems, cContext.Items);
                RadMenuSeparatorItem separator = new RadMenuSeparatorItem();
                cContext.Items.Add(separator);
                CopyMenuItems(editItems, cContext.Items);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }
        
        /// <summary>
        /// Recursively copies menu items and separators into destItems. Any other RadItem type is
        /// skipped. Each copy is a new item, so enabling or disabling the context menu does not
        /// touch the source menus.
        /// </summary>
        private void CopyMenuItems(RadItemOwnerCollection sourceItems, RadItemOwnerCollection destItems)
        {
            try
            {
                foreach (RadItem sourceItem in sourceItems)
                {
                    if (sourceItem is RadMenuItem)
                    {
                        RadMenuItem sourceMenuItem = (RadMenuItem)sourceItem;
                        RadMenuItem destMenuItem = new RadMenuItem(sourceMenuItem.Text);
                        destMenuItem.Image = sourceMenuItem.Image;
                        destMenuItem.HintText = sourceMenuItem.HintText;
                        // The Tag is copied because the ContextSet methods read it as the item's
                        // ActionType to decide whether to enable the copy.
                        destMenuItem.Tag = sourceMenuItem.Tag;
                        // Every copied menu item, including parent items of sub-menus, raises
                        // ContextClick on this control.
                        destMenuItem.Click += new EventHandler(ContextClick);

                        if (sourceMenuItem.Items.Count > 0)
                        {
                            // Sub-items are copied into the new item before it is added to
                            // destItems, so nested menus keep their shape.
                            CopyMenuItems(sourceMenuItem.Items, destMenuItem.Items);
                        }

                        destItems.Add(destMenuItem);
                    }
                    else if (sourceItem is RadMenuSeparatorItem)
                    {
                        // A separator is recreated with no text or tag.
                        RadMenuSeparatorItem destSeparatorItem = new RadMenuSeparatorItem();
                        destItems.Add(destSeparatorItem);
                    }
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }
        
        /// <summary>
        /// Updates edit-menu items from the current edit state. This method only turns items on.
        /// Items are turned off only by the optional ContextDisableMenuItems pass, so with bDisable
        /// false, items that were already enabled stay enabled.
        /// </summary>
        public void ContextSetEditMenu(RadItemOwnerCollection Items, bool bDisable)
        {
            try
            {
                if (bDisable)
                {
                    ContextDisableMenuItems(Items);
                }

                // Only the edit flags and the undo/redo flags are filled in. The design flags stay
                // at their defaults.
                MenuState ms = this.GetMenuState(true, false);
                
                foreach (RadItem item in Items)
                {
                    if (item is RadMenuItem)
                    {
                        RadMenuItem rmi = (RadMenuItem)item;
                        App_Code.ActionType actionType = ActionType.NotSet;
                        // Items with no ActionType tag stay NotSet and match no case below.
                        if (rmi.Tag != null && rmi.Tag is ActionType)
                        {
                            actionType = (ActionType)rmi.Tag;
                        }
                        if (ms.bCut && actionType == ActionType.Cut)
                        {
                            rmi.Enabled = true;
                        }
                        else if (ms.bCopy && actionType == ActionType.Copy)
                        {
                            rmi.Enabled = true;
                        }
                        else if (ms.bPaste && actionType == ActionType.Paste)
                        {
                            rmi.Enabled = true;
                        }
                        else if (ms.bPasteSpecial && actionType == ActionType.PasteSpecial)
                        {
                            rmi.Enabled = true;
                            // Sub-items of Paste Special are matched against the individual paste
                            // flags. A sub-item with no Tag counts as NotSet.
                            foreach (RadItem subItem in rmi.Items)
                            {
                                ActionType subActionType = ActionType.NotSet;
                                if (subItem.Tag != null)
                                {
                                    subActionType = (ActionType)subItem.Tag;
                                }
                                // This check stands alone. The frame, mask, shadow and effects
                                // checks below form a separate chain, so only one of those four
                                // can enable a given sub-item.
                                if (ms.bPastePhoto && subActionType == ActionType.PastePhoto)
                                {
                                    subItem.Enabled = true;
                                }
                                if (ms.bPasteFrame && subActionType == ActionType.PasteFrame)
                                {
                                    subItem.Enabled = true;
                                }
                                else if (ms.bPasteMask && subActionType == ActionType.PasteMask)
                                {
                                    subItem.Enabled = true;
                                }
                                else if (ms.bPasteShadow && subActionType == ActionType.PasteShadow)
                                {
                                    subItem.Enabled = true;
                                }
                                else if (ms.bPasteEffects && subActionType == ActionType.PasteEffects)
                                {
                                    subItem.Enabled = true;
                                }
                            }
                        }
                        else if (ms.bClear && actionType == ActionType.Clear)
                        {
                            // The Clear parent is enabled, then each of its sub-items is enabled
                            // by its own clear flag.
                            rmi.Enabled = true;
                            foreach (RadItem subItem in rmi.Items)
                            {
                                ActionType subActionType = ActionType.NotSet;
                                if (subItem.Tag != null)
                                {
                                    subActionType = (ActionType)subItem.Tag;
                                }
                                if (ms.bClearPhoto && subActionType == ActionType.ClearPhoto)
                                {
                                    subItem.Enabled = true;
                                }
                                else if (ms.bClearFrame && subActionType == ActionType.ClearFrame)
                                {
                                    subItem.Enabled = true;
                                }
                                else if (ms.bClearMask && subActionType == ActionType.ClearMask)
                                {
                                    subItem.Enabled = true;
                                }
                                else if (ms.bClearShadow && subActionType == ActionType.ClearShadow)
                                {
                                    subItem.Enabled = true;
                                }
                                else if (ms.bClearEffects && subActionType == ActionType.ClearEffects)
                                {
                                    subItem.Enabled = true;
                                }
                            }
                        }
                        else if (ms.bDelete && actionType == ActionType.Delete)
                        {
                            rmi.Enabled = true;
                        }
                        else if (ms.bUndo && actionType == ActionType.Undo)
                        {
                            rmi.Enabled = true;
                        }
                        else if (ms.bRedo && actionType == ActionType.Redo)
                        {
                            rmi.Enabled = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Updates design-menu items in the same enable-only way as ContextSetEditMenu, but with
        /// the design flags and the undo/redo flags.
        /// </summary>
        public void ContextSetMenuDesign(RadItemOwnerCollection Items, bool bDisable)
        {
            try
            {
                if (bDisable)
                {
                    ContextDisableMenuItems(Items);
                }

                MenuState ms = this.GetMenuState(false, true);
                
                foreach (RadItem item in Items)
                {
                    if (item is RadMenuItem)
                    {
                        RadMenuItem rmi = (RadMenuItem)item;
                        if (rmi.Tag != null && rmi.Tag is ActionType)
                        {
                            ActionType actionType = (ActionType)rmi.Tag;
                            // Add Photo, Add Text and Background Settings are enabled whatever the
                            // selection.
                            if (actionType == ActionType.AddPhoto)
                            {
                                rmi.Enabled = true;
                            }
                            else if (actionType == ActionType.AddText)
                            {
                                rmi.Enabled = true;
                            }
                            else if (ms.bCrop && actionType == ActionType.Crop)
                            {
                                rmi.Enabled = false;
                            }
                            else if (ms.bShadow && actionType == ActionType.Shadow)
                            {
                                rmi.Enabled = true;
                            }
                            else if (ms.bBringToFront && actionType == ActionType.BringToFront)
                            {
                                rmi.Enabled = true;
                            }
                            else if (ms.bSendToBack && actionType == ActionType.SendToBack)
                            {
                                rmi.Enabled = true;
                            }
                            else if (ms.bSetAsBackground && actionType == ActionType.SetAsBackground)
                            {
                                rmi.Enabled = true;
                            }
                            else if (actionType == ActionType.BackgroundSettings)
                            {
                                rmi.Enabled = true;
                            }
                            else if (ms.bUndo && actionType == ActionType.Undo)
                            {
                                rmi.Enabled = true;
                            }
                            else if (ms.bRedo && actionType == ActionType.Redo)
                            {
                                rmi.Enabled = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Builds a fresh MenuState and fills the edit flags, the design flags or both. It returns
        /// null if building fails after the error form is shown.
        /// </summary>
        private MenuState GetMenuState(bool bEditMenu, bool bDesignMenu)
        {
            try
            {
                MenuState ms = new MenuState();

                if (bEditMenu)
                {
                    SetMenuStateEdit(ref ms);
                }

                if (bDesignMenu)
                {
                    SetMenuStateDesign(ref ms);
                }

                return ms;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return null;
            }
        }

        /// <summary>
        /// Sets the design flags from the list returned by GetSelectedObjects(true) and the page's
        /// child order. Undo and Redo are set first, so they are filled in even when the method
        /// returns early.
        /// </summary>
        private void SetMenuStateDesign(ref MenuState ms)
        {
            try
            {
                ArrayList aSelectedObjects = this.GetSelectedObjects(true);
                this.SetUndoRedo(ref ms);
                // The first page object is read from element 1. A list shorter than 2 therefore
                // leaves every design flag except Undo and Redo unset.
                if (aSelectedObjects == null || aSelectedObjects.Count < 2)
                {
                    return;
                }
                ViewPageObject firstPageObject = (ViewPageObject)aSelectedObjects[1];

                if (!(firstPageObject is ViewPageBackground))
                {
                    ms.bShadow = true;
                }

                // A count of exactly 2 means one page object at element 1. For example, a single
                // photo with a non-empty main path can be set as the background, but two photos or
                // a photo with no main path cannot.
                if (aSelectedObjects.Count == 2 && firstPageObject.pathMain.Length > 0 && !(firstPageObject is ViewPageBackground))
                {
                    ms.bSetAsBackground = true;
                }
                // Bring to Front is always offered when the first object is the background.
                if (firstPageObject is ViewPageBackground)
                {
                    ms.bBringToFront = true;
                }
                else
                {
                    // Walks the page's children from the last one down, alongside the list from
                    // its last element down. The first pair that differs turns Bring to Front on.
                    // It stays off when every pair checked matches until the list runs out, or
                    // when the page has no children.
                    int indexAddition = aSelectedObjects.Count - 1;
                    for (int index = this.ePage.Children.Count - 1; index >= 0; index--)
                    {
                        ViewPageObject pageObject = (ViewPageObject)this.ePage.Children[index];
                        ViewPageObject pageObjectAddition = (ViewPageObject)aSelectedObjects[indexAddition];
                        if (pageObject != pageObjectAddition)
                        {
                            ms.bBringToFront = true;
                            break;
                        }
                        indexAddition--;
                        if (indexAddition < 0)
                        {
                            break;
                        }
                    }
                }

                // Send to Back is never offered for a background first object.
                if (!(firstPageObject is ViewPageBackground))
                {
                    int indexAddition = 0;
                    foreach (ViewPageObject pageObject in this.ePage.Children)
                    {
                        // Only children with ZIndex 2 or higher take part. They are compared in
                        // page order with the list from element 0 upward, and the first pair that
                        // differs turns Send to Back on.
                        if (pageObject.ZIndex >= 2)
                        {
                            ViewPageObject pageObjectAddition = (ViewPageObject)aSelectedObjects[indexAddition];
                            if (pageObject != pageObjectAddition)
                            {
                                ms.bSendToBack = true;
                                break;
                            }
                            indexAddition++;
                            if (indexAddition >= aSelectedObjects.Count)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Sets the edit flags. Cut, Copy and Delete depend on the first selection. Paste depends
        /// on the clipboard. Clear and Paste Special are worked out by their helpers, and Undo and
        /// Redo come from the history.
        /// </summary>
        private void SetMenuStateEdit(ref MenuState ms)
        {
            try
            {
                ViewSelect firstSelect = GetFirstSelection();

                bool bFirstSelectionExists = firstSelect != null;
                // A selected background can be copied and deleted but not cut.
                bool bFirstSelectionIsBackground = (firstSelect != null && firstSelect.eObject is ViewPageBackground);

                if (bFirstSelectionExists)
                {
                    if (!bFirstSelectionIsBackground)
                    {
                        ms.bCut = true;
                    }
                    ms.bCopy = true;
                    ms.bDelete = true;
                }

                // Paste is offered when the clipboard holds either the normal or the special
                // collage format. The clipboard contents are not checked here.
                if (Clipboard.ContainsData("BradavikPhotoCollageMaker") || 
                    Clipboard.ContainsData("BradavikPhotoCollageMakerSpecial"))
                {
                    ms.bPaste = true;
                }

                SetMenuStateClear(ref ms);
                SetMenuStatePasteSpecial(ref ms);
                this.SetUndoRedo(ref ms);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Undo is on when undoIndex is above 0, and Redo is on when undoIndex is below the history
        /// count. For example, with 3 entries: index 3 gives Undo only, index 1 gives both, and
        /// index 0 gives Redo only. An empty history gives neither.
        /// </summary>
        private void SetUndoRedo(ref MenuState ms)
        {
            try
            {
                if (this.undo.undoIndex > 0)
                {
                    ms.bUndo = true;
                }
                else
                {
                    ms.bUndo = false;
                }

                if (this.undo.undoIndex < this.undo.aUndo.Count)
                {
                    ms.bRedo = true;
                }
                else
                {
                    ms.bRedo = false;
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }
        
        /// <summary>
        /// Scans every ViewSelect child of RootElement and turns a clear flag on when any selected
        /// object has that content. Flags are only set to true here and never reset, so they add up
        /// across all selections.
        /// </summary>
        private void SetMenuStateClear(ref MenuState ms)
        {
            try
            {
                foreach (RadElement eElem in this.RootElement.Children)
                {
                    if (eElem is ViewSelect)
                    {
                        ViewPageObject pageObject = ((ViewSelect)eElem).eObject;
                        if (pageObject is ViewPagePhoto)
                        {
                            ViewPagePhoto photo = (ViewPagePhoto)pageObject;
                            if (photo.StreamMain != null)
                            {
                                ms.bClearPhoto = true;
                            }
                            // Frame and mask are checked as alternatives. A photo with both
                            // streams offers Clear Frame but not Clear Mask.
                            if (photo.StreamFrame != null)
                            {
                                ms.bClearFrame = true;
                            }
                            else if (photo.StreamMask != null)
                            {
                                ms.bClearMask = true;
                            }
                        }
                        else if (pageObject is ViewPageBackground)
                        {
                            // A background can only have its main image cleared, but its shadow
                            // and effects are still checked below.
                            if (pageObject.StreamMain != null)
                            {
                                ms.bClearPhoto = true;
                            }
                        }
                        if (pageObject.eShadow.Visibility == ElementVisibility.Visible)
                        {
                            ms.bClearShadow = true;
                        }
                        if (pageObject.aEffects != null && pageObject.aEffects.Count > 0)
                        {
                            ms.bClearEffects = true;
                        }
                    }
                }

                // The Clear parent item is offered when at least one of its sub-actions is
                // offered.
                if (ms.bClearPhoto || ms.bClearFrame || ms.bClearMask || ms.bClearShadow || ms.bClearEffects)
                {
                    ms.bClear = true;
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Sets the Paste Special flags from the templates stored under the special clipboard
        /// format. Each flag depends on what the template holds and on what is selected. Without
        /// that format, no paste-special flag is changed.
        /// </summary>
        private void SetMenuStatePasteSpecial(ref MenuState ms)
        {
            try
            {
                if (!Clipboard.ContainsData("BradavikPhotoCollageMakerSpecial"))
                {
                    return;
                }
                // The clipboard data is read as an ArrayList and only element 1 is looked at. It
                // must be a ViewTemplate, and is also treated as a photo template when it is a
                // ViewTemplatePhoto.
                ArrayList aTemplates = (ArrayList)Clipboard.GetData("BradavikPhotoCollageMakerSpecial");
                ViewTemplatePhoto eTemplatePhoto = null;
                ViewTemplate eTemplate = (ViewTemplate)aTemplates[1];
                if (aTemplates[1] is ViewTemplatePhoto)
                {
                    eTemplatePhoto = (ViewTemplatePhoto)aTemplates[1];
                }

                // With a selection list, each paste is checked against the kinds of objects
                // selected. Without one, the paste flags follow the template alone in the else
                // branch.
                ArrayList selectedObjects = GetSelectedObjects(false);
                if (selectedObjects != null)
                {
                    bool isPageObject = false;
                    bool isPhoto = false;
                    bool isPhotoSet = false;
                    bool isClipart = false;
                    bool isBackground = false;

                    // The kind flags add up over the whole selection. isPhotoSet is true when any
                    // selected photo has a main stream.
                    foreach (ViewPageObject pageObject in selectedObjects)
                    {
                        if (pageObject is ViewPagePhoto)
                        {
                            isPhoto = true;
                            if (pageObject.StreamMain != null)
                            {
                                isPhotoSet = true;
                            }
                        }
                        if (pageObject is ViewPageClipart)
                        {
                            isClipart = true;
                        }
                        if (pageObject is ViewPageBackground)
                        {
                            isBackground = true;
                        }
                    }
                    if (isPhoto || isClipart || isBackground)
                    {
                        isPageObject = true;
                    }

                    // Pasting a photo needs a main path in the template and a selected photo or
                    // background.
                    if (eTemplate._pathMain.Length > 0)
                    {
                        if (isPhoto || isBackground)
                        {
                            ms.bPastePhoto = true;
                        }
                    }
                    if (eTemplatePhoto != null)
                    {
                        // The frame path takes precedence. A photo template with both a frame and
                        // a mask offers only Paste Frame when a photo is selected. Mask is checked
                        // only when the frame test fails, and it still needs a selected photo.
                        if (eTemplatePhoto._pathFrame.Length > 0 && isPhoto != false)
                        {
                            ms.bPasteFrame = true;
                        }
                        else if (eTemplatePhoto._pathMask.Length > 0)
                        {
                            if (isPhoto)
                            {
                                ms.bPasteMask = true;
                            }
                        }
                    }
                    // Shadow can be pasted onto selected photos or clipart, but not when the
                    // selection includes a background or when the template is a background
                    // template.
                    if (isPageObject && !isBackground && !(eTemplate is ViewTemplateBackground))
                    {
                        ms.bPasteShadow = true;
                    }
                    // Effects need a page object and a template with at least one effect. If a
                    // photo is selected, at least one selected photo must have a main stream.
                    if (isPageObject && eTemplate.aEffects != null && eTemplate.aEffects.Count > 0 && (!isPhoto || isPhotoSet))
                    {
                        ms.bPasteEffects = true;
                    }
                }
                else
                {
                    // With no selection list, the template contents alone decide. Frame still
                    // takes precedence over mask.
                    if (eTemplate._pathMain.Length > 0)
                    {
                        ms.bPastePhoto = true;
                    }
                    if (eTemplatePhoto != null)
                    {
                        if (eTemplatePhoto._pathFrame.Length > 0)
                        {
                            ms.bPasteFrame = true;
                        }
                        else if (eTemplatePhoto._pathMask.Length > 0)
                        {
                            ms.bPasteMask = true;
                        }
                    }
                }

                // The Paste Special parent is offered when at least one of its sub-actions is
                // offered.
                if (ms.bPastePhoto || ms.bPasteFrame || ms.bPasteMask || ms.bPasteShadow || ms.bPasteEffects)
                {
                    ms.bPasteSpecial = true;
                }

                // The templates read from the clipboard are disposed once the flags are set,
                // because only their paths and effects were needed.
                this.DisposeViewTemplates(aTemplates, false);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Recursively disables every menu item and its sub-items and leaves separators as they
        /// are. The ContextSet methods call it first so that only the items they enable end up
        /// enabled.
        /// </summary>
        private void ContextDisableMenuItems(RadItemOwnerCollection Items)
        {
            try
            {
                foreach (RadItem item in Items)
                {
                    if (item is RadMenuItem)
                    {
                        RadMenuItem rmi = (RadMenuItem)item;
                        rmi.Enabled = false;
                        if (rmi.Items.Count > 0)
                        {
                            ContextDisableMenuItems(rmi.Items);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }
    }
}
