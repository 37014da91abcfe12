/*
 * Hosts the sync worker as a Windows service. Each start creates and initializes a new worker and
 * then starts diagnostics. Each stop stops the worker, if one was created, and then stops
 * diagnostics. The service name comes from the assembly's product attribute.
 */
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using Selmetra.Diagnostics;

namespace TELLERA.MobileApp.DataService
{
	public class MobileAppDataService : ServiceBase
	{
		#region Private Fields

		private IContainer components;

		#endregion Private Fields

		#region Private Properties

		private MiddlewareSyncWorker AppService { get; set; }

		#endregion Private Properties

		#region Service Methods

		public MobileAppDataService()
		{
			InitializeComponent();

			// First() throws if the assembly has no product attribute. The product name replaces
			// the fixed name set by InitializeComponent.
			var assemblyProductAttribute = Assembly.GetAssembly(typeof(MobileAppDataService)).GetCustomAttributes(typeof(AssemblyProductAttribute)).First() as AssemblyProductAttribute;

			ServiceName = assemblyProductAttribute.Product;
		}

		protected override void OnStart(string[] args)
		{
			AppService = new MiddlewareSyncWorker();

			AppService.Initialize();

			SelmetraDiagnostics.Start();
		}

		protected override void OnStop()
		{
			// Guards against a stop request arriving before OnStart has assigned the worker.
			if (AppService != null)
			{
				AppService.Stop();
			}

			SelmetraDiagnostics.Stop();
		}

		#endregion Service Methods

		#region Overridden Methods

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion Overridden Methods

		#region Designer Methods

		private void InitializeComponent()
		{
			ServiceName = "MobileAppDataService";
		}

		#endregion Designer Methods
	}
}
