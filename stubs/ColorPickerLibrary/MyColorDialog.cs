// Stand-in for the colour picker dialog of the third-party ColorPickerLibrary, which can't be
// had: the same constructor, ShowDialog and GetColor, built on the Windows Forms colour dialog.
using System.Drawing;
using System.Windows.Forms;

namespace ColorPickerLibrary
{
	public class MyColorDialog : ColorDialog
	{
		public MyColorDialog( Color color, bool fullOpen )
		{
			Color = color;
			FullOpen = fullOpen;
		}

		/// <summary>
		/// The colour picked, or the colour the dialog started with when it was cancelled.
		/// </summary>
		public Color GetColor()
		{
			return Color;
		}
	}
}
