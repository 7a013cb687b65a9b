using System;
using System.Runtime.CompilerServices;
using DorraTia;

namespace DorraTia
{
	internal static class Program
	{
		/// <summary>
		/// STA is required by Windows Forms and by the Word COM calls made on this thread.
		/// </summary>
		[STAThread]
		private static void Main(string[] args)
		{
			System.Windows.Forms.Application.EnableVisualStyles();
			System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
			// Command-line arguments pass to the form, which starts the comparison when it loads.
			System.Windows.Forms.Application.Run(new Compare(args));
		}
	}
}
