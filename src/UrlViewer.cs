/*
 * A window whose browser fills its client area and shows one address; setting Url first writes the
 * address into the title bar, so a null value throws before the browser sees it.
 */
using System;
using System.Windows.Forms;

namespace Cmm
{
	/// <summary>
	/// Shows the page of a link followed in the preview, in a browser of its own.
	/// </summary>
	internal class UrlViewer : Form
	{
		private System.ComponentModel.IContainer components = null;
		private WebBrowser browser;

		public UrlViewer()
		{
			InitializeComponent();
		}

		internal Uri Url
		{
			get
			{
				return browser.Url;
			}
			set
			{
				Text = value.ToString();
				browser.Url = value;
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
			this.browser = new System.Windows.Forms.WebBrowser();
			this.SuspendLayout();
			// 
			// browser
			// 
			this.browser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.browser.Location = new System.Drawing.Point(0, 0);
			this.browser.MinimumSize = new System.Drawing.Size(20, 20);
			this.browser.Name = "browser";
			this.browser.Size = new System.Drawing.Size(640, 480);
			this.browser.TabIndex = 0;
			// 
			// UrlViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.Controls.Add(this.browser);
			this.Name = "UrlViewer";
			this.ShowIcon = false;
			this.Text = "Link";
			this.ResumeLayout(false);
		}
	}
}
