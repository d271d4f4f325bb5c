using System;
using System.Windows.Forms;

namespace EvviRen
{
	static class Program
	{
		/// <summary>
		/// Der Haupteinstiegspunkt für die Anwendung.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			// This must run before any window is created, so it comes ahead of constructing
			// FormMain.
			Application.SetCompatibleTextRenderingDefault(false);
			// The command-line arguments go to the form unchanged. The call blocks until the main
			// window closes.
			Application.Run(new FormMain(args));
		}
	}
}
