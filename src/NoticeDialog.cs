/*
 * Shows a text with Yes and No buttons, or with a single OK button when it is not a question, plus
 * a box that suppresses it. Show skips the dialog when the caller's string flag already reads
 * "true", and sets the flag when the box is ticked.
 */
using System;
using System.Windows.Forms;

namespace Cmm
{
	/// <summary>
	/// A message, or a yes/no question, with a box that stops it being shown again.
	/// </summary>
	internal class NoticeDialog : Form
	{
		private System.ComponentModel.IContainer components = null;
		private Label lblText;
		protected CheckBox chkDontShow;
		private Button btnYes;
		private Button btnNo;

		internal NoticeDialog( string text, bool question )
		{
			InitializeComponent();

			lblText.Text = text;
			if ( !question )
			{
				// For a plain message the Yes button becomes OK and also the Cancel button, so
				// Escape answers it.
				btnNo.Visible = false;
				btnYes.Text = "&OK";
				CancelButton = btnYes;
			}
		}

		/// <summary>
		/// Shows the message unless the flag is "true"; a tick in the box sets the flag to "true".
		/// Returns false only when the user answers the question with No.
		/// </summary>
		internal static bool Show( string text, bool question, ref string ignoreFlag )
		{
			if ( ignoreFlag == "true" )
				return true;

			NoticeDialog dlg = new NoticeDialog( text, question );
			bool yes = dlg.ShowDialog() == DialogResult.Yes;

			if ( dlg.chkDontShow.Checked )
				ignoreFlag = "true";

			// A plain message gives true however it is closed; for a question, No, Escape or the
			// close box all give false.
			return yes || !question;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
				components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.lblText = new System.Windows.Forms.Label();
			this.chkDontShow = new System.Windows.Forms.CheckBox();
			this.btnYes = new System.Windows.Forms.Button();
			this.btnNo = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblText
			// 
			this.lblText.Location = new System.Drawing.Point(12, 12);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(360, 80);
			this.lblText.TabIndex = 0;
			// 
			// chkDontShow
			// 
			this.chkDontShow.AutoSize = true;
			this.chkDontShow.Location = new System.Drawing.Point(15, 100);
			this.chkDontShow.Name = "chkDontShow";
			this.chkDontShow.Size = new System.Drawing.Size(180, 17);
			this.chkDontShow.TabIndex = 1;
			this.chkDontShow.Text = "&Don't show this message again";
			// 
			// btnYes
			// 
			this.btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btnYes.Location = new System.Drawing.Point(216, 130);
			this.btnYes.Name = "btnYes";
			this.btnYes.Size = new System.Drawing.Size(75, 23);
			this.btnYes.TabIndex = 2;
			this.btnYes.Text = "&Yes";
			// 
			// btnNo
			// 
			this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
			this.btnNo.Location = new System.Drawing.Point(297, 130);
			this.btnNo.Name = "btnNo";
			this.btnNo.Size = new System.Drawing.Size(75, 23);
			this.btnNo.TabIndex = 3;
			this.btnNo.Text = "&No";
			// 
			// NoticeDialog
			// 
			this.AcceptButton = this.btnYes;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnNo;
			this.ClientSize = new System.Drawing.Size(384, 165);
			this.Controls.Add(this.btnNo);
			this.Controls.Add(this.btnYes);
			this.Controls.Add(this.chkDontShow);
			this.Controls.Add(this.lblText);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NoticeDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = Global.PROG_TITLE_FULL;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
