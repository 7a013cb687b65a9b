/*
 * Starts the application: it unpacks the embedded Word interop assembly, sends failed assembly
 * lookups to it, then runs the Compare form with the command-line arguments.
 */
using System;

namespace DorraTia
{
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			// Microsoft.Office.Interop.Word travels inside the exe and is handed out when it is asked for.
			EmbeddedAssembly.Load("DorraTia.Microsoft.Office.Interop.Word.dll", "Microsoft.Office.Interop.Word.dll");
			AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(Program.CurrentDomain_AssemblyResolve);
			System.Windows.Forms.Application.EnableVisualStyles();
			System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
			System.Windows.Forms.Application.Run(new Compare(args));
		}

		/// <summary>
		/// Returns null for any name that EmbeddedAssembly did not load, so that lookup fails.
		/// </summary>
		private static System.Reflection.Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
		{
			return EmbeddedAssembly.Get(args.Name);
		}
	}
}
