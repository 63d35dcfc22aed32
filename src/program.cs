/*
 * Starts the application on an STA thread with visual styles, showing FormMain.
 */
using System;
using System.Windows.Forms;

namespace Cmm
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new FormMain());
		}
	}
}
