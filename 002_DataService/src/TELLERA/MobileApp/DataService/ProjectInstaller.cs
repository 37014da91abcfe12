/*
 * Registers the service with Windows when an installer tool runs this assembly. A process
 * installer and a service installer are added together, and the service installer supplies the
 * service and display names.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace TELLERA.MobileApp.DataService
{
	/// <summary>
	/// RunInstaller(true) is what lets installer tools find and run this class.
	/// </summary>
	[RunInstaller(true)]
	public class ProjectInstaller : Installer
	{
		#region Private Fields

		private IContainer components;

		private ServiceProcessInstaller _serviceProcessInstaller;

		private ServiceInstaller _serviceInstaller;

		#endregion Private Fields

		#region Public Constructors

		public ProjectInstaller()
		{
			InitializeComponent();
		}

		#endregion Public Constructors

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
			_serviceProcessInstaller = new ServiceProcessInstaller();
			_serviceInstaller = new ServiceInstaller();
			// 
			// _serviceProcessInstaller
			// 
			_serviceProcessInstaller.Password = null;
			_serviceProcessInstaller.Username = null;
			// 
			// _serviceInstaller
			// 
			_serviceInstaller.DisplayName = "Mobile App Data Service";
			_serviceInstaller.ServiceName = "MobileAppDataService";
			// 
			// ProjectInstaller
			// 
			Installers.AddRange(new Installer[] { _serviceProcessInstaller, _serviceInstaller });
		}

		#endregion Designer Methods
	}
}
