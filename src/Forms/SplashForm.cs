using System;
using System.Windows.Forms;
using OBLARIA.App_Code;

namespace OBLARIA.Forms
{
    /// <summary>
    /// Borderless start-up picture centred on the screen, sized to its BackgroundImage.
    /// AnimatedHide returns at once; a timer fades the form out and then hides it, which raises
    /// VisibleChanged.
    /// </summary>
    public class SplashForm : Form
    {
        private Timer timerFade;

        public SplashForm()
        {
            try
            {
                FormBorderStyle = FormBorderStyle.None;
                StartPosition = FormStartPosition.CenterScreen;
                ShowInTaskbar = false;
                TopMost = true;
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        protected override void OnBackgroundImageChanged(EventArgs e)
        {
            try
            {
                base.OnBackgroundImageChanged(e);
                if (BackgroundImage != null)
                    ClientSize = BackgroundImage.Size;
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        public void AnimatedHide()
        {
            try
            {
                timerFade = new Timer();
                timerFade.Interval = 40;
                timerFade.Tick += new EventHandler(timerFade_Tick);
                timerFade.Start();
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        private void timerFade_Tick(object sender, EventArgs e)
        {
            try
            {
                // Ten steps of 0.1, then the form is hidden.
                if (Opacity > 0.15)
                {
                    Opacity -= 0.1;
                    return;
                }
                timerFade.Stop();
                timerFade.Dispose();
                Hide();
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }
    }
}
