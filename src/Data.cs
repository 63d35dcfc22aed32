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

		/// <summary>
		/// The previous value, name and grid are recorded before a change so an undo of that
		/// source can restore them.
		/// </summary>
		protected void SaveUndo( object lastVal, string lastName, UndoSource source )
		{
			formMain.lastPropVal = lastVal;
			formMain.lastPropName = lastName;
			formMain.lastPropGrid = propGrid;
			formMain.EnableAllUndo( source );
		}
	}
}
