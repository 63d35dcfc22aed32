/*
 * Shows, in a fixed-size dialog, the folder the menu was generated in and which files to copy. Its
 * single button closes the dialog with Cancel, for Enter and Escape alike.
 */
using System;
using System.Windows.Forms;

namespace Cmm
{
	/// <summary>
	/// Tells the user where the generated menu is and which files make it up.
	/// </summary>
	internal class GenerateDialog : Form
	{
		private System.ComponentModel.IContainer components = null;
		private Label lblDone;
		private TextBox txtFolder;
		private Label lblFiles;
		private Button btnOkay;

		public GenerateDialog( string projFldr )
		{
			InitializeComponent();

			txtFolder.Text = projFldr;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
				components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.lblDone = new System.Windows.Forms.Label();
			this.txtFolder = new System.Windows.Forms.TextBox();
			this.lblFiles = new System.Windows.Forms.Label();
			this.btnOkay = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblDone
			// 
			this.lblDone.AutoSize = true;
			this.lblDone.Location = new System.Drawing.Point(12, 12);
			this.lblDone.Name = "lblDone";
			this.lblDone.Size = new System.Drawing.Size(200, 13);
			this.lblDone.TabIndex = 0;
			this.lblDone.Text = "The menu has been generated in the folder:";
			// 
			// txtFolder
			// 
			this.txtFolder.Location = new System.Drawing.Point(15, 32);
			this.txtFolder.Name = "txtFolder";
			this.txtFolder.ReadOnly = true;
			this.txtFolder.Size = new System.Drawing.Size(397, 20);
			this.txtFolder.TabIndex = 1;
			// 
			// lblFiles
			// 
			this.lblFiles.Location = new System.Drawing.Point(12, 62);
			this.lblFiles.Name = "lblFiles";
			this.lblFiles.Size = new System.Drawing.Size(400, 70);
			this.lblFiles.TabIndex = 2;
			this.lblFiles.Text = "cm-style.css is the menu's style sheet and pure-css-menu.htm a page that shows the menu. Copy both, with the arrow images (arrow-*.gif), to your web site, link cm-style.css from your pages and paste the menu's list from pure-css-menu.htm where it belongs.";
			// 
			// btnOkay
			// 
			this.btnOkay.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnOkay.Location = new System.Drawing.Point(337, 140);
			this.btnOkay.Name = "btnOkay";
			this.btnOkay.Size = new System.Drawing.Size(75, 23);
			this.btnOkay.TabIndex = 3;
			this.btnOkay.Text = "&OK";
			// 
			// GenerateDialog
			// 
			this.AcceptButton = this.btnOkay;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnOkay;
			this.ClientSize = new System.Drawing.Size(424, 175);
			this.Controls.Add(this.btnOkay);
			this.Controls.Add(this.lblFiles);
			this.Controls.Add(this.txtFolder);
			this.Controls.Add(this.lblDone);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GenerateDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Menu Generated";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
