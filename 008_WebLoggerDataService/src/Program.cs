using System.ServiceProcess;
using WebLoggerDataService;

/// <summary>
/// Entry point that hands the single ObviVan instance to the service control manager.
/// </summary>
static class ServiceLauncher {
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    static void Main() {
        ServiceBase[] ServicesToRun;
        ServicesToRun = new ServiceBase[]
        {
            new ObviVan()
        };
        ServiceBase.Run(ServicesToRun);
    }
}
