/*
 * Windows service that forwards each XML block from the SR2 command processor to the data service
 * over TCP. OnStart reads the data service's "host:port" from Setup.XML and only then creates the
 * processor, with ProcessXMLData as its callback. For each block the callback opens a new
 * connection, sends the block between EasiLog and EasiLogEnd markers, reads one reply and logs it.
 * Socket failures, and a missing endpoint, are written to the event log and do not stop the
 * service.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceProcess;
using System.Text;
using System.Xml;
using IPFunctions;
using ServiceLogging;

namespace WebLoggerSR2Service
{
    /// <summary>
    /// Called with each XML data or status block the SR2 command processor generates, and the
    /// group ID it belongs to.
    /// </summary>
    internal delegate void ProcessXMLDataDelegate(MemoryStream xmlData, string sGroupID);

    /// <summary>
    /// The SR2 service: runs a CSR2CommandProcessor and hands each XML block it makes to the data
    /// service's logger port (Setup.XML DataService, "host:port") framed as EasiLog ... EasiLogEnd.
    /// </summary>
    public class EMSSR2Service : ServiceBase
    {
        private CSR2CommandProcessor SR2CommandProcessor;
        /// <summary>
        /// Stays null when Setup.XML is absent or has no DataService element. Connect then throws
        /// ArgumentNullException, which ProcessXMLData catches and logs.
        /// </summary>
        private IPEndPoint epDataService;

        public EMSSR2Service()
        {
            ServiceName = "EMSSR2Service";
        }

        protected override void OnStart(string[] args)
        {
            if (File.Exists(ServicePaths.DataPaths.AppData + "Setup.XML"))
            {
                using (XmlReader xmlreader = XmlReader.Create(ServicePaths.DataPaths.AppData + "Setup.XML"))
                {
                    if (xmlreader.ReadToFollowing("DataService"))
                    {
                        string sDataService = xmlreader.ReadElementContentAsString();
                        // The text is split at its first colon: "datahost:5000" gives the host
                        // "datahost", resolved by GetAddress, and the port 5000.
                        epDataService = new IPEndPoint(CIPFunctions.GetAddress(sDataService.Substring(0, sDataService.IndexOf(':')), false), int.Parse(sDataService.Substring(sDataService.IndexOf(':') + 1)));
                    }
                }
            }
            // Created after the endpoint has been read, so every block it reports is sent to the
            // configured address.
            SR2CommandProcessor = new CSR2CommandProcessor(ProcessXMLData);
        }

        protected override void OnStop()
        {
            SR2CommandProcessor?.Dispose();
        }

        private void ProcessXMLData(MemoryStream xmlData, string sGroupID)
        {
            try
            {
                using (Socket socketDataService = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
                {
                    // Limits the wait for the reply to 15 seconds; on timeout Receive throws a
                    // SocketException, which is caught and logged below.
                    socketDataService.ReceiveTimeout = 15000;
                    socketDataService.Connect(epDataService);
                    MemoryStream packet = new MemoryStream();
                    // The counts 7 and 10 are the byte lengths of the ASCII markers "EasiLog" and
                    // "EasiLogEnd".
                    packet.Write(Encoding.ASCII.GetBytes("EasiLog"), 0, 7);
                    xmlData.WriteTo(packet);
                    packet.Write(Encoding.ASCII.GetBytes("EasiLogEnd"), 0, 10);
                    socketDataService.Send(packet.ToArray());

                    byte[] bytReply = new byte[256];
                    // A single Receive call reads at most 256 bytes of the reply; any further
                    // bytes are not read before the socket is closed.
                    int iRxCount = socketDataService.Receive(bytReply);
                    CLogIF.WriteDebugLine("SR2 group " + sGroupID + " data service reply: " + Encoding.ASCII.GetString(bytReply, 0, iRxCount).TrimEnd());
                }
            }
            catch (Exception Ex) when (Ex is SocketException || Ex is ArgumentNullException)
            {
                // Only socket errors and a null endpoint are caught here; any other exception
                // passes back to the processor that made the call.
                CLogIF.WriteEventLogEntry("SR2 group " + sGroupID + " XML not handed to the data service " + epDataService + ": " + Ex.Message, EventLogEntryType.Error, 2017);
            }
        }
    }

    static class Program
    {
        static void Main()
        {
            ServiceBase.Run(new ServiceBase[] { new EMSSR2Service() });
        }
    }
}
