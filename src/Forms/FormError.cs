/*
 * Shows a modal error-report dialog for the exception placed in eX, with optional extraMessage,
 * which must be assigned before the form loads. OnLoad fills the fields errorMessage, stackTrace,
 * the version strings, OSname, ServicePackMajorVersion and OSArchitecture, and writes them into
 * the hidden details label. The Send button turns those same fields into a web-service error
 * report, and Cancel closes without sending. The Details button toggles the details panel and lets
 * the form auto-size around it.
 */
namespace OBLARIA.Forms
{
    using OBLARIA.App_Code;
    using OBLARIA.com.bradavikphotocollagemaker.webservices;
    using OBLARIA.Components;
    using OBLARIA.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Diagnostics;
    using System.Management;
    using System.Reflection;
    using System.Windows.Forms;
    using Telerik.WinControls;
    using Telerik.WinControls.UI;
    using log4net;
    using log4net.Config;

    public class FormError : FormAero
    {
        private IContainer components = null;
        private string errorMessage = "";
        private AeroButton cBtnCancel, cBtnSendError;
        private RadLabel cTextOops;
        private AeroTableLayoutPanel cTable;        
        private System.Windows.Forms.PictureBox cPicture;
        private OBLARIA.Components.AeroButton cBtnDetails;
        private AeroLabel cLabelDetails;
        public RadScrollablePanel cScrollPanel;       

        /// <summary>
        /// Exception being reported; OnLoad reads its message and stack frames, and if it is null
        /// the catch blocks store "error" instead.
        /// </summary>
        public Exception eX;
        /// <summary>
        /// Appended to the exception message after " - " only when it is neither null nor empty.
        /// </summary>
        public string extraMessage;
        protected static readonly ILog log = LogManager.GetLogger(typeof(Program));
       
        /// <summary>
        /// Stays false until the first OnShown, so the panel sizing in OnLoad and the table
        /// re-measure in OnShown run only before the dialog is first shown.
        /// </summary>
        private bool bInitialized = false;

