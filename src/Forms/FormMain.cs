/*
 * Builds and wires the application's main window: the constructor shows a splash, registers
 * themes, builds the designer controls and then connects menus, toolbars, thumbnail viewers, the
 * folder explorer and the docking bars to the central ViewControl (cView). Almost every user
 * action ends in a cView call, and most menu and toolbar clicks go through cView.ContextClick.
 * Startup runs in order: constructor, OnLoad (dock sizing, once), OnShown (template panel and
 * splash hide), then splash_VisibleChanged (document and photo folder load). Window placement, the
 * photo folder and the window state are read from Settings.Default at startup and written back in
 * OnClosing and WndProc. Every handler catches its own exceptions and reports them through
 * Messages.ShowErrorForm instead of letting them reach the message loop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Primitives;

using OBLARIA.Components;
using OBLARIA.UserControls;
using OBLARIA.App_Code;
using OBLARIA.Properties;

namespace OBLARIA.Forms
{
    /// <summary>
    /// Main Form for Bradavik Photo Collage Maker
    /// </summary>
    public partial class FormMain : Form
    {
        //==========
        // FIELDS
        //==========

        private SplashForm splash;
        /// <summary>
        /// Set only at the end of splash_VisibleChanged; until then OnResize does not call
        /// MaximizeZoom, so no zoom refit runs before a document is loaded.
        /// </summary>
        private bool bFormShown;
        /// <summary>
        /// Guards the one-time dock and toolbar setup in OnLoad, so it runs once for each form
        /// instance.
        /// </summary>
        private bool bInitialized;
        /// <summary>
        /// Static and shared: the local application-data folder plus the company-name subfolder,
        /// built by SetAppDataPath, with no trailing separator.
        /// </summary>
        public static string pathAppData;
        /// <summary>
        /// Static help provider created in SetHelpLocation; F1 in FormMain_KeyDown reads its
        /// HelpNamespace to open the help file directly.
        /// </summary>
        public static HelpProvider cHelpBradavik;
        /// <summary>
        /// Public, so the caller that creates the form can set a template path; when it is
        /// non-empty, splash_VisibleChanged loads that template instead of the last used project.
        /// </summary>
        public string pathDoubleClickTemplate;
        /// <summary>
        /// Starts as Minimized so that the first OnResize with a Normal or Maximized window counts
        /// as a state change; OnResize uses it to detect maximize and restore.
        /// </summary>
        private FormWindowState PreviousWindowState = FormWindowState.Minimized;

        //===============
        // CONSTRUCTOR
        //===============

        #region FormMain(void)

        /// <summary>
        /// Constructor of FormMain.
        /// </summary>
        /// <remarks>
        /// </remarks>
        public FormMain()
        {
            // An exception anywhere in this block shows the error form and skips the remaining
            // setup steps, leaving the form only partly wired.
            try
            {
                // The splash appears before the slower theme loading and control building, and
                // stays up until OnShown starts hiding it.
                splash = new SplashForm();
                splash.BackgroundImage = Resources.splash;
                splash.Show();

                // The designer code sets ThemeName "ThemeMain" on several controls, so the theme
                // packages are loaded from embedded resources before InitializeComponent creates
                // those controls.
                ThemeResolutionService.LoadPackageResource("OBLARIA.Themes.ThemeMain.tssp");
                ThemeResolutionService.LoadPackageResource("OBLARIA.Themes.ThemeToolbar.tssp");
                ThemeResolutionService.LoadPackageResource("OBLARIA.Themes.ThemeForm.tssp");
                // The tree-view and track-bar themes come from XML resources, a different storage
                // path from the packaged .tssp themes above.
                ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "OBLARIA.Themes.RadTreeView.xml");
                ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "OBLARIA.Themes.RadTrackBar.xml");

                // Every field used below is created here, so none of the Set* calls may move above
                // this line.
                this.InitializeComponent();

                //Remove the SaveAsTemplate menu item
                menuFile.Items.Remove(menuSaveAsTemplate);

                // Runs after InitializeComponent so the saved WindowState and bounds replace the
                // designer's Maximized and Manual values.
                SetWindowPosition();

                // With KeyPreview on, the form's KeyDown sees keystrokes before the focused child
                // control, which lets the Ctrl shortcuts work wherever the focus is.
                this.KeyPreview = true;
                this.KeyDown += new KeyEventHandler(FormMain_KeyDown);
                // SetAppDataPath fills the static pathAppData before any other setup step runs.
                SetAppDataPath();
                // Panel captions and images go first; SetPanelBar also attaches the group-selected
                // handler that later loads each resource viewer the first time its group opens.
                SetPanelBar();
                SetThumbViewers();
                // SetView attaches the scroll bars and menu collections to cView and needs
                // cToolStatus to exist for the zoom-limit subscription.
                SetView();
                SetFolderExplorer();
                SetToolbarMain();
                SetToolbarDesign();
                SetToolbarStatus();
                SetHelpLocation();

                // Passing null lets the view set the window title with no document loaded yet; the
                // document itself is loaded later in splash_VisibleChanged.
                this.cView.InitializeFormText(null);
            }
            catch (Exception ex)
            {
                // The error is shown and construction returns normally, so the form still opens
                // even when a step failed.
                Messages.ShowErrorForm(ex);
            }
        }

        #endregion FormMain(void)

        //==================
        // INITIALIZATION
        //==================

        #region private void SetHelpLocation(void)

        /// <summary>
        /// Set the help location.
        /// </summary>
        /// <remarks>
        /// </remarks>
        private void SetHelpLocation()
        {
            // Failures here are reported but do not stop the rest of the constructor, because each
            // Set* method catches its own exceptions.
            try
            {
                // The provider is kept in a static field so that other code can reach the same
                // help namespace.
                cHelpBradavik = new HelpProvider();
                // The compiled help file is expected next to the executable; nothing here checks
                // that it exists.
                cHelpBradavik.HelpNamespace = Application.StartupPath + "\\BradavikPhotoCollageMaker.chm";
                // Turns on the built-in help request for the form itself; F1 is also handled
                // explicitly in FormMain_KeyDown.
                cHelpBradavik.SetShowHelp(this, true);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        #endregion private void SetHelpLocation(void)

        #region private void SetAppDataPath(void)

        /// <summary>
        /// Set the OBLARIA application data path.
        /// </summary>
        /// <remarks>
        /// </remarks>
        private void SetAppDataPath()
        {
            // Builds the per-user data folder; if any step throws, pathAppData keeps whatever
            // value it had reached so far.
            try
            {
                // Gets the per-user local application-data shell folder through the DllSupport
                // wrapper.
                ShellFolder sf = DllSupport.GetSpecialFolder(CSIDL.CSIDL_LOCAL_APPDATA);
                // A separator is added right after this, so the folder name below becomes a
                // subdirectory, e.g. "...\Local\" plus the company name.
                pathAppData = sf.path;
                pathAppData += @"\";

                // The company name comes from the assembly's AssemblyCompany attribute; an
                // assembly without that attribute falls back to the fixed folder name below.
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                if (attributes.Length == 0)
                    pathAppData += "BradavikPhotoCollageMaker";
                else
                    pathAppData += ((AssemblyCompanyAttribute)attributes[0]).Company;

                // DirectoryInfo.Create also builds any missing parent directories, so a fresh user
                // profile gets the whole path.
                DirectoryInfo di = new DirectoryInfo(pathAppData);
                // Only created when missing; an existing folder and its contents are left
                // untouched.
                if (!di.Exists)
                    di.Create();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        #endregion private void SetAppDataPath(void)

        #region private void SetToolbarStatus(void)

        /// <summary>
        /// Set the toolbar-status event methods.
        /// </summary>
        /// <remarks>
        /// <code>
        /// </code>
        /// </remarks>
        private void SetToolbarStatus()
        {
            // Connects the status toolbar's zoom control to the view, so moving the zoom control
            // changes the view's zoom.
            try
            {
                // ZoomChanged carries no value and ZoomChanging carries the zoom; the view handles
                // both, while SetZoomTrackbar covers the opposite direction.
                this.cToolStatus.ZoomChanged += new ToolBarStatus.BlankEventHandler(cView.ZoomControlChanged);
                this.cToolStatus.ZoomChanging += new ToolBarStatus.ZoomEventHandler(cView.ZoomControlChanging);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        #endregion private void SetToolbarStatus(void)

        #region private void SetToolbarDesign(void)

        /// <summary>
        /// Set the toolbar-design event methods.
        /// </summary>
        /// <remarks>
        /// <code>
        /// </code>
        /// </remarks>
        private void SetToolbarDesign()
        {
            // Every design-toolbar button goes to the same cView.ContextClick handler, which has
            // to tell the buttons apart from the sender it is given.
            try
            {
                // The enabled state of these buttons is kept in step with the selection by
                // cView_SelectionChanged.
                cToolDesign.cBtnShadow.Click += new EventHandler(cView.ContextClick);
                cToolDesign.cBtnBringFront.Click += new EventHandler(cView.ContextClick);
                cToolDesign.cBtnSendBack.Click += new EventHandler(cView.ContextClick);
                cToolDesign.cBtnSetBackground.Click += new EventHandler(cView.ContextClick);
                cToolDesign.cBtnBackground.Click += new EventHandler(cView.ContextClick);
                // Undo and Redo also have Ctrl+Z and Ctrl+Y in FormMain_KeyDown, which call
                // cView.undo directly instead of going through ContextClick.
                cToolDesign.cBtnUndo.Click += new EventHandler(cView.ContextClick);
                cToolDesign.cBtnRedo.Click += new EventHandler(cView.ContextClick);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        #endregion private void SetToolbarDesign(void)

        #region private void SetToolbarMain(void)

        /// <summary>
        /// Main-toolbar buttons share the ContextClick dispatcher used by the menus, so a toolbar
        /// click and its matching menu item end in the same view method.
        /// </summary>
        private void SetToolbarMain()
        {
            // Adding a button to ToolbarMain also needs a subscription here, or its click never
            // reaches the view.
            try
            {
                cToolMain.cBtnNew.Click += new EventHandler(cView.ContextClick);
                cToolMain.cBtnOpen.Click += new EventHandler(cView.ContextClick);
                cToolMain.cBtnSave.Click += new EventHandler(cView.ContextClick);
                cToolMain.cBtnSaveImage.Click += new EventHandler(cView.ContextClick);
                cToolMain.cBtnAddPhoto.Click += new EventHandler(cView.ContextClick);
                cToolMain.cBtnAddText.Click += new EventHandler(cView.ContextClick);
                cToolMain.cBtnPrint.Click += new EventHandler(cView.ContextClick);
                cToolMain.cBtnPageSetup.Click += new EventHandler(cView.ContextClick);
                cToolMain.cBtnFacebook.Click += new EventHandler(cView.ContextClick);
                cToolMain.cBtnEmail.Click += new EventHandler(cView.ContextClick);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        #endregion private void SetToolbarMain(void)

        #region private void SetFolderExplorer(void)

        /// <summary>
        /// Set the folder explorer event methods.
        /// </summary>
        /// <remarks>
        /// </remarks>
        private void SetFolderExplorer()
        {
            // Chain for the photo list: picking a folder in the explorer calls cThumbPhoto.Start
            // with that folder.
            try
            {
                // cThumbPhoto.pathStart, set by that Start call, is what OnClosing saves as the
                // last photo folder.
                cFolderExplorer.FolderSelected += new FolderExplorer.FolderEventHandler(cThumbPhoto.Start);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        #endregion private void SetFolderExplorer(void)

        #region private void SetThumbViewers(void)

        /// <summary>
        /// Set the thumbviewers event methods.
        /// </summary>
        /// <remarks>
        /// </remarks>
        private void SetThumbViewers()
        {
            // Sets file filters and routes double-click, drag and effect clicks from every
            // thumbnail viewer into the view.
            try
            {
                // Only these four viewers get an extension filter here; the photo, background and
                // clipart viewers keep whatever default ThumbViewer has.
                cThumbTemplate.FileExtensions = new string[] { "oblaria" };
                cThumbFrame.FileExtensions = new string[] { "png" };
                cThumbMask.FileExtensions = new string[] { "jpg" };
                cThumbEffect.FileExtensions = new string[] { "png" };

                // Double-click in any of these six viewers drops the item at a random spot on the
                // page through cThumb_DoubleClick.
                cThumbPhoto.ThumbDoubleClick += new ThumbViewer.ThumbClickHandler(cThumb_DoubleClick);
                cThumbBackground.ThumbDoubleClick += new ThumbViewer.ThumbClickHandler(cThumb_DoubleClick);
                cThumbTemplate.ThumbDoubleClick += new ThumbViewer.ThumbClickHandler(cThumb_DoubleClick);
                cThumbMask.ThumbDoubleClick += new ThumbViewer.ThumbClickHandler(cThumb_DoubleClick);
                cThumbFrame.ThumbDoubleClick += new ThumbViewer.ThumbClickHandler(cThumb_DoubleClick);
                cThumbClipart.ThumbDoubleClick += new ThumbViewer.ThumbClickHandler(cThumb_DoubleClick);
                // The effects viewer does not use double-click or drag; it raises
                // ImageEffectClicked with an effect name that is mapped to an effect object.
                cThumbEffect.ImageEffectClicked += new ThumbViewer.EffectHandler(cThumbImageEffect_ImageEffectClicked);

                // Drag from the same six viewers builds the drag payload through
                // cThumb_GetDropInfo, so double-click and drag both go through
                // TranslateThumbDropInfo.
                cThumbPhoto.GetDropInfo += new ThumbViewer.GetDropInfoHandler(cThumb_GetDropInfo);
                cThumbBackground.GetDropInfo += new ThumbViewer.GetDropInfoHandler(cThumb_GetDropInfo);
                cThumbTemplate.GetDropInfo += new ThumbViewer.GetDropInfoHandler(cThumb_GetDropInfo);
                cThumbMask.GetDropInfo += new ThumbViewer.GetDropInfoHandler(cThumb_GetDropInfo);
                cThumbFrame.GetDropInfo += new ThumbViewer.GetDropInfoHandler(cThumb_GetDropInfo);
                cThumbClipart.GetDropInfo += new ThumbViewer.GetDropInfoHandler(cThumb_GetDropInfo);

                // The photo viewer's auto-fill button is turned into an ActionType.AutoFill
                // context click on the view.
                cThumbPhoto.ButtonAutoFillClicked += new ThumbViewer.AutoFillHandler(cThumbPhoto_ButtonAutoFillClicked);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        #endregion private void SetThumbViewers(void)

        #region private void SetView(void)

        /// <summary>
        /// Set the contol-view event methods.
        /// </summary>
        /// <remarks>
        /// </remarks>
        private void SetView()
        {
            // Links the view to its scroll bars, menus, zoom track bar and design-toolbar state.
            try
            {
                // Hands the two hidden designer scroll bars to the view, which then controls them.
                cView.UseScrollBars(cVScroll, cHScroll);
                // The view gets the Design and Edit menu item collections for building its context
                // menus.
                cView.ContextCreateMenu(menuDesign.Items, menuEdit.Items);

                // Reverse direction of SetToolbarStatus: zoom changes inside the view move the
                // status track bar.
                cView.ZoomChanged += new ViewControl.ZoomEventHandler(SetZoomTrackbar);
                cView.SizeChanged += new EventHandler(cView_SizeChanged);
                // Called once by hand with null arguments so the design toolbar is sized before
                // the first real SizeChanged; the handler ignores both arguments.
                this.cView_SizeChanged(null, null); // Initial Set
                // The view reports a MenuState on selection changes, which cView_SelectionChanged
                // copies onto the design toolbar buttons.
                cView.SelectionChanged += new ViewControl.MenuStateHander(cView_SelectionChanged);

                //Adjust the toolbar status based on the zoom limits
                cView.ZoomLimitsChanged += new ViewControl.ZoomLimitHandler(cToolStatus.SetZoomLimits);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        #endregion private void SetView(void)

        #region private void SetPanelBar(void)

        /// <summary>
        /// Gives the six panel-bar groups their icons and label texts, and attaches the handler
        /// that loads a group's content the first time it is selected.
        /// </summary>
        private void SetPanelBar()
        {
            // Images are set here, not in the designer, so they come from Resources.
            try
            {
                ePanelTemplate.Image = Resources.iconTemplates;
                ePanelBackground.Image = Resources.iconBackgrounds;
                ePanelClipart.Image = Resources.iconClipart;
                ePanelFrame.Image = Resources.iconFrames;
                ePanelMask.Image = Resources.iconMasks;
                ePanelEffect.Image = Resources.iconImageEffects;

                // The designer captions start with a space (e.g. " Templates"); Trim makes the
                // viewer label read "Templates".
                this.cThumbTemplate.cLabelType.Text = ePanelTemplate.Caption.Trim();
                this.cThumbBackground.cLabelType.Text = ePanelBackground.Caption.Trim();
                this.cThumbClipart.cLabelType.Text = ePanelClipart.Caption.Trim();
                this.cThumbFrame.cLabelType.Text = ePanelFrame.Caption.Trim();
                this.cThumbMask.cLabelType.Text = ePanelMask.Caption.Trim();
                this.cThumbEffect.cLabelType.Text = ePanelEffect.Caption.Trim();

                // Must be attached before OnShown toggles ePanelTemplate.Selected, because that
                // toggle relies on this handler to load the templates.
                this.cPanel.PanelBarGroupSelected += new PanelBarGroupEventHandler(cPanel_PanelBarGroupSelected);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        #endregion private void SetPanelBar(void)

        #region private void SetDockBars(void)

        /// <summary>
        /// Set the both dockbars.
        /// </summary>
        /// <remarks>
        /// </remarks>
        private void SetDockBars()
        {
            // Called only from OnLoad, so the designer surface and the measuring below see fully
            // built controls.
            try
            {
                // The measuring below and the event wiring are skipped on the designer surface.
                if (DesignMode)
                    return;

                //  Minimum size for the right dock also. 
                // Because dockbars should have the same width.
                int arrowMargin = 2;

                //thumbviewers
                cThumbTemplate.cThumbView.SetMinSize(arrowMargin, 1);
                // After SetMinSize(arrowMargin, 1), the template viewer's MinimumSize gives the
                // width used for both docks' starting width.
                this.cThumbTemplate.SetMinSize();

                //minimum size of the dockbars to show the thumbviewers
                cDockLeft.Width = cThumbTemplate.MinimumSize.Width + cDockLeft.Padding.Horizontal;
                // The right dock is sized from the same template-viewer measure plus its own
                // padding (8 left, against 6 right for the left dock).
                cDockRight.Width = cThumbTemplate.MinimumSize.Width + cDockRight.Padding.Horizontal;

                // A second measure with arguments (1, 1) gives the smaller width used as the
                // docks' enforced minimum.
                cThumbTemplate.cThumbView.SetMinSize(1, 1);
                // The viewer's MinimumSize set here is read right below for the dock minimums.
                this.cThumbTemplate.SetMinSize();

                // Minimum width = viewer minimum + horizontal padding, with no minimum height.
                cDockLeft.MinimumSize = new Size(cThumbTemplate.MinimumSize.Width
                    + cDockLeft.Padding.Horizontal, 0);
                // cDock_Dragging compares against these minimums to keep a dock from being
                // squeezed narrower during a drag.
                cDockRight.MinimumSize = new Size(cThumbTemplate.MinimumSize.Width
                    + cDockRight.Padding.Horizontal, 0);

                // Clears the temporary minimums so the template viewer and its inner view no
                // longer limit layout once the docks are sized.
                cThumbTemplate.cThumbView.MinimumSize = Size.Empty;
                this.cThumbTemplate.MinimumSize = Size.Empty;

                // The lower thumb dock's divider fraction; AutoSizeDivider is run once now and
                // again whenever the right dock's size changes.
                cDockThumb.dividerPercent = .45f;
                cDockThumb.AutoSizeDivider(this, null);

                // The thumb dock only gets a Dragging handler, where its top edge is clamped; it
                // has no DragStopped rezoom.
                cDockThumb.Dragging += new DockBar.DraggingHandler(cDock_Dragging);
                cDockLeft.Dragging += new DockBar.DraggingHandler(cDock_Dragging);
                // DragStopped rezooms the view once at the end of a side-dock drag, not on every
                // drag step.
                cDockLeft.DragStopped += new EventHandler(cDock_DragStopped);
                cDockRight.Dragging += new DockBar.DraggingHandler(this.cDock_Dragging);
                cDockRight.DragStopped += new EventHandler(cDock_DragStopped);

                // Keeps the lower thumb dock's divider in proportion when the right dock is
                // resized.
                this.cDockRight.SizeChanged += new EventHandler(cDockThumb.AutoSizeDivider);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        #endregion private void SetDockBars(void)

        //=========================
        // EVENTS - FORM CONTROLS
        //=========================

        #region private void SetWindowPosition(void)

        /// <summary>
        /// Set Form Window Position.
        /// </summary>
        /// <remarks>
        /// </remarks>
        private void SetWindowPosition()
        {
            // Restores the saved window state and bounds, or works out default bounds on first
            // run, then clamps them to a minimum position and size.
            try
            {
                //Set the initial WindowState based on the user settings
                this.WindowState = Settings.Default.formWindowState;

                // The startup location must be manual for the bounds to work
                this.StartPosition = FormStartPosition.Manual;

                // Set initial bounds based on the user settings
                Rectangle fb = Settings.Default.formBounds;
                // If it's the first time app starts, no user settings exist for formBounds
                // Set the default formBounds to 80% of the resolution width and 80% height. Center the form
                if (fb.IsEmpty)
                {
                    // Set Maximize Bounds
                    Rectangle maxBounds = new Rectangle(Point.Empty, SystemInformation.PrimaryMonitorSize);

                    // Ten percent of each monitor side. For a 1920x1080 monitor this is 192 by
                    // 108.
                    Size bSpace = new Size((int)(maxBounds.Width * 0.1f), (int)(maxBounds.Height * 0.1));

                    // Shrinking by that margin on every side keeps the window centred; 1920x1080
                    // becomes X=192, Y=108, 1536x864, which is 80% per side.
                    maxBounds.Inflate(-bSpace.Width, -bSpace.Height);

                    // Writes the computed default back to settings, so WndProc's size comparison
                    // has a baseline from the first run on.
                    Settings.Default.formBounds = maxBounds;
                    // fb is a struct copy; the clamping below changes only this local, not the
                    // stored setting.
                    fb = maxBounds;
                }

                // Check window components bounds
                if (fb.X < 0)
                    fb.X = 0;
                // Negative coordinates, e.g. from a monitor that has since been removed, are
                // pulled to 0.
                if (fb.Y < 0)
                    fb.Y = 0;
                // Width and height get an 800x600 floor here, although the designer sets the
                // form's MinimumSize to 1024x768.
                if (fb.Width < 800)
                    fb.Width = 800;
                if (fb.Height < 600)
                    fb.Height = 600;

                // Applies the bounds after the WindowState assignment above; a maximized window
                // keeps these as its restore bounds.
                this.Bounds = fb;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        #endregion private void SetWindowPosition(void)

        #region private void splash_VisibleChanged(object sender, EventArgs e)

        /// <summary>
        /// Load users last works whenever form Shown.
        /// </summary>
        /// <remarks>
        /// If user double clicks(choose open with) a colapplex.oblaria, 
        /// the first template that makes affect is the opened one and not
        /// the last used one. 
        /// </remarks>
        private void splash_VisibleChanged(object sender, EventArgs e)
        {
            // Runs when the splash's visibility changes after OnShown starts AnimatedHide; this is
            // where the first document and photo folder are loaded.
            try
            {
                //Free up memory, we dont need it anymore
                splash.Dispose();

                // A template path given from outside takes priority over the last used project.
                if (!String.IsNullOrEmpty(this.pathDoubleClickTemplate))
                {
                    // LoadTemplate returns false when the given template cannot be loaded; the
                    // view then gets the default template so the page is never empty.
                    if (!this.cView.LoadTemplate(pathDoubleClickTemplate, true))
                        this.cView.AddDefaultTemplate();
                }
                else
                    this.cView.LoadDefaultTemplate(); //Last used project (or first template)

                // Refresh the thumbs in the explorer to the last used folder
                // and set the path to start.
                if (String.IsNullOrEmpty(Settings.Default.directoryPhoto))
                    this.cFolderExplorer.ExpandMyPicturesFolder();
                else
                    this.cFolderExplorer.ExpandPath(Settings.Default.directoryPhoto);

                // From here on, window-state changes in OnResize also refit the zoom.
                this.bFormShown = true;
            }
            catch (Exception ex)
            {
                // If loading throws, bFormShown stays false and OnResize will not rezoom on
                // maximize or restore.
                Messages.ShowErrorForm(ex);
            }
        }

        #endregion private void splash_VisibleChanged(object sender, EventArgs e)

        #region protected override void OnLoad(EventArgs args)

        /// <summary>
        /// Runs the one-time dock setup once the form loads, before it is first shown.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                // The base call raises the Load event before the dock setup below.
                base.OnLoad(e);

                // Guards against running SetDockBars twice, which would attach every dock event
                // handler a second time.
                if (!this.bInitialized)
                {
                    // The flag is set before SetDockBars, so a failure inside it is not retried.
                    this.bInitialized = true;

                    // Dock widths must be final before the centring calls, because those use
                    // cDockLeft.Right and cDockRight.Left.
                    this.SetDockBars();

                    // Both toolbars centre their contents in the gap between the two side docks.
                    this.cToolDesign.CenterButtons(cDockLeft.Right, cDockRight.Left);
                    // The trackbar is centred in the same gap as the design buttons, so both track
                    // dock changes the same way.
                    this.cToolStatus.CenterTrackBar(cDockLeft.Right, cDockRight.Left);
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        #endregion protected override void OnLoad(EventArgs args)

        #region protected override void OnShown(EventArgs e)

        /// <summary>
        /// Reset Evironment.
        /// </summary>
        /// <remarks>
        /// </remarks>
        protected override void OnShown(EventArgs e)
        {
            // Forces the template panel to load, then starts hiding the splash; the document load
            // is left to splash_VisibleChanged.
            try
            {
                // The base call raises Shown before the template and splash steps below.
                base.OnShown(e);

                // bMultiThread is turned off around the reselect below and turned on again after
                // it.
                cThumbTemplate.bMultiThread = false;
                // Setting Selected to false and then true selects the template group again, so
                // cPanel_PanelBarGroupSelected can start the template viewer with bMultiThread
                // off.
                ePanelTemplate.Selected = false;
                ePanelTemplate.Selected = true;
                cThumbTemplate.bMultiThread = true;
                // Update paints any pending invalid area of the template viewer immediately.
                cThumbTemplate.Update();

                // The visibility handler is attached after the hide is started; the document load
                // happens once the splash's visibility changes.
                splash.AnimatedHide();
                splash.VisibleChanged += new EventHandler(splash_VisibleChanged);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        #endregion OnShown(EventArgs e)

        #region (override)protected void OnClosing(CancelEventArgs e)

        /// <summary>
        /// Saves the users last works.
        /// </summary>
        /// <remarks>
        /// </remarks>
        /// <seealso cref="FormMain.OnShown"/>
        /// <param name="e">CancelEventArgs</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Saves unsaved work, signs out, releases the page and stores window and folder
            // settings; the close is cancelled if the user does not confirm the save prompt.
            try
            {
                // A false result from SaveChanges cancels the close and skips every step below, so
                // nothing is disposed or saved.
                if (!cView.SaveChanges())
                {
                    e.Cancel = true;
                    return;
                }

                //Clear oAuth session of facebook
                if (cView.facebookService != null)
                    cView.facebookService.LogOut();

                // The selection is released before the page itself.
                cView.DisposeSelections(false, null);
                cView.DisposePage();

                // Save last form window size
                if (this.WindowState == FormWindowState.Minimized)
                    Settings.Default.formWindowState = FormWindowState.Normal;
                else
                    Settings.Default.formWindowState = this.WindowState;

                // Bounds are saved only for a Normal window, since a maximized window's bounds
                // cover the screen; minimized was already mapped to Normal above.
                if (Settings.Default.formWindowState == FormWindowState.Normal)
                    Settings.Default.formBounds = this.Bounds;

                // Save last folder
                Settings.Default.directoryPhoto = cThumbPhoto.pathStart;

                // Saves every setting changed in this session, including formBounds values written
                // earlier by WndProc.
                Settings.Default.Save();

                // The base call runs only when no exception occurred; a throw above shows the
                // error form and the close goes on with settings unsaved.
                base.OnClosing(e);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        #endregion protected override void OnClosing(CancelEventArgs e)

        #region protected override void OnResize(EventArgs e)

        /// <summary>
        /// Keeps the docks, design toolbar and zoom trackbar laid out as the window is resized, and
        /// refits the zoom when the window state changes.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            try
            {
                // The base call raises Resize before the dock layout below.
                base.OnResize(e);

                // Worked case: Normal to Maximized makes this true, so the zoom is refit once the
                // form has been shown.
                bool windowStateChanged = false;

                // The state is recorded before the minimized return below, so restoring from
                // minimized counts as a change.
                if (this.WindowState != PreviousWindowState)
                {
                    // PreviousWindowState always holds the last state seen here, minimized
                    // included.
                    PreviousWindowState = this.WindowState;
                    windowStateChanged = true;
                }

                //If minimized, return because width and height will both be 0.
                if (this.WindowState == FormWindowState.Minimized)
                    return;

                //adjust dock bars widths if the difference between themselves is greater
                //than zoom toolbar width
                this.AdjustDockBarsEqual();

                //center design buttons
                this.cToolDesign.CenterButtons(this.cDockLeft.Right, this.cDockRight.Left);

                //center trackbar
                this.cToolStatus.CenterTrackBar(this.cDockLeft.Right, this.cDockRight.Left);

                //WindowState has changed
                //do MaximizeZoom when form is loaded
                if (windowStateChanged && bFormShown)
                    cView.MaximizeZoom(true);
            }
            catch (Exception ex)
            {
                // A failure here is shown on every resize that hits it, since OnResize runs for
                // each size change.
                Messages.ShowErrorForm(ex);
            }
        }

        #endregion protected override void OnResize(EventArgs e)

        #region protected override void WndProc(ref Message m)

        /// <summary>
        /// [Windows Message Handler  ]
        /// </summary>
        /// <remarks>
        /// </remarks>
        /// <param name="m">MessageBA</param>
        protected override void WndProc(ref Message m)
        {
            // Stores the new window bounds and refits the zoom when the user finishes a
            // drag-resize or move.
            try
            {
                //Save the window bounds after a size/move
                if (m.Msg == 0x232) // WM_EXITSIZEMOVE=562
                {
                    // Compares size only, so a pure move of the window neither stores bounds nor
                    // rezooms.
                    if (this.Bounds.Size != Settings.Default.formBounds.Size)
                    {
                        // This in-session value is what OnClosing later saves when the window is
                        // in Normal state.
                        Settings.Default.formBounds = this.Bounds;
                        this.cView.MaximizeZoom(true);
                    }
                }

                // The message always reaches the base handler, whether or not it was the size/move
                // end.
                base.WndProc(ref m);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        #endregion protected override void WndProc(ref Message m)

        #region protected override bool ProcessCmdKey(ref Message msg, Keys keyData)

        /// <summary>
        /// Moves Photo on the VIEW using the keyboard arrow keys (left,right,up, down).
        /// </summary>
        /// <remarks>
        /// True = handled; False = not handled.
        /// </remarks>
        /// <param name="msg">MessageByRef</param>
        /// <param name="keyData">Key</param>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // The view sees every command key first; the base class still decides whether the key
            // counts as handled.
            try
            {
                // MoveArrowKey is called for every command key, including non-arrow keys and Ctrl
                // shortcuts, before base processing.
                this.cView.MoveArrowKey(keyData);

                return base.ProcessCmdKey(ref msg, keyData);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                // Returning false after an error lets the key continue through normal processing.
                return false;
            }
        }

        #endregion protected override bool ProcessCmdKey(ref Message msg, Keys keyData)

        //======================
        // ADDITIONAL METHODS
        //======================

        #region private ViewDropInfo TranslateThumbDropInfo(ThumbDropInfo thumbDropInfo)

        /// <summary>
        /// Translates ThumbDropInfo to ViewDropInfo.
        /// </summary>
        /// <remarks>
        /// </remarks>
        /// <param name="thumbDropInfo">ThumbDropInfo</param>
        /// <returns>ViewDropInfo</returns>
        private ViewDropInfo TranslateThumbDropInfo(ThumbDropInfo thumbDropInfo)
        {
            // Maps a thumbnail's type to the kind of page object the view creates.
            try
            {
                // Path, image size and the thumbnail rectangle are copied over whatever the type
                // is.
                ViewDropInfo vdi = new ViewDropInfo();
                vdi.path = thumbDropInfo.path;
                vdi.size = thumbDropInfo.imageSize;
                vdi.rcThumbnail = thumbDropInfo.rcThumbnail;

                // Background maps to ViewPageBackground and Clipart to ViewPageClipart; every
                // other type becomes a ViewPagePhoto.
                if (thumbDropInfo.thumbType == ThumbViewer.ThumbType.Background)
                    vdi.objectType = typeof(ViewPageBackground);
                else if (thumbDropInfo.thumbType == ThumbViewer.ThumbType.Clipart)
                    vdi.objectType = typeof(ViewPageClipart);
                else
                {
                    // Photo and Effect thumbnails also reach this branch and get no flag set.
                    vdi.objectType = typeof(ViewPagePhoto);

                    // The frame, mask and template flags tell the view what kind of photo drop
                    // this is; at most one of them is set.
                    if (thumbDropInfo.thumbType == ThumbViewer.ThumbType.Frame)
                        vdi.bFrame = true;
                    else if (thumbDropInfo.thumbType == ThumbViewer.ThumbType.Mask)
                        vdi.bMask = true;
                    else if (thumbDropInfo.thumbType == ThumbViewer.ThumbType.Template)
                        vdi.bTemplate = true;
                }

                // Callers pass this result on as is, including the null returned after an error.
                return vdi;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                // Null goes to DropObjectRandom or into the drag payload after the error form is
                // shown.
                return null;
            }
        }

        #endregion private ViewDropInfo TranslateThumbDropInfo(ThumbDropInfo thumbDropInfo)

        #region private void AdjustDockBarsEqual(void)

        /// <summary>
        /// Recalculate widths of DockBars to equalize them.
        /// </summary>
        /// <remarks>
        /// </remarks>
        private void AdjustDockBarsEqual()
        {
            // Shrinks the side docks when the view's visible area becomes narrower than the status
            // trackbar, taking more from the wider dock so the two widths move toward each other.
            try
            {
                //View control too small
                if (this.cView.GetVisibleBounds().Width < this.cToolStatus.cTrack.Width)
                {
                    //amount that should be removed
                    int removeSpaceAmount = this.cDockLeft.Width + this.cDockRight.Width -
                        this.Width + this.cToolStatus.cTrack.Width;

                    //their relational space difference
                    int spaceDifference = Math.Abs(this.cDockLeft.Width - this.cDockRight.Width);

                    //adjust single inequality if removeSpaceAmount is greater than the spaceDifference
                    int adjuster, vScrollBarSpaceAdjuster = 0;
                    // Case: left 400, right 350, form 800, track 200: remove = 400+350-800+200 =
                    // 150, difference 50; 150 > 50, so adjuster = 50 + 100/2 = 100 and the other
                    // dock's share is 50.
                    if (removeSpaceAmount > spaceDifference)
                    {
                        //start out even amount
                        adjuster = spaceDifference + ((removeSpaceAmount - spaceDifference) / 2);

                        // Half of what remains after evening the docks comes off the narrower
                        // dock.
                        vScrollBarSpaceAdjuster = (removeSpaceAmount - spaceDifference) / 2;
                    }
                    else
                        adjuster = removeSpaceAmount;

                    //remove adjuster from the dock with the biggest bounds
                    if (this.cDockLeft.Width > this.cDockRight.Width)
                    {
                        // Tracing the case above: left 400-100 = 300 and right 350-50 = 300, so
                        // the docks end up equal.
                        this.cDockLeft.Width -= adjuster;
                        // When remove ≤ difference this share stays 0; e.g. left 400, right 300,
                        // remove 100 gives left 300 and leaves the right dock alone.
                        this.cDockRight.Width -= vScrollBarSpaceAdjuster;
                    }
                    else
                    {
                        // Ties (equal widths) take this branch, so the right dock loses the
                        // adjuster.
                        this.cDockLeft.Width -= vScrollBarSpaceAdjuster;
                        this.cDockRight.Width -= adjuster;
                    }
                }
            }
            catch (Exception ex)
            {
                // Width assignments stay subject to each dock's MinimumSize set in SetDockBars.
                Messages.ShowErrorForm(ex);
            }
        }

        #endregion private void AdjustDockBarsEqual(void)

        #region void SetZoomTrackbar(float zoom)

        /// <summary>
        /// Set zoom track bar to zoom value generated from Zoom Event Handler
        /// </summary>
        /// <remarks>
        /// </remarks>
        private void SetZoomTrackbar(float zoom)
        {
            // Maps the view's zoom factor to the trackbar's integer scale: 1.25 gives 125.
            try
            {
                // The int cast truncates, e.g. 0.999 gives 99; a value outside the trackbar's
                // range may throw and is caught below.
                this.cToolStatus.cTrack.Value = (int)(zoom * 100);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        #endregion void SetZoomTrackbar(float zoom)

        #region private void FormMain_KeyDown

        /// <summary>
        /// Caption(keyDown):[Ctrl+A]-SelectAll;[Ctrl+O]-Open New Project; [Ctrl+N]-New Project; [Ctrl+S]-Save Project; [Ctrl+P]-Print;[Ctrl+Z]-Undo; [Ctrl+Y]-Redo; [Ctrl+C]-Copy; [Ctrl+V]-Paste; [Ctrl+X]-Cut; [Del/Back]-Delete; [F5]-Refresh; [F1]-Help
        /// </summary>
        private void FormMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Runs for keystrokes anywhere on the form, because KeyPreview is turned on in the
            // constructor.
            try
            {
                // Holding Ctrl sends the key into this block only, so Ctrl+Delete or Ctrl+F5
                // matches nothing and does nothing.
                if (e.Control)
                {
                    if (e.KeyCode == Keys.A)
                        this.cView.SelectAll();
                    else if (e.KeyCode == Keys.O)
                        this.cView.Open();
                    else if (e.KeyCode == Keys.N)
                        this.cView.ShowFormNew();
                    else if (e.KeyCode == Keys.S)
                        this.cView.Save(false, false);
                    else if (e.KeyCode == Keys.P)
                        this.cView.ShowFormPrint(sender, e);
                    else if (e.KeyCode == Keys.Z)
                        this.cView.undo.Undo();
                    else if (e.KeyCode == Keys.Y)
                        this.cView.undo.Redo();
                    else if (e.KeyCode == Keys.C)
                        this.cView.ContextCopy();
                    else if (e.KeyCode == Keys.V)
                        this.cView.ContextPaste(false);
                    else if (e.KeyCode == Keys.X)
                        this.cView.ContextCut();
                }
                else if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
                    this.cView.ContextDelete();

                // Refresh Thumb(s)
                else if (e.KeyCode == Keys.F5)
                {
                    // F5 reloads only the selected panel group, and only if its first hosted
                    // control is a ThumbViewer.
                    foreach (RadPanelBarGroupElement group in this.cPanel.Items)
                    {
                        if (group.Selected && group.ContentPanel.Controls.Count > 0)
                        {
                            // Each group's ContentPanel hosts its ThumbViewer as its only control,
                            // so index 0 is the viewer.
                            Control c = group.ContentPanel.Controls[0];
                            if (c is ThumbViewer)
                                ((ThumbViewer)c).ReStart();
                        }
                    }

                    // The folder explorer is restarted on every F5, whichever panel group is
                    // selected.
                    this.cFolderExplorer.Restart();
                }

                // F1 opens the help file as Help Topics does: on Mono the help request goes to the
                // focused control alone, and a HelpProvider opens no help file.
                else if (e.KeyCode == Keys.F1)
                {
                    // Opens the file path stored in the static help provider, the same path set in
                    // SetHelpLocation.
                    Help.ShowHelp(this, cHelpBradavik.HelpNamespace);
                    // Marking the key handled stops the focused control from also handling F1.
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                // Errors from any shortcut are shown and the key event ends there.
                Messages.ShowErrorForm(ex);
            }
        }

        #endregion private void FormMain_KeyDown

        #region private void cPanel_PanelBarGroupSelected

        /// <summary>
        /// Loads each resource viewer from its folder under the application directory the first
        /// time its group opens; a viewer whose pathStart is set is not reloaded.
        /// </summary>
        private void cPanel_PanelBarGroupSelected(object sender, PanelBarGroupEventArgs args)
        {
            // The else-if chain starts at most one viewer per event: the first unloaded viewer
            // whose group matches.
            try
            {
                //Initial load for template,background,clipart,frame,mask,effects.
                if (cThumbTemplate.pathStart == null && args.Group == ePanelTemplate)
                    cThumbTemplate.Start(Path.Combine(Application.StartupPath, "Templates"), true);
                else if (cThumbBackground.pathStart == null && args.Group == ePanelBackground)
                    cThumbBackground.Start(Path.Combine(Application.StartupPath, "Backgrounds"), true);
                else if (cThumbClipart.pathStart == null && this.ePanelClipart.Selected)
                    cThumbClipart.Start(Path.Combine(Application.StartupPath, "Clipart"), true);
                else if (cThumbFrame.pathStart == null && this.ePanelFrame.Selected)
                    cThumbFrame.Start(Path.Combine(Application.StartupPath, "Frames"), true);
                else if (cThumbMask.pathStart == null && this.ePanelMask.Selected)
                    cThumbMask.Start(Path.Combine(Application.StartupPath, "Masks"), true);
                else if (cThumbEffect.pathStart == null && this.ePanelEffect.Selected)
                    cThumbEffect.Start(Path.Combine(Application.StartupPath, "Effects"), true);
            }
            catch (Exception ex)
            {
                // A failed load is reported and leaves pathStart as Start left it, which decides
                // whether a later selection retries.
                Messages.ShowErrorForm(ex);
            }
        }

        #endregion private void cPanel_PanelBarGroupSelected

        #region private void cView_SelectionChage

        /// <summary>
        /// Mirrors the view's MenuState flags onto the design toolbar buttons, one flag for each
        /// button.
        /// </summary>
        private void cView_SelectionChanged(MenuState ms)
        {
            // cBtnBackground is not changed here, so its enabled state does not follow the
            // selection.
            try
            {
                //shadow
                if (ms.bShadow)
                    cToolDesign.cBtnShadow.Enabled = true;
                else
                    cToolDesign.cBtnShadow.Enabled = false;

                //set background
                if (ms.bSetAsBackground)
                    cToolDesign.cBtnSetBackground.Enabled = true;
                else
                    cToolDesign.cBtnSetBackground.Enabled = false;

                //bring to front
                if (ms.bBringToFront)
                    cToolDesign.cBtnBringFront.Enabled = true;
                else
                    cToolDesign.cBtnBringFront.Enabled = false;

                //send to back
                if (ms.bSendToBack)
                    cToolDesign.cBtnSendBack.Enabled = true;
                else
                    cToolDesign.cBtnSendBack.Enabled = false;

                //undo
                if (ms.bUndo)
                    cToolDesign.cBtnUndo.Enabled = true;
                else
                    cToolDesign.cBtnUndo.Enabled = false;

                //redo
                if (ms.bRedo)
                    cToolDesign.cBtnRedo.Enabled = true;
                else
                    cToolDesign.cBtnRedo.Enabled = false;
            }
            catch (Exception ex)
            {
                // If one assignment throws, the buttons after it keep their previous state.
                Messages.ShowErrorForm(ex);
            }

        }

        #endregion private void cView_SelectionChage

        #region private void cView_SizeChanged

        /// <summary>
        /// Keeps the design toolbar as wide as the view, one pixel above the view's top edge.
        /// </summary>
        private void cView_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Only width and position change; the toolbar keeps its own height.
                cToolDesign.Bounds = new Rectangle(0, -1, this.cView.Width, cToolDesign.Height);
            }
            catch (Exception ex)
            {
                // This handler is also called once directly from SetView with null arguments.
                Messages.ShowErrorForm(ex);
            }
        }

        #endregion private void cView_SizeChanged

        #region Thumb Event Handling

        /// <summary>
        /// Double-clicking a thumbnail drops its object onto the page at a position chosen by the
        /// view.
        /// </summary>
        private void cThumb_DoubleClick(ThumbDropInfo thumbDropInfo)
        {
            try
            {
                // Uses the same translation as drag and drop, so both routes create the same kind
                // of page object.
                this.cView.DropObjectRandom(TranslateThumbDropInfo(thumbDropInfo));
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Builds the drag payload for a thumbnail drag by replacing the caller's data object
        /// through the ref parameter.
        /// </summary>
        private void cThumb_GetDropInfo(ThumbDropInfo thumbDropInfo, ref IDataObject iDataObject)
        {
            try
            {
                // A new DataObject replaces whatever the viewer passed in.
                iDataObject = new DataObject();
                // Stored under the format name "ViewDropInfo" with autoConvert off; a drop target
                // must ask for that exact name to read it.
                iDataObject.SetData(typeof(ViewDropInfo).Name, false, TranslateThumbDropInfo(thumbDropInfo));
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Turns an effect name from the effects viewer into either removal of effects or a new
        /// effect object for the element.
        /// </summary>
        private void cThumbImageEffect_ImageEffectClicked(ImagePrimitive parentElement, string effect)
        {
            try
            {
                // "Original" removes the applied effect as one undo step, recorded by AddSelected
                // before the change and closed by Complete after it.
                if (effect == "Original")
                {
                    // Add new undo step
                    cView.undo.AddSelected(UndoType.EffectAddRemove);

                    //Remove Applied Effect
                    cView.SetOriginalImage();

                    // Finalize undo step
                    cView.undo.Complete();
                }
                else
                {
                    // Each known name creates its effect with a starting parameter; Transparency
                    // starts at 1.0 and the others at 0.
                    OBLARIA.App_Code.Effect aplEffect = null;
                    // String comparison is exact and case-sensitive; a name not in this list
                    // leaves aplEffect null.
                    if (effect == "Transparency")
                        aplEffect = new EffectTransparency(1.0f);
                    else if (effect == "Saturation")
                        aplEffect = new EffectSaturation(0);
                    else if (effect == "Hue")
                        aplEffect = new EffectHue(0);
                    else if (effect == "Brightness")
                        aplEffect = new EffectBrightness(0);
                    else if (effect == "Contrast")
                        aplEffect = new EffectContrast(0);
                    else if (effect == "Blur")
                        aplEffect = new EffectBlur(0);
                    else if (effect == "Mirror")
                        aplEffect = new EffectMirror(0);
                    else if (effect == "Flip")
                        aplEffect = new EffectFlip(0);
                    else if (effect == "Invert")
                        aplEffect = new EffectInvert(0);
                    else if (effect == "Grayscale")
                        aplEffect = new EffectGrayscale(0);
                    else if (effect == "Emboss")
                        aplEffect = new EffectEmboss(0);

                    // NewEffect gets the clicked element together with the effect, including the
                    // null case above.
                    cView.NewEffect(parentElement, aplEffect);
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        #endregion Thumb Event Handling

        #region Dock Event Handling

        /// <summary>
        /// Refits the zoom once, after a side dock drag ends.
        /// </summary>
        private void cDock_DragStopped(object sender, EventArgs e)
        {
            try
            {
                // Only the side docks raise this; the bottom thumb dock has no DragStopped
                // subscription.
                cView.MaximizeZoom(true);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Sets Main View zoom to fit to visible bounds whenever
        /// the dockbars are dragged positions.
        /// </summary>
        /// <param name="sender">dockBar</param>
        /// <param name="rcBounds">dockBarBounds</param>
        private void cDock_Dragging(object sender, ref Rectangle rcBounds)
        {
            // Runs on every drag step; rcBounds is the dragged dock's proposed bounds and is
            // passed by ref, so changes here go back to the dock.
            try
            {
                // Prevent dockbar collisions
                DockBar me = (DockBar)sender;
                // Local copies; a dock's Bounds is assigned only when its width actually has to
                // change.
                Rectangle rcDockLeft, rcDockRight;
                int dockLeftSpace, dockLeftMargin;

                // Dragging the right dock: the left dock gets whatever width remains after the
                // right dock and the trackbar.
                if (me.Dock == DockStyle.Right)
                {
                    rcDockLeft = cDockLeft.Bounds;
                    // Case: form 1000, right dock proposed 600, trackbar 200 gives 200 for the
                    // left dock.
                    dockLeftSpace = this.Width - rcBounds.Width - this.cToolStatus.cTrack.Width;
                    // A left dock of 250 is cut to 200; one of 180 or less is left alone.
                    if (dockLeftSpace < rcDockLeft.Width)
                    {
                        rcDockLeft.Width = dockLeftSpace;

                        // Case continued: with a left minimum of 230, the margin is 30, so left
                        // becomes 230 and the right dock shrinks to 570 and moves 30 to the right.
                        if (rcDockLeft.Width < cDockLeft.MinimumSize.Width)
                        {
                            dockLeftMargin = cDockLeft.MinimumSize.Width - rcDockLeft.Width;
                            rcDockLeft.Width += dockLeftMargin;
                            rcBounds.Width -= dockLeftMargin;
                            rcBounds.X += dockLeftMargin;
                            // The right dock is set at once with the corrected bounds; the ref
                            // parameter also passes them back.
                            cDockRight.Bounds = rcBounds;
                        }

                        // Set whenever the left dock had to shrink, whether or not the minimum was
                        // hit.
                        cDockLeft.Bounds = rcDockLeft;
                    }
                }
                else if (me.Dock == DockStyle.Left)
                {
                    // Mirror case for dragging the left dock, squeezing the right dock instead.
                    rcDockRight = cDockRight.Bounds;
                    // Same formula: form width minus the dragged dock minus the trackbar gives the
                    // room left for the other dock.
                    dockLeftSpace = this.Width - rcBounds.Width - this.cToolStatus.cTrack.Width;
                    if (dockLeftSpace < rcDockRight.Width)
                    {
                        // Only the right dock's width is cut here; its X is not moved.
                        rcDockRight.Width = dockLeftSpace;

                        if (rcDockRight.Width < this.cDockRight.MinimumSize.Width)
                        {
                            // The margin needed to bring the right dock back to its minimum.
                            dockLeftMargin = cDockRight.MinimumSize.Width - rcDockRight.Width;
                            rcDockRight.Width += dockLeftMargin;
                            // The left dock grows from its left edge, so only its width is reduced
                            // here and its X stays.
                            rcBounds.Width -= dockLeftMargin;
                            // Set at once, as in the right-dock branch.
                            cDockLeft.Bounds = rcBounds;
                        }

                        // Set whenever the right dock had to shrink.
                        cDockRight.Bounds = rcDockRight;
                    }
                }

                // Runs for every dragged dock, the bottom thumb dock included, so the trackbar and
                // buttons follow the gap between the docks.
                this.cToolStatus.CenterTrackBar(this.cDockLeft.Right, this.cDockRight.Left);
                this.cToolDesign.CenterButtons(this.cDockLeft.Right, this.cDockRight.Left);

                // For the bottom thumb dock, the top edge is clamped so the photo viewer above
                // keeps at least this many pixels.
                if (me.Dock == DockStyle.Bottom)
                {
                    // Case: a proposed top of 100 gives add = 43, so the top becomes 143 and the
                    // height shrinks by 43 while the bottom edge stays.
                    int minSize = 143;
                    if (rcBounds.Y < minSize)
                    {
                        int add = minSize - rcBounds.Top;
                        rcBounds.Y += add;
                        rcBounds.Height -= add;
                    }
                }
            }
            catch (Exception ex)
            {
                // An error leaves the proposed bounds as far as they were changed before the
                // throw.
                Messages.ShowErrorForm(ex);
            }
        }

        #endregion Dock Event Handling

        #region private void cMenuEdit_DropDownOpening

        /// <summary>
        /// Shows the edit menu;
        /// </summary>
        /// <remarks>
        /// </remarks>
        private void cMenuEdit_DropDownOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs each time the Edit menu opens, so the items' states follow the current
            // selection.
            try
            {
                // The same method and menu collection the view got through ContextCreateMenu; true
                // is passed as the second argument.
                cView.ContextSetEditMenu(menuEdit.Items, true);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        #endregion private void cMenuEdit_DropDownOpening

        #region private void cMenuDesign_DropDownOpening

        /// <summary>
        /// Shows design menu.
        /// </summary>
        /// <remarks>
        /// </remarks>
        private void cMenuDesign_DropDownOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Refreshes the Design menu items from the view's current state before the menu opens.
            try
            {
                // The same collection passed to ContextCreateMenu in SetView.
                cView.ContextSetMenuDesign(menuDesign.Items, true);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        #endregion private void cMenuDesign_DropDownOpening

        #region private void cMenu_Click

        /// <summary>
        /// Main menu: subMenu OnClick Event.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void cMenu_Click(object sender, EventArgs e)
        {
            // Shared handler for almost every menu item; the designer gives each item an
            // ActionType in Tag, and ContextClick receives the item as sender.
            try
            {
                // Toolbar buttons are wired straight to ContextClick without this wrapper, so only
                // menu clicks pass through this catch.
                this.cView.ContextClick(sender, e);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        #endregion private void cMenu_Click

        #region cThumbPhoto_ButtonAutoFillClicked

        /// <summary>
        /// Turns the photo viewer's auto-fill button into the common ContextClick dispatch, with
        /// the folder path in the event arguments.
        /// </summary>
        private void cThumbPhoto_ButtonAutoFillClicked(object sender, string path)
        {
            // Errors in the view's auto-fill run are caught here.
            try
            {
                // Tags the sender with ActionType.AutoFill, the same Tag convention the menu items
                // use; a sender that is not a RadControl is passed on without a tag.
                if (sender is RadControl)
                    ((RadControl)sender).Tag = ActionType.AutoFill;

                // AutoFillEventArgs carries the viewer's folder path.
                cView.ContextClick(sender, new AutoFillEventArgs(path));
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        #endregion cThumbPhoto_ButtonAutoFillClicked

        #region Toolbar Visible Event Handling

        /// <summary>
        /// Shows or hides the main toolbar from the View menu's check state, then refits the zoom
        /// to the changed space.
        /// </summary>
        private void cMenuMainToolbar_Click(object sender, EventArgs e)
        {
            try
            {
                // Reads the item's IsChecked at the moment the Click handler runs.
                if (((RadMenuItem)sender).IsChecked)
                    cToolMain.Visible = true;
                else
                    cToolMain.Visible = false;

                // Refresh repaints the form after the visibility change.
                this.Refresh();

                // The view's available height changes when the toolbar is shown or hidden.
                this.cView.MaximizeZoom(true);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }

        }

        /// <summary>
        /// Same pattern as cMenuMainToolbar_Click, for the design toolbar that sits inside the
        /// view.
        /// </summary>
        private void cMenuDesignToolbar_Click(object sender, EventArgs e)
        {
            try
            {
                // Reads IsChecked at the time of the click, as the main toolbar toggle does.
                if (((RadMenuItem)sender).IsChecked)
                    cToolDesign.Visible = true;
                else
                    cToolDesign.Visible = false;

                // Repaints the form before the zoom is refit.
                this.Refresh();

                // Refits the zoom after the toolbar's visibility changes.
                this.cView.MaximizeZoom(true);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        #endregion Toolbar Visible Event Handling
    }
}
