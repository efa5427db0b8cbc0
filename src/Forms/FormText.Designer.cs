namespace OBLARIA.Forms
{
	partial class FormText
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
			this.cEditor = new OBLARIA.UserControls.HtmlEditor();
			this.SuspendLayout();
			// 
			// cEditor
			// 
			this.cEditor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.cEditor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cEditor.Location = new System.Drawing.Point(0, 0);
			this.cEditor.Name = "cEditor";
			this.cEditor.Size = new System.Drawing.Size(482, 135);
			this.cEditor.TabIndex = 0;
			this.cEditor.Value = null;
			// 
			// FormText
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(482, 135);
			this.Controls.Add(this.cEditor);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormText";
			this.ShowInTaskbar = false;
			this.Text = "Text Editor";
			this.ResumeLayout(false);

		}

		#endregion

		private OBLARIA.UserControls.HtmlEditor cEditor;
	}
}
