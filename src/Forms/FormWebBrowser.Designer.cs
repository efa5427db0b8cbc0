namespace OBLARIA.Forms
{
    partial class FormWebBrowser
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.WebBrowser cWebBrowser;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }       
    
        private void InitializeComponent()
        {
            this.cWebBrowser = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // cWebBrowser
            // 
            this.cWebBrowser.AllowWebBrowserDrop = false;
            this.cWebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cWebBrowser.Location = new System.Drawing.Point(0, 0);
            this.cWebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.cWebBrowser.Name = "cWebBrowser";
            this.cWebBrowser.ScriptErrorsSuppressed = true;
            this.cWebBrowser.Size = new System.Drawing.Size(921, 562);
            this.cWebBrowser.TabIndex = 0;
            // 
            // FormWebBrowser
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(921, 562);
            this.Controls.Add(this.cWebBrowser);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "FormWebBrowser";
            this.Text = "Bradavik Photo Collage Maker";
            this.ResumeLayout(false);
        }
    }
}
