/*
 * Lists the immediate subfolders of a start folder and passes them, with that path and the
 * caller's ID, to the thumb viewer's LoadCategories, either on a new background thread or directly
 * on the calling thread. StopThread only sets a flag, which is checked before and after the
 * directory listing, so it cannot interrupt LoadCategories once that call has begun.
 */
namespace OBLARIA.App_Code {
    using System;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;

    public class ThumbThreadCategory {
        readonly Thread thread;
        OBLARIA.UserControls.ThumbViewer cThumb;
        string pathStart;
        long threadID;
        bool bStopThread;

        public ThumbThreadCategory(OBLARIA.UserControls.ThumbViewer _cThumb, string _pathStart, long _threadID, bool bMultiThread) {
            try {
                // A missing folder leaves every field unset and starts no thread, so nothing is
                // loaded.
                if (!Directory.Exists(_pathStart)) { return; }

                this.cThumb = _cThumb;
                this.pathStart = _pathStart;
                this.threadID = _threadID;

                if (bMultiThread) {
                    this.thread = new Thread(this.GetFolders);
                    this.thread.IsBackground = true;
                    this.thread.Start();
                } else {
                    this.GetFolders();
                }

            } catch (Exception ex) {
                Messages.ShowErrorForm(ex);
            }
        }

        private void GetFolders() {
            try {
                if (this.bStopThread) { return; }

                string[] subDirectories = Directory.GetDirectories(this.pathStart);
                if (this.bStopThread) { return; }

                this.cThumb.LoadCategories(this.pathStart, subDirectories, this.threadID);
            } catch (Exception ex) {
                Messages.ShowErrorForm(ex);
            }
        }

        public void StopThread() {
            this.bStopThread = true;
        }
    }
}
