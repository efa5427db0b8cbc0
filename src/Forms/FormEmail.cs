/*
 * Collects recipient addresses, a sender name and a message, shows a preview bitmap, and emails a
 * collage through a web service without blocking the UI. On send, the click handler validates
 * input, disables the inputs and starts a background thread; the thread saves the view as a JPEG
 * file, reads its bytes and passes them to the service. Results come back through ThreadFinished,
 * which moves onto the UI thread and lets CloseForm set DialogResult. The form and the worker
 * share one EmailThreadData whose bStopThread flag is set by Cancel, and the inputs stay disabled
 * until ResetDialog enables them again.
 */
#region Using directives

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Windows.Forms.ComponentModel;
using System.Windows.Forms.VisualStyles;

using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;

using log4net;

using OBLARIA.App_Code;
using OBLARIA.Components;
using OBLARIA.com.bradavikphotocollagemaker.webservices;

#endregion

namespace OBLARIA.Forms {
    public partial class FormEmail : FormAero {

        #region variables

        /// <summary>
        /// The view that the worker saves as the collage image; it is also used to open the
        /// registration form when the program has expired.
        /// </summary>
        ViewControl cView;

        /// <summary>
        /// The current worker thread; a live thread here blocks a second send, and reset, close and
        /// cancel all clear it.
        /// </summary>
        Thread thread;

        /// <summary>
        /// Shared with the worker thread; Cancel sets its stop flag so the worker skips the steps
        /// it has not reached yet and does not report back.
        /// </summary>
        EmailThreadData emailThreadData;

        /// <summary>
        /// Lets ThreadFinished re-post itself onto the UI thread through BeginInvoke.
        /// </summary>
        private delegate void DelegateThreadFinished(string message, string caption, MessageBoxIcon messageBoxIcon);

        #endregion

        #region methods

