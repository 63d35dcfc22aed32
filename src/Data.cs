using System.Windows.Forms;
using System.ComponentModel.Design;

namespace Cmm
{
	internal abstract class Data
	{
		protected internal WebBrowser browser;
		protected internal FormMain formMain;
		internal MyPropertyGrid propGrid;
		protected internal object lastVal;
		protected internal string lastProperty;

		/// <summary>
		/// Leaves every field null; GetProperties in the property tabs needs formMain set.
		/// </summary>
		protected internal Data() {}

		protected internal Data( FormMain formMain, MyPropertyGrid propGrid )
		{ 
			this.formMain = formMain;
			this.propGrid = propGrid;
			// The browser is taken from the form when the object is built.
			browser = formMain.browser;
		}
	}
}
