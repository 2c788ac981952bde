using System;
using System.Windows.Forms;

namespace NorraRo
{
	/// <summary>
	/// Summary description for Program.
	/// </summary>
	/// 
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
            Application.EnableVisualStyles();
            // Must be called before any window is created, hence before Application.Run.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMaster());
		}
	}
}
