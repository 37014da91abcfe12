// Stand-in for the remote GPRS data routing service (the WCF service behind 030's
// DataRoutingInterfaceClient): serves the data files and settings it finds in a folder.
//
//   mono DataRoutingService.exe <base address, e.g. http://127.0.0.1:8090/DataRoutingService/> <folder>
//
// <folder>/<serial>/*.dat are the queued data files of a device (oldest first), cleared by name;
// <folder>/<serial>/settings.bin is the settings block ReadSettings returns and WriteSettings replaces.
// Each file served and cleared is logged on standard output ("GetData <serial> <file>", "ClearData <file>").
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using ZALVERO.RemoteDataClient.DataRoutingService;

namespace DataRoutingStandIn
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class DataRoutingService : IDataRoutingInterface, IDisposable
    {
        private readonly string folder;
        private readonly ServiceHost host;

        public DataRoutingService(Uri baseAddress, string folder)
        {
            this.folder = folder;
            this.host = new ServiceHost(this, baseAddress);
            this.host.AddServiceEndpoint(typeof(IDataRoutingInterface), new BasicHttpBinding { MaxReceivedMessageSize = 16 * 1024 * 1024 }, "");
            this.host.Open();
        }

        public DataFile GetData(string serial, Guid systemId)
        {
            string dir = Path.Combine(this.folder, serial);
            if (!Directory.Exists(dir))
                return null;

            FileInfo file = new DirectoryInfo(dir).GetFiles("*.dat").OrderBy(f => f.LastWriteTimeUtc).ThenBy(f => f.Name).FirstOrDefault();
            if (file == null)
                return null;

            Console.WriteLine("GetData " + serial + " " + Path.Combine(serial, file.Name));
            return new DataFile
            {
                Data = File.ReadAllBytes(file.FullName),
                FileName = Path.Combine(serial, file.Name),
                CurrentAll = true,
                DataRead = file.LastWriteTimeUtc
            };
        }

        public bool ClearData(string filename)
        {
            string path = Path.GetFullPath(Path.Combine(this.folder, filename));
            if (!path.StartsWith(Path.GetFullPath(this.folder), StringComparison.Ordinal) || !File.Exists(path))
                return false;
            File.Delete(path);
            Console.WriteLine("ClearData " + filename);
            return true;
        }

        public SettingsFile ReadSettings(string serial, Guid systemId)
        {
            string path = Path.Combine(this.folder, serial, "settings.bin");
            return File.Exists(path) ? new SettingsFile { Data = File.ReadAllBytes(path) } : null;
        }

        public bool WriteSettings(string serial, Guid systemId, SettingsFile data)
        {
            string dir = Path.Combine(this.folder, serial);
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, "settings.bin"), data == null || data.Data == null ? new byte[0] : data.Data);
            return true;
        }

        public void Dispose()
        {
            try
            {
                this.host.Close();
            }
            catch (CommunicationException)
            {
                this.host.Abort();
            }
        }

        public static void Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: DataRoutingService <base address> <folder>");
                Environment.Exit(2);
            }
            using (new DataRoutingService(new Uri(args[0]), args[1]))
            {
                Console.WriteLine("Listening on " + args[0]);
                Console.Out.Flush();
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
        }
    }
}
