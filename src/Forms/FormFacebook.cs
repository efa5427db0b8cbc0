/*
 * Shows a modal dialog that previews an image and posts it to Facebook with a caption, using a
 * background thread. Clicking Post stores the trimmed caption and a unique temporary JPEG path in
 * a FacebookThreadData object shared with the worker. The worker saves the view to that file,
 * uploads it and reports back through ThreadFinished, which closes the dialog on the UI thread.
 * Cancel only sets a stop flag on the shared object, which the worker checks between steps.
 * ResetDialog prepares the form for another image.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using OBLARIA.App_Code;
using OBLARIA.Components;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;

namespace OBLARIA.Forms
{
	public partial class FormFacebook : FormAero
	{
		/// <summary>
		/// Matches ThreadFinished's signature so that method can queue a call to itself onto the UI
		/// thread.
		/// </summary>
		private delegate void DelegateThreadFinished(string message, string caption, MessageBoxIcon messageBoxIcon, Exception _eX);

		public FormFacebook(ViewControl _cView)
		{
			try
			{
				cView = _cView;	
				this.bModalForm = true;
				this.InitializeComponent();
				
				cPanel.OnShowing += new EventHandler(cPanel_OnShowing);
			}
			catch (Exception _eX)
			{
				Messages.ShowErrorForm(_eX);
				CloseForm("", "", MessageBoxIcon.None, DialogResult.Cancel, null);
			}
		}

		protected override void OnShown(EventArgs e)
		{
			try
			{
				base.OnShown(e);
				cTextCaption.Focus();
			}
			catch (Exception eX)
			{
				Messages.ShowErrorForm(eX);
			}
		}

		void cPanel_OnShowing(object sender, EventArgs e)
		{
			try
			{
				// Relies on the panel element holding the fill at child 0 and the border at child
				// 1; any other order makes a cast fail, and the error form is shown.
				BorderPrimitive borderPrimitive = (BorderPrimitive)cPanel.PanelElement.Children[1];
				FillPrimitive fillPrimitive = (FillPrimitive)cPanel.PanelElement.Children[0];
				fillPrimitive.Visibility = Telerik.WinControls.ElementVisibility.Hidden;
				fillPrimitive.ShouldPaint = false;
				borderPrimitive.ForeColor = borderPrimitive.LeftColor;
				borderPrimitive.Shape = new RoundRectShape(1);
			}
			catch (Exception eX)
			{
				Messages.ShowErrorForm(eX);
			}
		}

		public void ResetDialog(Bitmap bm)
		{
			try
			{
				this.thread = null;

				cWaitingBar.Visible = false;
				cWaitingBar.EndWaiting();
				cTextCaption.Enabled = true;
				cTextCaption.Text = "";
				cBtnPost.Visible = true;

				if (bm != null)
				{
					if (cPicture.Image != null)
					{
						cPicture.Image.Dispose();
					}

					// Pads by half the free space on each side, so a 200x100 bitmap in the 300x300
					// box gets padding of 50 left and right and 100 top and bottom.
					Size size = new Size((cPicture.Size.Width - bm.Width) / 2, (cPicture.Size.Height - bm.Height) / 2);
					cPicture.Padding = new Padding(size.Width, size.Height, size.Width, size.Height);
					// The form keeps this bitmap and disposes it when the next one replaces it.
					cPicture.Image = bm;
				}
			}
			catch (Exception eX)
			{
				Messages.ShowErrorForm(eX);
			}
		}

		private void btnPost_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Ignores further clicks while an upload thread is still running.
				if (this.thread != null && this.thread.IsAlive)
				{
					return;
				}

				if (this.TopLevelControl != null)
				{
					this.TopLevelControl.Cursor = Cursors.WaitCursor;
				}

				Guid guid = Guid.NewGuid();
				// A new GUID per click keeps the temp files of separate attempts from clashing.
				string pathImageFile = FormMain.pathAppData + "\\" + guid + ".jpg";
				
				this.facebookThreadData = new FacebookThreadData(this, cView, this.facebookService, cTextCaption.Text.Trim(), pathImageFile);

				this.thread = new Thread(new ParameterizedThreadStart(FacebookUpload));
				thread.IsBackground = true;
				
				cBtnCancel.Cursor = Cursors.Default;
				cTextCaption.Enabled = false;
				cBtnPost.Visible = false;
				cWaitingBar.Visible = true;

				this.thread.Start(this.facebookThreadData);
				cWaitingBar.StartWaiting();
			}
			catch (Exception eX)
			{
				Messages.ShowErrorForm(eX);
				this.CloseForm("", "", MessageBoxIcon.None, DialogResult.Cancel, null);
			}
		}
		
		public void ThreadFinished(string message, string caption, MessageBoxIcon messageBoxIcon, Exception _eX)
		{
			try
			{
				if (this.InvokeRequired)
				{
					// BeginInvoke queues the call without blocking the worker thread, which
					// continues to its file cleanup.
					BeginInvoke(new DelegateThreadFinished(ThreadFinished), new object[] { message, caption, messageBoxIcon, _eX });
					return;
				}

				this.CloseForm(message, caption, messageBoxIcon, DialogResult.OK, _eX);
			}
			catch (Exception eX)
			{
				Messages.ShowErrorForm(eX);
				this.CloseForm("", "", MessageBoxIcon.None, DialogResult.Cancel, null);
			}
		}

		private void CloseForm(string message, string caption, MessageBoxIcon messageBoxIcon, DialogResult dialogResult, Exception _eX)
		{
			try
			{
				this.thread = null;

				cWaitingBar.Visible = false;
				cWaitingBar.EndWaiting();

				if (this.TopLevelControl != null)
				{
					this.TopLevelControl.Cursor = Cursors.Default;
				}

				if (_eX != null)
				{
					// Rethrowing sends the worker's exception to the catch below, which shows it
					// and still sets the result.
					throw _eX;
				}

				// The cancel and error paths pass empty text, so no message box appears for them.
				if (message.Length > 1)
				{
					MessageBox.Show(message, caption, MessageBoxButtons.OK, messageBoxIcon);
				}

				// Assigning DialogResult closes the modal dialog.
				this.DialogResult = dialogResult;
			}
			catch (Exception eX)
			{
				Messages.ShowErrorForm(eX);
				this.DialogResult = dialogResult;
			}
		}

		private void cBtnCancel_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.facebookThreadData != null)
				{
					// Cancelling is cooperative: the worker sees this flag only at its next check,
					// so an upload already in progress runs to the end.
					this.facebookThreadData.bStopThread = true;
				}

				this.thread = null;
				this.CloseForm("", "", MessageBoxIcon.None, DialogResult.Cancel, null);
			}
			catch (Exception eX)
			{
				Messages.ShowErrorForm(eX);
			}
		}	

		private static void FacebookUpload(object obj)
		{
			FacebookThreadData facebookThreadData = (FacebookThreadData)obj;
			
			try
			{
				if (facebookThreadData.bStopThread)
				{
					return;
				}

				try
				{
					if (!ViewControl.SaveAsImage(facebookThreadData.cView, facebookThreadData.pathImageFile, ImageFormat.Jpeg, ImageType.PostToFacebook))
					{
						facebookThreadData.formFacebook.ThreadFinished("There was a problem posting to Facebook due to low memory." + "\r\n" + "Please close all other programs and try again.", "Low Memory", MessageBoxIcon.Exclamation, null);
						// Setting the flag here sends the next check into the delete-and-return
						// branch.
						facebookThreadData.bStopThread = true;
					}
					
					if (facebookThreadData.bStopThread)
					{
						DeleteFile(facebookThreadData.pathImageFile);
						return;
					}

					facebookThreadData.facebookService.Photos.Upload("", facebookThreadData.caption, new FileInfo(facebookThreadData.pathImageFile));

					// After a cancel during the upload the dialog has already closed, so no
					// success message is sent.
					if (!facebookThreadData.bStopThread)
					{
						facebookThreadData.formFacebook.ThreadFinished("Your collage has been posted to Facebook successfully.", "Success", MessageBoxIcon.Asterisk, null);
					}
				}
				catch (Exception _eX)
				{
					if (!facebookThreadData.bStopThread)
					{
						facebookThreadData.formFacebook.ThreadFinished("", "", MessageBoxIcon.None, _eX);
					}
				}

				// Reached after a successful upload and after a caught failure, so the temp file
				// is removed in both cases.
				DeleteFile(facebookThreadData.pathImageFile);
			}
			catch (Exception eX)
			{
				DeleteFile(facebookThreadData.pathImageFile);
				Program.ExceptionFunnel(eX, "");
			}
		}

		private static void DeleteFile(string path)
		{
			try
			{
				// Errors are ignored because cleanup is best effort, for example when the file was
				// never written.
				File.Delete(path);
			}
			catch
			{
			}
		}
	}
}
