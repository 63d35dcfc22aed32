using System;
using System.Windows.Forms;

namespace Cmm
{
	/// <summary>
	/// The separate window that the preview panel moves into; FormMain puts the panel back when
	/// it closes.
	/// </summary>
	internal class MenuPreviewWindow : Form
	{
		private const int MIN_FORM_DIMENSION = 150;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Takes the size and place saved when the last preview window closed, unless the
		/// placement was reset.
		/// </summary>
		public MenuPreviewWindow()
		{
			InitializeComponent();

			if ( !Properties.Settings.Default.useDefaultPreviewFormPlacement )
			{
				Global.SetFormSize( this, Properties.Settings.Default.previewFormSize, MIN_FORM_DIMENSION, MIN_FORM_DIMENSION );
				Global.SetFormLocation( this, Properties.Settings.Default.previewFormLocation );
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
				components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// MenuPreviewWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(600, 300);
			this.Name = "MenuPreviewWindow";
			this.ShowIcon = false;
			this.Text = "Menu Preview";
			this.ResumeLayout(false);
		}
	}
}
