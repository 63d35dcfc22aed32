/*
 * Collects a folder and an orientation for a new project. The folder list is filled from the main
 * form's history with the first entry preselected, and Browse adds the chosen folder through the
 * combo box. OK checks the trimmed folder, may ask before overwriting an existing cm-data.xml,
 * creates the folder and only then hands it to the main form.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Cmm
{
	/// <summary>
	/// Asks for the new project's folder and the menu's orientation; on OK the folder exists and
	/// is set as formMain.projFldr.
	/// </summary>
	internal class NewProjectDialog : Form
	{
		private FormMain formMain;

		private System.ComponentModel.IContainer components = null;
		private Label lblFolder;
		private HistoryComboBox cbFolder;
		private Button btnBrowse;
		private GroupBox gbOrientation;
		/// <summary>
		/// Horizontal starts checked, and both buttons are internal so that code outside the dialog
		/// can read the choice.
		/// </summary>
		internal RadioButton btnHorz;
		internal RadioButton btnVert;
		private Button btnOk;
		private Button btnCancel;

		internal NewProjectDialog( FormMain formMain )
		{
			InitializeComponent();

			this.formMain = formMain;

			foreach ( string fldr in formMain.projFldrHistList )
				cbFolder.Items.Add( fldr );
			if ( cbFolder.Items.Count != 0 )
				cbFolder.SelectedIndex = 0;
		}

		private void btnBrowse_Click( object sender, EventArgs e )
		{
			FolderBrowserDialog fbd = new FolderBrowserDialog();
			fbd.SelectedPath = cbFolder.Text;

			if ( fbd.ShowDialog() == DialogResult.OK )
				cbFolder.NewItemHandler( fbd.SelectedPath );
		}

		/// <summary>
		/// The dialog stays open when the folder is empty, or when the user won't overwrite the
		/// project the folder already holds.
		/// </summary>
		private void btnOk_Click( object sender, EventArgs e )
		{
			string fldr = cbFolder.Text.Trim();

			if ( fldr == string.Empty )
			{
				Global.OkBox( Properties.Resources.MSG_PROJ_FOLDER_EMPTY );
				return;
			}

			// Once the user has ticked "don't show again", the flag makes NoticeDialog.Show return
			// true without asking, so an existing project is then overwritten without a prompt.
			if ( File.Exists( Global.BuildFilePath( fldr, "cm-data.xml" ) ) &&
				!NoticeDialog.Show( Properties.Resources.MSG_PROJ_OVERWRITE, true, ref formMain.ignoreProjOverwrite ) )
				return;

			// CreateDirectory does nothing when the folder exists and also creates any missing
			// parent folders.
			Directory.CreateDirectory( fldr );

			formMain.projFldr = fldr;
			// OK has no DialogResult of its own, so the checks above can keep the dialog open;
			// setting it here closes the modal dialog.
			DialogResult = DialogResult.OK;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
				components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.lblFolder = new System.Windows.Forms.Label();
			this.cbFolder = new HistoryComboBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.gbOrientation = new System.Windows.Forms.GroupBox();
			this.btnHorz = new System.Windows.Forms.RadioButton();
			this.btnVert = new System.Windows.Forms.RadioButton();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.gbOrientation.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblFolder
			// 
			this.lblFolder.AutoSize = true;
			this.lblFolder.Location = new System.Drawing.Point(12, 15);
			this.lblFolder.Name = "lblFolder";
			this.lblFolder.Size = new System.Drawing.Size(75, 13);
			this.lblFolder.TabIndex = 0;
			this.lblFolder.Text = "Project &folder:";
			// 
			// cbFolder
			// 
			this.cbFolder.Location = new System.Drawing.Point(15, 32);
			this.cbFolder.Name = "cbFolder";
			this.cbFolder.Size = new System.Drawing.Size(316, 21);
			this.cbFolder.TabIndex = 1;
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(337, 31);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(75, 23);
			this.btnBrowse.TabIndex = 2;
			this.btnBrowse.Text = "&Browse...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// gbOrientation
			// 
			this.gbOrientation.Controls.Add(this.btnHorz);
			this.gbOrientation.Controls.Add(this.btnVert);
			this.gbOrientation.Location = new System.Drawing.Point(15, 65);
			this.gbOrientation.Name = "gbOrientation";
			this.gbOrientation.Size = new System.Drawing.Size(397, 50);
			this.gbOrientation.TabIndex = 3;
			this.gbOrientation.TabStop = false;
			this.gbOrientation.Text = "Menu orientation";
			// 
			// btnHorz
			// 
			this.btnHorz.AutoSize = true;
			this.btnHorz.Checked = true;
			this.btnHorz.Location = new System.Drawing.Point(12, 20);
			this.btnHorz.Name = "btnHorz";
			this.btnHorz.Size = new System.Drawing.Size(72, 17);
			this.btnHorz.TabIndex = 0;
			this.btnHorz.TabStop = true;
			this.btnHorz.Text = "&Horizontal";
			// 
			// btnVert
			// 
			this.btnVert.AutoSize = true;
			this.btnVert.Location = new System.Drawing.Point(120, 20);
			this.btnVert.Name = "btnVert";
			this.btnVert.Size = new System.Drawing.Size(60, 17);
			this.btnVert.TabIndex = 1;
			this.btnVert.Text = "&Vertical";
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(256, 127);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 4;
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(337, 127);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			// 
			// NewProjectDialog
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(424, 162);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.gbOrientation);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.cbFolder);
			this.Controls.Add(this.lblFolder);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewProjectDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New Project";
			this.gbOrientation.ResumeLayout(false);
			this.gbOrientation.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
