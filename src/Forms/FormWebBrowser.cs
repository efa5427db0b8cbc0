/*
 * Shows a window holding a web browser that loads the URL passed to the constructor.
 */
using System;
using System.Windows.Forms;
using OBLARIA.Properties;

namespace OBLARIA.Forms
{
    public partial class FormWebBrowser : Form
    {
        private string url;
        public FormWebBrowser(string _url)
        {
            url = _url;
            InitializeComponent();
            this.Icon = Resources.bradaviklogo;
        }
    
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Navigation waits until the form is first shown, so the page loads only once the
            // window is visible.
            cWebBrowser.Navigate(url);
        }      
    }
}
