/*
 * Shows the license text from the program's resources in a read-only scrolling box that grows with
 * the window. Its one button, bound to both Enter and Escape, closes the dialog with Cancel.
 */
using System;
using System.Windows.Forms;

namespace Cmm
{
	/// <summary>
	/// Shows the license agreement text.
	/// </summary>
	internal class LicenseAgreementDialog : Form
	{
		private System.ComponentModel.IContainer components = null;
		private TextBox txtLicense;
		private Button btnOkay;

		public LicenseAgreementDialog()
		{
			InitializeComponent();

			txtLicense.Text = Properties.Resources.LICENSE_AGREEMENT;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
				components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.txtLicense = new System.Windows.Forms.TextBox();
			this.btnOkay = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtLicense
			// 
			this.txtLicense.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtLicense.Location = new System.Drawing.Point(12, 12);
			this.txtLicense.Multiline = true;
			this.txtLicense.Name = "txtLicense";
			this.txtLicense.ReadOnly = true;
			this.txtLicense.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtLicense.Size = new System.Drawing.Size(400, 200);
			this.txtLicense.TabIndex = 0;
			// 
			// btnOkay
			// 
			this.btnOkay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOkay.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnOkay.Location = new System.Drawing.Point(337, 222);
			this.btnOkay.Name = "btnOkay";
			this.btnOkay.Size = new System.Drawing.Size(75, 23);
			this.btnOkay.TabIndex = 1;
			this.btnOkay.Text = "&OK";
			// 
			// LicenseAgreementDialog
			// 
			this.AcceptButton = this.btnOkay;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnOkay;
			this.ClientSize = new System.Drawing.Size(424, 257);
			this.Controls.Add(this.btnOkay);
			this.Controls.Add(this.txtLicense);
			this.MinimizeBox = false;
			this.Name = "LicenseAgreementDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "License Agreement";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