        /// <summary>
        /// Any exception during construction is shown in the error form and not rethrown, so the
        /// caller still gets an instance.
        /// </summary>
        public FormEmail(ViewControl _cView, RadElement _parentElement) {
            try {
                this.parentElement = _parentElement;
                this.parentForm = (Form)_cView.TopLevelControl;
                InitializeComponent();

                this.bModalForm = true;

                cView = _cView;

                cPanel.OnShowing += new EventHandler(cPanel_OnShowing);

            } catch(Exception ex) {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Hides the panel's background fill and gives its border a rounded shape around the
        /// preview. This relies on the fill being child 0 and the border child 1; any other order
        /// makes the casts throw, which ends in the error form.
        /// </summary>
        private void cPanel_OnShowing(object sender, EventArgs e) {
            try {
                var border = (BorderPrimitive)cPanel.PanelElement.Children[1];
                var fill = (FillPrimitive)cPanel.PanelElement.Children[0];

                fill.Visibility = ElementVisibility.Hidden;
                fill.ShouldPaint = false;
                border.ForeColor = border.LeftColor;

                border.Shape = new RoundRectShape(1);
            } catch (Exception ex) {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Returns the form to its editable state and clears the message, while keeping the email
        /// and name text. A null bitmap resets only the controls and leaves the old preview in
        /// place; otherwise the old image is disposed before it is replaced.
        /// </summary>
        public void ResetDialog(Bitmap bm) {
            try {
                thread = null;

                cWaitingBar.EndWaiting();
                cWaitingBar.Visible = false;

                cBtnEmail.Visible = true;

                cEmail.Enabled = true;
                cName.Enabled = true;
                cMessage.Enabled = true;
                cMessage.Text = "";


                if(bm == null) {
                    return;

                }

                if(cPicture.Image != null) {
                    cPicture.Image.Dispose();
                }

                // Centers the bitmap in the box; a 300x300 box and a 200x150 bitmap give
                // horizontal padding of 50 and vertical padding of 75.
                Size sizeBorder = new Size((cPicture.Size.Width - bm.Width) / 2, (cPicture.Size.Height - bm.Height) / 2);

                cPicture.Padding = new Padding(sizeBorder.Width, sizeBorder.Height, sizeBorder.Width, sizeBorder.Height);

                cPicture.Image = bm;

            } catch(Exception ex) {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Checks run in this order: expiry, then empty fields, then the format of each address,
        /// then the connection, then whether a send is already running. The first check that fails
        /// stops the send.
        /// </summary>
        private void btnEmail_Click(object sender, System.EventArgs e) {
            try {
                if(Program.bExpired) {
                    cView.ShowFormRegister(this, 1);
                    return;
                }

                if((cEmail.Text.Trim().Length < 1)) {
                    MessageBox.Show("Please enter an email address.", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;				
                }

                if((cName.Text.Trim().Length < 1)) {
                    MessageBox.Show("Please enter your name.", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                String[] emails = cEmail.Text.Trim().Split(';');
                string pattern = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" + @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\" + @".)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";
                Regex regex = new Regex(pattern);

                foreach (string email in emails) {
                    if (!regex.IsMatch(email.Trim())) {
                        MessageBox.Show("The email address '" + email + "' is not valid.", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }

                if(!NetworkConnections.CheckInternet(true)) {
                    return;
                }

                if(thread != null && thread.IsAlive) {
                    return;
                }

                if(TopLevelControl != null) {
                    TopLevelControl.Cursor = Cursors.WaitCursor;
                }

                string pathImageFile = FormMain.pathAppData + "\\BradavikCollage.jpg";

                emailThreadData = new EmailThreadData(this, cView, cEmail.Text.Trim().Replace(" ", ""), cName.Text.Trim(), cMessage.Text.Trim(), pathImageFile);

                thread = new Thread(new ParameterizedThreadStart(SendEmail));
                // Set as a background thread so a send still in progress does not keep the process
                // alive after the UI exits.
                thread.IsBackground = true;

                cBtnCancel.Cursor = Cursors.Default;

                cEmail.Enabled = false;
                cName.Enabled = false;
                cMessage.Enabled = false;

                cBtnEmail.Visible = false;

                cWaitingBar.Visible = true;

                thread.Start(emailThreadData);

                cWaitingBar.StartWaiting();

            } catch(Exception ex) {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// An empty message, as Cancel passes, shows no box. The caption "Error" is thrown so that
        /// the error form shows the text. The catch still sets DialogResult, so the form closes
        /// whether or not the message could be shown.
        /// </summary>
        private void CloseForm(string message, string caption, MessageBoxIcon messageBoxIcon, DialogResult dialogResult) {
            try {
                thread = null;

                cWaitingBar.EndWaiting();
                cWaitingBar.Visible = false;            

                if(TopLevelControl != null) {
                    TopLevelControl.Cursor = Cursors.Default;
                }

                if(message.Length > 1) {
                    if(caption == "Error") {
                        throw new Exception(message);
                    } else {
                        MessageBox.Show(message, caption, MessageBoxButtons.OK, messageBoxIcon);
                    }
                }

                DialogResult = dialogResult;

            } catch(Exception ex) {
                Messages.ShowErrorForm(ex);
                DialogResult = dialogResult;
            }
        }

        /// <summary>
        /// The flag does not interrupt the worker; a web call already running finishes, but its
        /// result is no longer reported to this form.
        /// </summary>
        private void cBtnCancel_Click(object sender, System.EventArgs e) {
            try {
                if(emailThreadData != null) {
                    emailThreadData.bStopThread = true;
                }

                thread = null;

                CloseForm("", "", MessageBoxIcon.None, DialogResult.Cancel);

            } catch(Exception ex) {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Runs on the worker thread and is static, so it reaches the form only through
        /// ThreadFinished. bStopThread is checked before saving, after saving and before each
        /// report.
        /// </summary>
        private static void SendEmail(object obj) {
            try {
                EmailThreadData d = (EmailThreadData)obj;

                if(d.bStopThread) { return; }

                // A failed save reports low memory and sets the stop flag, so the partial file is
                // deleted and nothing is sent.
                if(!ViewControl.SaveAsImage(d.cView, d.pathImageFile, ImageFormat.Jpeg, ImageType.EmailCollage)) {
                    d.formEmail.ThreadFinished("There was a problem sending the email due to low memory.\r\nPlease close all other programs and try again.", "Low Memory", MessageBoxIcon.Exclamation);
                    d.bStopThread = true;
                }
                if(d.bStopThread) {
                    DeleteFile(d.pathImageFile);
                    return;
                }

                FileInfo fi = new FileInfo(d.pathImageFile);
                long imgSize = fi.Length;

                // Integer division by 1000000 gives whole millions of bytes: 3,999,999 bytes gives
                // 3 and is sent, while 4,000,000 bytes gives 4 and is rejected.
                double fileKb = Convert.ToDouble(fi.Length/1000000);
                
                if(fileKb < 4) {
                    FileStream fs = new FileStream(d.pathImageFile, FileMode.Open, FileAccess.Read);
                    BinaryReader br = new BinaryReader(fs);  
                    byte[] bytesImg = br.ReadBytes((int)imgSize);
                    br.Close();

                    Services ws = new Services();
                    // The service returns "OK" on success; any other string is shown to the user
                    // as the reason for the failure.
                    string retval = ws.EmailCollage(Program.serial, bytesImg, Path.GetFileName(d.pathImageFile), d.txtEmail, d.txtName, d.txtMessage);

                    fs.Close();
                    fs.Dispose();
                    ws.Dispose();

                    if(!d.bStopThread) {
                        if(retval == "OK") {
                            d.formEmail.ThreadFinished("Your collage has been emailed successfully!", "Success", MessageBoxIcon.Asterisk);
                        } else {
                            d.formEmail.ThreadFinished("Oops! We were not able to email your collage for the following reason:\r\n" + retval, "", MessageBoxIcon.Exclamation);
                        }
                    }
                } else {
                    if(!d.bStopThread) {
                        // The caption "Error" makes CloseForm throw, so this message appears in
                        // the error form instead of a message box.
                        d.formEmail.ThreadFinished("Collage exceeded allowed file Size.", "Error", MessageBoxIcon.Exclamation);
                    }
                }

                DeleteFile(d.pathImageFile);


            } catch(Exception ex) {
                // Logs the exception, then tells the user unless Cancel was pressed; the 'as' cast
                // avoids a second exception if obj is of the wrong type.
                Program.ExceptionFunnel(ex, "");
                EmailThreadData d = obj as EmailThreadData;
                if(d != null && !d.bStopThread) {
                    d.formEmail.ThreadFinished("Oops! We were not able to email your collage for the following reason:\r\n" + ex.Message, "", MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// When called from the worker, BeginInvoke queues this same method on the UI thread and
        /// returns at once. Every worker outcome closes the form with DialogResult.OK, including
        /// failures.
        /// </summary>
        private void ThreadFinished(string message, string caption, MessageBoxIcon messageBoxIcon) {
            try {
                if(this.InvokeRequired) {
                    this.BeginInvoke(new DelegateThreadFinished(ThreadFinished), message, caption, messageBoxIcon);
                } else {
                    CloseForm(message, caption, messageBoxIcon, DialogResult.OK);
                }

            } catch(Exception ex) {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Swallows every exception, so a locked or missing file never stops the caller.
        /// </summary>
        private static void DeleteFile(string path) {
            try {
                File.Delete(path);
            } catch {               
            }
        }

        #endregion

    }
}