        private string assemblyVersion;
        private string subVersion;
        private string ServicePackMajorVersion;
        private string versionType;
        private string OSname = "";
        private string OSArchitecture = "";

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 5-column, 3-row table: the picture spans rows 0–1 of column 0, the text spans
        /// columns 1–4, the Details, Send and Cancel buttons sit in row 1 at columns 1, 3 and 4,
        /// and the hidden scroll panel fills row 2 across all columns.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormError));
            this.cTextOops = new Telerik.WinControls.UI.RadLabel();
            this.cPicture = new System.Windows.Forms.PictureBox();
            this.cBtnSendError = new OBLARIA.Components.AeroButton();
            this.cTable = new OBLARIA.Components.AeroTableLayoutPanel();
            this.cBtnDetails = new OBLARIA.Components.AeroButton();
            this.cBtnCancel = new OBLARIA.Components.AeroButton();
            this.cScrollPanel = new Telerik.WinControls.UI.RadScrollablePanel();
            this.cLabelDetails = new OBLARIA.Components.AeroLabel();
            ((System.ComponentModel.ISupportInitialize)(this.cTextOops)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBtnSendError)).BeginInit();
            this.cTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cBtnDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBtnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cScrollPanel)).BeginInit();
            this.cScrollPanel.PanelContainer.SuspendLayout();
            this.cScrollPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cLabelDetails)).BeginInit();
            this.SuspendLayout();
            // 
            // cTextOops
            // 
            this.cTextOops.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cTable.SetColumnSpan(this.cTextOops, 4);
            this.cTextOops.Location = new System.Drawing.Point(152, 12);
            this.cTextOops.Margin = new System.Windows.Forms.Padding(3, 7, 7, 0);
            this.cTextOops.Name = "cTextOops";
            this.cTextOops.Padding = new System.Windows.Forms.Padding(2);
            this.cTextOops.RootElement.Alignment = System.Drawing.ContentAlignment.TopLeft;
            this.cTextOops.RootElement.Padding = new System.Windows.Forms.Padding(2);
            this.cTextOops.Size = new System.Drawing.Size(362, 56);
            this.cTextOops.TabIndex = 6;
            this.cTextOops.Text = "<html>Oops! Something went wrong with Bradavik Photo Collage maker.<br> <br>We\'re s" +
    "orry for the headache. Would you like to send us this error report?<br></html>";
            this.cTextOops.TextWrap = false;
            this.cTextOops.ThemeName = "ThemeMain";
            this.cTextOops.GetChildAt(0).Text = "<html>Oops! Something went wrong with Bradavik Photo Collage maker.<br> <br>We\'re s" +
    "orry for the headache. Would you like to send us this error report?<br></html>";
            this.cTextOops.GetChildAt(0).Padding = new System.Windows.Forms.Padding(2);
            // 
            // cPicture
            // 
            this.cPicture.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cPicture.BackColor = System.Drawing.Color.Transparent;
            this.cPicture.ErrorImage = null;
            this.cPicture.Image = global::OBLARIA.Properties.Resources.Bradavik;
            this.cPicture.InitialImage = null;
            this.cPicture.Location = new System.Drawing.Point(5, 5);
            this.cPicture.Margin = new System.Windows.Forms.Padding(0, 0, 15, 0);
            this.cPicture.Name = "cPicture";
            this.cTable.SetRowSpan(this.cPicture, 2);
            this.cPicture.Size = new System.Drawing.Size(129, 96);
            this.cPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.cPicture.TabIndex = 13;
            this.cPicture.TabStop = false;
            // 
            // cBtnSendError
            // 
            this.cBtnSendError.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cBtnSendError.AutoSize = true;
            this.cBtnSendError.bAero = false;
            this.cBtnSendError.bFixedWidth = false;
            this.cBtnSendError.DesignSize = new System.Drawing.Size(75, 22);
            this.cBtnSendError.Location = new System.Drawing.Point(326, 71);
            this.cBtnSendError.Margin = new System.Windows.Forms.Padding(3, 3, 3, 7);
            this.cBtnSendError.MinimumSize = new System.Drawing.Size(81, 24);
            this.cBtnSendError.Name = "cBtnSendError";
            this.cBtnSendError.Padding = new System.Windows.Forms.Padding(3);
            this.cBtnSendError.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.cBtnSendError.RootElement.MinSize = new System.Drawing.Size(81, 24);
            this.cBtnSendError.RootElement.Padding = new System.Windows.Forms.Padding(3);
            this.cBtnSendError.Size = new System.Drawing.Size(101, 24);
            this.cBtnSendError.TabIndex = 16;
            this.cBtnSendError.Text = "Send Error Report";
            this.cBtnSendError.ThemeName = "ThemeMain";
            this.cBtnSendError.Click += new System.EventHandler(this.cBtnSendError_Click);
            // 
            // cTable
            // 
            this.cTable.AutoSize = true;
            this.cTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cTable.BackColor = System.Drawing.Color.Transparent;
            this.cTable.bDoubleBuffered = false;
            this.cTable.ColumnCount = 5;
            this.cTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.cTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.cTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.cTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.cTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.cTable.Controls.Add(this.cBtnSendError, 3, 1);
            this.cTable.Controls.Add(this.cBtnDetails, 1, 1);
            this.cTable.Controls.Add(this.cBtnCancel, 4, 1);
            this.cTable.Controls.Add(this.cPicture, 0, 0);
            this.cTable.Controls.Add(this.cTextOops, 1, 0);
            this.cTable.Controls.Add(this.cScrollPanel, 0, 2);
            this.cTable.Location = new System.Drawing.Point(0, 0);
            this.cTable.Margin = new System.Windows.Forms.Padding(0);
            this.cTable.Name = "cTable";
            this.cTable.Padding = new System.Windows.Forms.Padding(5);
            this.cTable.RowCount = 3;
            this.cTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.cTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.cTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.cTable.Size = new System.Drawing.Size(526, 208);
            this.cTable.TabIndex = 12;
            // 
            // cBtnDetails
            // 
            this.cBtnDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cBtnDetails.AutoSize = true;
            this.cBtnDetails.bAero = false;
            this.cBtnDetails.bFixedWidth = false;
            this.cBtnDetails.DesignSize = new System.Drawing.Size(75, 22);
            this.cBtnDetails.Location = new System.Drawing.Point(152, 71);
            this.cBtnDetails.Margin = new System.Windows.Forms.Padding(3, 3, 3, 7);
            this.cBtnDetails.MinimumSize = new System.Drawing.Size(81, 24);
            this.cBtnDetails.Name = "cBtnDetails";
            this.cBtnDetails.Padding = new System.Windows.Forms.Padding(3);
            this.cBtnDetails.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.cBtnDetails.RootElement.MinSize = new System.Drawing.Size(81, 24);
            this.cBtnDetails.RootElement.Padding = new System.Windows.Forms.Padding(3);
            this.cBtnDetails.Size = new System.Drawing.Size(81, 24);
            this.cBtnDetails.TabIndex = 19;
            this.cBtnDetails.Text = "Show Details";
            this.cBtnDetails.ThemeName = "ThemeMain";
            this.cBtnDetails.Click += new System.EventHandler(this.cBtnDetails_Click);
            // 
            // cBtnCancel
            // 
            this.cBtnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cBtnCancel.AutoSize = true;
            this.cBtnCancel.bAero = false;
            this.cBtnCancel.bFixedWidth = false;
            this.cBtnCancel.DesignSize = new System.Drawing.Size(75, 22);
            this.cBtnCancel.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cBtnCancel.Location = new System.Drawing.Point(433, 71);
            this.cBtnCancel.Margin = new System.Windows.Forms.Padding(3, 3, 7, 7);
            this.cBtnCancel.MinimumSize = new System.Drawing.Size(81, 24);
            this.cBtnCancel.Name = "cBtnCancel";
            this.cBtnCancel.Padding = new System.Windows.Forms.Padding(3);
            this.cBtnCancel.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.cBtnCancel.RootElement.MinSize = new System.Drawing.Size(81, 24);
            this.cBtnCancel.RootElement.Padding = new System.Windows.Forms.Padding(3);
            this.cBtnCancel.Size = new System.Drawing.Size(81, 24);
            this.cBtnCancel.TabIndex = 25;
            this.cBtnCancel.Text = "Cancel";
            this.cBtnCancel.ThemeName = "ThemeMain";
            this.cBtnCancel.Click += new System.EventHandler(this.cBtnCancel_Click);
            // 
            // cScrollPanel
            // 
            this.cScrollPanel.AutoScroll = true;
            this.cScrollPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.cScrollPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.cTable.SetColumnSpan(this.cScrollPanel, 5);
            this.cScrollPanel.Location = new System.Drawing.Point(12, 109);
            this.cScrollPanel.Margin = new System.Windows.Forms.Padding(7);
            this.cScrollPanel.Name = "cScrollPanel";
            this.cScrollPanel.Padding = new System.Windows.Forms.Padding(1);
            // 
            // cScrollPanel.PanelContainer
            // 
            this.cScrollPanel.PanelContainer.AutoScroll = true;
            this.cScrollPanel.PanelContainer.Controls.Add(this.cLabelDetails);
            this.cScrollPanel.PanelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cScrollPanel.PanelContainer.Location = new System.Drawing.Point(1, 1);
            this.cScrollPanel.PanelContainer.Name = "PanelContainer";
            this.cScrollPanel.PanelContainer.Size = new System.Drawing.Size(476, 85);
            this.cScrollPanel.PanelContainer.TabIndex = 0;
            this.cScrollPanel.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.cScrollPanel.RootElement.Padding = new System.Windows.Forms.Padding(1);
            this.cScrollPanel.Size = new System.Drawing.Size(478, 87);
            this.cScrollPanel.TabIndex = 23;
            this.cScrollPanel.Text = "radScrollablePanel1";
            this.cScrollPanel.ThemeName = "ThemeMain";
            this.cScrollPanel.Visible = false;
            // 
            // cLabelDetails
            // 
            this.cLabelDetails.BackColor = System.Drawing.Color.White;
            this.cLabelDetails.bAero = false;
            this.cLabelDetails.Location = new System.Drawing.Point(0, 0);
            this.cLabelDetails.Name = "cLabelDetails";
            this.cLabelDetails.Size = new System.Drawing.Size(69, 16);
            this.cLabelDetails.TabIndex = 0;
            this.cLabelDetails.Text = "Error Details";
            this.cLabelDetails.ThemeName = "ThemeMain";
            // 
            // FormError
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(530, 215);
            this.Controls.Add(this.cTable);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormError";
            this.Text = "Send Report";
            this.ThemeName = "ThemeForm";
            ((System.ComponentModel.ISupportInitialize)(this.cTextOops)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBtnSendError)).EndInit();
            this.cTable.ResumeLayout(false);
            this.cTable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cBtnDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBtnCancel)).EndInit();
            this.cScrollPanel.PanelContainer.ResumeLayout(false);
            this.cScrollPanel.PanelContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cScrollPanel)).EndInit();
            this.cScrollPanel.ResumeLayout(false);
            this.cScrollPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cLabelDetails)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public FormError()
            : base()
        {
            bModalForm = true;

            InitializeComponent();
            // Loads the log4net configuration so the log.Info calls in OnLoad reach the configured
            // appenders.
            XmlConfigurator.Configure();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!bInitialized)
            {

                this.PerformLayout();
                // Sizes the details panel to the table's inner area less the panel margin; for a
                // 526x208 table with padding 5 and margin 7 this gives 526-10-14 by 208-10-14,
                // which is 502x184.
                cScrollPanel.MinimumSize = new Size(cTable.Size.Width - cTable.Padding.Horizontal - cScrollPanel.Margin.Horizontal, cTable.Size.Height - cTable.Padding.Vertical - cScrollPanel.Margin.Vertical);
                cScrollPanel.Size = cScrollPanel.MinimumSize;
                cScrollPanel.VerticalScrollbar.MinThumbLength = 12;
            }

            // The label is cleared first because every step below appends to it.
            cLabelDetails.Text = "";
            try
            {
                if (eX.Message != null)
                {
                    errorMessage = eX.Message;
                    if (!string.IsNullOrEmpty(extraMessage))
                    {
                        // For example, message "Value cannot be null" with extraMessage "Saving"
                        // gives "Value cannot be null - Saving".
                        errorMessage += " - " + extraMessage;
                    }
                    cLabelDetails.Text += errorMessage + "\n";
                    log.Info(errorMessage);
                }
            }
            catch
            {
                errorMessage = "error";
            }

            try
            {
                if (eX.StackTrace != null)
                {
                    StackTrace st = new StackTrace(eX);
                    StackFrame[] stackTraceFrames = st.GetFrames();
                    if (stackTraceFrames != null)
                    {
                        foreach (StackFrame strace in stackTraceFrames)
                        {
                            // Each frame becomes Module.Type.Method.offset, with the IL offset in
                            // hex, so offset 26 is written as "1a".
                            stackTrace += strace.GetMethod().Module.Name + "." + strace.GetMethod().ReflectedType.Name + "." + strace.GetMethod().Name + "." + strace.GetILOffset().ToString("x") + "\n";
                        }
                        if (stackTrace.Length > 1)
                        {
                            // Drops the final "\n" so the stored and logged trace has no trailing
                            // line break.
                            stackTrace = stackTrace.Substring(0, (stackTrace.Length - 1));
                            cLabelDetails.Text += stackTrace + "\n";
                            log.Info(stackTrace);
                        }
                    }
                }
            }
            catch
            {
                stackTrace = "error";
            }

            /// Try to get the assembly version, trial variant and OS information
            Assembly assembly;

            try
            {
                assembly = Assembly.GetExecutingAssembly();
                if (assembly != null)
                {
                    assemblyVersion = assembly.GetName().Version.ToString();
                    if (assembly.Location != null)
                    {
                        var versionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);
                        // If FileVersion is null, the Replace on subVersion below throws and the
                        // catch sets both version strings to "error".
                        subVersion = versionInfo.FileVersion;
                    }
                    assemblyVersion = assemblyVersion.Replace(".", "");
                    subVersion = subVersion.Replace(".", "");
                }
            }
            catch
            {
                assemblyVersion = "error";
                subVersion = "error";
            }
            versionType = ("Trial");

            try
            {
                // Win32_OperatingSystem – will show the operating system you’re using.
                string strSql = "Select Name, ServicePackMajorVersion from Win32_OperatingSystem";
                ManagementObjectSearcher objPcSpecSearch = new ManagementObjectSearcher(strSql);
                
                // When several rows come back, the last one wins.
                foreach (ManagementObject oPC in objPcSpecSearch.Get())
                {
                    OSname = oPC["Name"].ToString();
                    ServicePackMajorVersion = oPC["ServicePackMajorVersion"].ToString();
                }
                // The WMI Name value carries extra fields after "|", and only the part before it
                // is kept; for example "Microsoft Windows 10 Pro|C:\..." ends up as "10 Pro" after
                // the replacements below.
                int pos = OSname.IndexOf("|");
                if (pos > 0)
                {
                    OSname = OSname.Substring(0, pos);
                }
                OSname = OSname.Replace("Microsoft", "");
                OSname = OSname.Replace("Windows", "");
                OSname = OSname.Replace("™", "");
                OSname = OSname.Replace("®", "");
                OSname = OSname.Trim();
            }
            catch
            {
                OSname = Environment.OSVersion.Version.ToString();
                ServicePackMajorVersion = "error";
            }

            try{
                DllSupport.SYSTEM_INFO inf = default(DllSupport.SYSTEM_INFO);
                // GetNativeSystemInfo reports the machine's real architecture even when called
                // from a 32-bit process.
                DllSupport.GetNativeSystemInfo(ref inf);

                if (inf.wProcessorArchitecture == DllSupport.ProcessorArchitecture.PROCESSOR_ARCHITECTURE_INTEL)
                {
                    // Only the Intel value counts as 32-bit; every other architecture value is
                    // reported as "64".
                    OSArchitecture = "32";
                }
                else
                {
                    OSArchitecture = "64";
                }
            }
            catch
            {
                OSArchitecture = "error";
            }

            // The parts are joined with no separators and spaces are removed from OSname, giving
            // text such as serial + "Trial" + "1234" + "10Pro" + "64" + subVersion; a service pack
            // of "0" is left out.
            cLabelDetails.Text += Program.serial;
            cLabelDetails.Text += versionType;
            cLabelDetails.Text += assemblyVersion;
            cLabelDetails.Text += OSname.Replace(" ", "");
            if (ServicePackMajorVersion != "0"){cLabelDetails.Text += ServicePackMajorVersion;}

            cLabelDetails.Text += OSArchitecture;
            cLabelDetails.Text += subVersion;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (!bInitialized)
            {
                bInitialized = true;

                // Turning AutoSize off and on again inside a suspended layout makes the table
                // re-measure itself now that the form is on screen.
                cTable.AutoSize = false;
                cTable.SuspendLayout();
                cTable.AutoSize = true;
                cTable.ResumeLayout(false);

            }

            if (this.TopLevelControl != null)
            {
                // Restores the cursor, which the Send handler sets to a wait cursor.
                this.TopLevelControl.Cursor = Cursors.Default;
            }
        }

        private void cBtnDetails_Click(object sender, EventArgs e)
        {
            // Pins the form to its current size while the panel is toggled, then releases it at
            // the end so AutoSize grows or shrinks the form to include or drop the panel.
            MinimumSize = MaximumSize = Size; 
            AutoSize = false;
            cTable.AutoSize = false;
            if (!cScrollPanel.Visible)
            {               
                cScrollPanel.Visible = true;
                cScrollPanel.RootElement.Padding = new Padding(2);
                cBtnDetails.Text = "Hide Details";
            }
            else
            {
                cScrollPanel.Visible = false;
                cBtnDetails.Text = "Show Details";
            }
            cBtnDetails.PerformLayout();
            cTable.SuspendLayout();
            cTable.AutoSize = true;
            cTable.ResumeLayout(false);

            MinimumSize = MaximumSize = Size.Empty; 
            AutoSize = true;
        }

        /// <summary>
        /// Filled by OnLoad with one line per frame and sent as-is by the Send handler.
        /// </summary>
        private string stackTrace = "";

        private void cBtnSendError_Click(object sender, EventArgs e)
        {
            if (this.TopLevelControl == null)
            {
                return;
            }
            this.TopLevelControl.Cursor = Cursors.WaitCursor;
            // Disabling and repainting first makes the wait state visible before the blocking
            // network call.
            Enabled = false;
            Refresh();

            /// Stop here if the Internet is not available.
            if (!NetworkConnections.CheckInternet(true))
            {
                // Without a connection the dialog stays open with its cursor and controls
                // restored, so the user can retry.
                this.TopLevelControl.Cursor = Cursors.Default;
                Enabled = true; 
                return;
            }
            /// There could be multiple service packs (actually two - major and minor). 
            /// At this time we decided to send the major only.
            string OSVersion = "Windows " + OSname;
            if (ServicePackMajorVersion != "0") {
                OSVersion += " Service Pack " + ServicePackMajorVersion;
            }
            OSVersion += " " + OSArchitecture + " bit";

            Services service = new Services();
            // The version argument joins the three parts with commas, for example
            // "1234,1234,Trial".
            string sResult = service.ReportError(Program.serial, OSVersion, assemblyVersion + "," + subVersion + "," + versionType, errorMessage, stackTrace);

            Enabled = true; 
            this.TopLevelControl.Cursor = Cursors.Default;
            // Only the exact string "OK" counts as success; any other result is shown to the user
            // as the reason.
            if (sResult == "OK")
            {
                MessageBox.Show("Your error report has been sent to Bradavik.\r\nOur developers are on it!", "Error Report Sent", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            } 
            else {                
               MessageBox.Show("Oops! We were not able to sending your error report for the following reason: " + sResult, "Error Report", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // The details panel is collapsed before closing so the form returns to its compact
            // size; the dialog closes with OK whether or not sending succeeded.
            if (cScrollPanel.Visible)
            {
                cBtnDetails_Click(null, null);
            }
            this.DialogResult = DialogResult.OK;

        }

        private void cBtnCancel_Click(object sender, EventArgs e)
        {
            // Collapses the details panel the same way as Send before closing with Cancel.
            if (cScrollPanel.Visible)
            {
                cBtnDetails_Click(null, null);
            }
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
