using System;
using System.Windows.Forms;

namespace Cmm
{
	/// <summary>
	/// Warns, before a link to a local file is followed in the preview, that such a link may not
	/// work once the menu is on a web server; the box turns the warning off for good.
	/// </summary>
	internal class RelativeUrlWarnDialog : NoticeDialog
	{
		private FormMain formMain;

		internal RelativeUrlWarnDialog( FormMain formMain ) : base( Properties.Resources.MSG_RELATIVE_URL_WARN, false )
		{
			this.formMain = formMain;
			this.FormClosed += new FormClosedEventHandler( this.RelativeUrlWarnDialog_FormClosed );
		}

		private void RelativeUrlWarnDialog_FormClosed( object sender, FormClosedEventArgs e )
		{
			if ( chkDontShow.Checked )
				formMain.ignoreRelativeUrlWarn = "true";
		}
	}
}
