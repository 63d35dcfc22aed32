using System.Windows.Forms;

namespace Cmm
{
	/// <summary>
	/// The preview browser that the form embeds; the form itself keeps it on the preview page.
	/// </summary>
	internal class RestrictedWebBrowser : WebBrowser
	{
		/// <summary>
		/// The preview page keeps the style edits in memory only, so a refresh, which Mono also
		/// asks for whenever the window is enabled again after a dialog, repaints and doesn't
		/// reload the page.
		/// </summary>
		public override void Refresh()
		{
			Invalidate();
		}
	}
}
