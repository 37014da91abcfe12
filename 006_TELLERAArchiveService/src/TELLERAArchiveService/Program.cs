/*
 * Entry point that hands one TELLERAArchiveService instance to the Windows service control
 * manager.
 */
using System.ServiceProcess;

namespace TELLERAArchiveService
{
  static class Program
  {
    static void Main()
    {
      ServiceBase[] ServicesToRun = new ServiceBase[]
      {
        new TELLERAArchiveService()
      };

      ServiceBase.Run(ServicesToRun);
    }
  }
}
