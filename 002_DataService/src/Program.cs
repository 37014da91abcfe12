/*
 * Runs the sync service in one of two modes: as a Windows Forms window when given --console or -c,
 * or otherwise as a Windows service.
 */
using System;
using System.Linq;
using System.ServiceProcess;
using System.Windows.Forms;
using TELLERA.MobileApp.DataService;

internal static class Program
{
	#region Methods

	[STAThread]
	private static void Main(string[] args)
	{
		if (args.Any(arg => (arg == @"--console") || (arg == @"-c")))
		{
			Application.EnableVisualStyles();

			Application.SetCompatibleTextRenderingDefault(false);

			Application.Run(new TelleraServiceUi());
		}
		else
		{
			ServiceBase.Run(
				new ServiceBase[]
			{
				new MobileAppDataService()
			});
		}
	}

	#endregion Methods
}
