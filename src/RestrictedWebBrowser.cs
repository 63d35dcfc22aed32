using System.Windows.Forms;

namespace Cmm
{
	/// <summary>
	/// The preview browser that the form embeds; the form itself keeps it on the preview page.
	/// </summary>
	internal class RestrictedWebBrowser : WebBrowser
	{
	}
}
