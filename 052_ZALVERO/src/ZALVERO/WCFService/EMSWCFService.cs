using TELLERA.Encryption;
using TELLERA.FeatureService;
using ZALVERO.AlarmNotificationsHandlerLib;
using ZALVERO.AlarmsHandlerLib;
using ZALVERO.ReportHandlerLib;
using ZALVERO.ReportInterface;
using ServiceLogging;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Threading;
using System.ServiceModel;

namespace ZALVERO.WCFService
{
    ///<summary>
    /// Class that creates the Service Host that is used for all WCF communications.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class EMSWCFService : IEMSWCFService, IDisposable
    {
        /// <summary>
        /// Static method to create the WCF Service
        /// </summary>
        /// <param name="dbConnection">The Database Connection to use</param>
        /// <param name="reportsFolderPath">The path to the Reports Folder</param>
        /// <param name="WCFPort">Port where the Web Service should be deployed to</param>
        /// <param name="parent">The parent Service as a string (name)</param>
        /// <param name="alarmsHandlerLib">The Alarms Handler used to send SMS</param>
        /// <returns>The created Service with its Service Host opened</returns>
        public static EMSWCFService Create(string dbConnection, string reportsFolderPath, int WCFPort, string parent, CAlarmsHandlerLib alarmsHandlerLib)
        {
            var service = new EMSWCFService();
            var baseAddress = new Uri("http://localhost:" + WCFPort.ToString(CultureInfo.InvariantCulture) +
                "/Design_Time_Addresses/ZALVERO.WCFService/EMSWCFService/");
            culture = Thread.CurrentThread.CurrentCulture;
            service.alarmsHandlerLib = alarmsHandlerLib;
            service.dbConnection = dbConnection;
            service.reportsFolderPath = reportsFolderPath;
            service.parent = parent;

            // Set up the Host information for Self Hosting
            service.selfHost = new ServiceHost(service, baseAddress);
            service.selfHost.AddServiceEndpoint(typeof(IEMSWCFService), new BasicHttpBinding(), "");

            // Enable Metadata exchange
            var smb = new System.ServiceModel.Description.ServiceMetadataBehavior
            {
                HttpGetEnabled = true
            };
            service.selfHost.Description.Behaviors.Add(smb);
            // Start the Service
            service.selfHost.Open();
            // Mono's ServiceHost.Open leaves a transaction of its own as this thread's ambient
            // transaction (.NET Framework leaves none): the database connections the caller opens
            // next would enlist in it and keep their locks.
            System.Transactions.Transaction.Current = null;

            return service;
        }

        /// <summary>
        /// Private Method to Send an eMail
        /// </summary>
        /// <param name="subject">eMail Subject</param>
        /// <param name="body">eMail Body</param>
        /// <param name="addresses">Recipients</param>
        /// <returns>Whether the attempt was successful per Resource Manager</returns>
        private WcfCallStatus SendEmail(string subject, string body, List<string> addresses, bool isTest)
        {
            var status = new WcfCallStatus();
            var mail = new ZALVERO.ReportInterface.CReportEMail(dbConnection);
            var attachments = new CEmailAttachments();
            var recipientsByUserGroup = new List<int>();
            var result = mail.SendEmail(subject, body, attachments, addresses, recipientsByUserGroup, 0, isTest, false);
            status.Failed = !result.result;
            status.Message = result.message;

            return status;

        }

        /// <summary>
        /// WCF Implementation to Send an eMail
        /// </summary>
        /// <param name="addresses">Recipients</param>
        /// <param name="subject">eMail Subject</param>
        /// <param name="body">eMail Body</param>
        /// <returns>Whether the attempt was successful per Resource Manager</returns>
        public WcfCallStatus SendEmail(List<string> addresses, string subject, string body)
        {
            String subjectLog = subject.Length > 100 ? subject.Substring(0, 97) + "..." : subject;
            CAlarmNotificationsHandlerLib.WriteEmailLogEntry(dbConnection, string.Format(locRM.GetString("BeforeSendOutgoingEmail"), subjectLog, string.Join(", ", addresses)),
                                                                           string.Format(locRM.GetString("BeforeSendOutgoingEmail", CultureInfo.InvariantCulture), subjectLog, string.Join(", ", addresses)));

            var status = SendEmail(subject, body, addresses, false);
            if (status.Failed)
            {
                String messageLog = status.Message.Length > 120 ? status.Message.Substring(0, 117) + "..." : status.Message;
                foreach (string email in addresses)
                {

                    CAlarmNotificationsHandlerLib.WriteEmailLogEntry(dbConnection, string.Format(locRM.GetString("OutGoingEmailFailedLog"), subjectLog, email, messageLog),
                                                                                   string.Format(locRM.GetString("OutGoingEmailFailedLog", CultureInfo.InvariantCulture), subjectLog, email, messageLog));
                }
            }
            else
            {
                String bodyLog = body.Length > 120 ? body.Substring(0, 117) + "..." : body;
                foreach (string email in addresses)
                {
                    CAlarmNotificationsHandlerLib.WriteEmailLogEntry(dbConnection, string.Format(locRM.GetString("OutGoingEmailLog"), subjectLog, email, bodyLog),
                                                                                   string.Format(locRM.GetString("OutGoingEmailLog", CultureInfo.InvariantCulture), subjectLog, email, bodyLog));
                }
            }

            return status;
        }

        /// <summary>
        /// WCF Implementation to Send a Test eMail
        /// </summary>
        /// <param name="emailAddress">Test eMail Recipient</param>
        /// <returns>Whether the attempt was successful per Resource Manager</returns>
        public WcfCallStatus SendTestEmail(string emailAddress)
        {
            var recipients = new List<string>();
            recipients.Add(emailAddress);
            string body = string.Format(locRM.GetString("OutgoingTestEmail"), Environment.NewLine, locRM.GetString("TestEmailCode"));
            CAlarmNotificationsHandlerLib.WriteEmailLogEntry(dbConnection, string.Format(locRM.GetString("BeforeSendOutgoingTestEmail"), string.Join(", ", recipients)),
                                                                           string.Format(locRM.GetString("BeforeSendOutgoingTestEmail", CultureInfo.InvariantCulture), string.Join(", ", recipients)));

            var status = SendEmail(locRM.GetString("TestEmail"), body, recipients, true);
            if (status.Failed)
            {
                CAlarmNotificationsHandlerLib.WriteEmailLogEntry(dbConnection, string.Format(locRM.GetString("OutgoingTestEmailFailedLog"), emailAddress, DateTime.UtcNow.ToString("dd-MMM-yyyy HH:mm:ss", CultureInfo.InvariantCulture)),
                                                                               string.Format(locRM.GetString("OutgoingTestEmailFailedLog", CultureInfo.InvariantCulture), emailAddress, DateTime.UtcNow.ToString("dd-MMM-yyyy HH:mm:ss", CultureInfo.InvariantCulture)));

                return status;
            }

            CAlarmNotificationsHandlerLib.WriteEmailLogEntry(dbConnection, string.Format(locRM.GetString("OutgoingTestEmailLog"), emailAddress, DateTime.UtcNow.ToString("dd-MMM-yyyy HH:mm:ss", CultureInfo.InvariantCulture)),
                                                                           string.Format(locRM.GetString("OutgoingTestEmailLog", CultureInfo.InvariantCulture), emailAddress, DateTime.UtcNow.ToString("dd-MMM-yyyy HH:mm:ss", CultureInfo.InvariantCulture)));

            return status;
        }

        /// <summary>
        /// WCF Implementation to Run a Report now
        /// </summary>
        /// <param name="customReportID">Custom Report ID</param>
        /// <param name="customReportType">Custom Report Type</param>
        /// <returns>Whether the attempt was successful, plus message</returns>
        public WcfCallStatus RunReportNow(int customReportID, int customReportType)
        {
            return RunDatabaseReportNow(null, customReportID, customReportType);
        }

        /// <summary>
        /// WCF Implementation to Run a Report now from another database
        /// </summary>
        /// <param name="database">Database to Run the Report from</param>
        /// <param name="customReportID">Custom Report ID</param>
        /// <param name="customReportType">Custom Report Type</param>
        /// <returns>Whether the attempt was successful, plus message</returns>
        public WcfCallStatus RunDatabaseReportNow(string database, int customReportID, int customReportType)
        {
            var status = new WcfCallStatus();

            CReportHandler reportHandler;
            if (String.IsNullOrWhiteSpace(database))
            {
                reportHandler = new CReportHandler(dbConnection, true);
            }
            else
            {
                try
                {
                    reportHandler = new CReportHandler(ConnectionString(database), true);
                }
                catch (ArgumentException e)
                {
                    CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 26200);
                    status.Failed = true;
                    status.Message = "Error creating database connection; see Event Log for details.";
                    return status;
                }
            }

            // Run the report on a new thread or it hogs all the WCF handling of the Service because 
            // Report Runs are blocking - when a report is requested a new thread is created to 
            // handle the report so that the Service can respond to the WCF call and the Reporting Thread can do its work
            var reporter = new Thread(() => reportHandler.RunReportNow(customReportID, customReportType))
            {
                CurrentCulture = culture,
                CurrentUICulture = culture
            };
            reporter.Start();
            status.Failed = false;
            status.Message = "Requested report is being generated. Please check Reports Folder for generated reports; This may take some time";
            return status;
        }

        /// <summary>
        /// WCF Implementation to Get the list of installed printers
        /// </summary>        
        public List<string> Printers()
        {
            try
            {
                var printerList = new List<string>();
                foreach (string printer in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                {
                    printerList.Add(printer);
                }

                return printerList;
            }
            catch (System.ComponentModel.Win32Exception exception)
            {
                CLogIF.WriteDebugLine(exception.Message);
            }

            return new List<string>();
        }

        /// <summary>
        /// WCF Implementation to send a print test to a device group print
        /// </summary>
        /// <param name="idGroup">Device Group ID to print to</param>
        public WcfCallStatus DeviceGroupPrintTest(int idGroup)
        {
            var result = new WcfCallStatus();

            var printer = DataAccess.PrinterFromDiviceGroup(dbConnection, idGroup);
            if (String.IsNullOrWhiteSpace(printer))
            {
                result.Failed = true;
                result.Message = locRM.GetString("NoDeviceGroupPrinter");
                return result;
            }

            var textLines = new List<LINETEXT>
            {
                new LINETEXT(String.Format(locRM.GetString("TestPrintMsg"), DataAccess.DeviceGroup(dbConnection,idGroup)),new System.Drawing.Font("Arial", 16, System.Drawing.FontStyle.Regular))
            };
            var printTest = new TestPrint(textLines, printer);

            var timeout = DateTime.Now.AddMinutes(1);
            while (DateTime.Now < timeout && !printTest.Finished)
            {
                System.Threading.Thread.Sleep(50);
            }

            if (printTest.Finished)
            {
                result.Message = printTest.ResultMessage;
            }
            else
            {
                result.Message = printTest.PrinterStatus();
            }

            result.Failed = !printTest.Finished || !printTest.Printed;
            return result;
        }

        /// <summary>
        /// WCF Implementation to Get the list of report files
        /// </summary> 
        /// <param name="start">Start date of report filter</param>  
        /// <param name="end">End date of report filer</param>        
        public List<ReportFile> GetReportFiles(string start, string end)
        {
            var reportFileDetails = new List<ReportFile>();
            try
            {
                DateTime startdate = DateTime.ParseExact(start, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                DateTime enddate = DateTime.ParseExact(end, "yyyy-MM-dd", CultureInfo.InvariantCulture);

                if (Directory.Exists(reportsFolderPath))
                {
                    var dir = new DirectoryInfo(reportsFolderPath);
                    foreach (var file in dir.GetFiles()
                        .Where(file => (file.Extension.Equals(".pdf", StringComparison.OrdinalIgnoreCase)
                            || file.Extension.Equals(".CSV", StringComparison.OrdinalIgnoreCase)
                            || file.Extension.Equals(".rtf", StringComparison.OrdinalIgnoreCase))
                                && (file.CreationTime >= startdate && file.CreationTime <= enddate.AddDays(1))).OrderByDescending(o => o.CreationTime).ToArray())
                    {
                        var reportFileDetail = new ReportFile();
                        reportFileDetail.FileDirectory = file.Directory.FullName;
                        reportFileDetail.FileFullPath = file.FullName;
                        reportFileDetail.FileName = Path.GetFileNameWithoutExtension(file.FullName);
                        reportFileDetail.FileType = file.Extension;
                        reportFileDetail.FileSize = file.Length;
                        reportFileDetail.CreatedOn = file.CreationTime.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
                        reportFileDetail.CreatedOnUtc = file.CreationTimeUtc.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
                        reportFileDetails.Add(reportFileDetail);
                    }
                }

                return reportFileDetails;
            }
            catch (System.ArgumentNullException)
            {
                CLogIF.WriteEventLogEntry("Specified start or end date is null", EventLogEntryType.Warning, 26201);
                return reportFileDetails;
            }
        }

        /// <summary>
        /// WCF Implementation to Create the Archive User in the specified database.
        /// This will fail if there are already Users in the Users table other than the user in the id field
        /// </summary>
        /// <param name="database">Database to action</param>
        /// <param name="idUser">User ID to become Archive User</param>
        public WcfCallStatus CreateArchiveUser(string database, int idUser)
        {
            var result = new WcfCallStatus();

            string connection;
            try
            {
                connection = ConnectionString(database);
            }
            catch (ArgumentException e)
            {
                ServiceLogging.CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 26202);
                result.Failed = true;
                result.Message = "Error creating database connection; see Event Log for details.";
                return result;
            }

            if (!DataAccess.ReseedUsersTable(connection, idUser - 1))
            {
                result.Failed = true;
                result.Message = "Database table Reseed failed.";
            }
            else if (!DataAccess.CreateArchiveUser(connection))
            {
                result.Failed = true;
                result.Message = "Create Archive User failed.";
            }
            else
            {
                result.Failed = false;
                result.Message = "Archive User created.";
            }

            return result;
        }

        /// <summary>
        /// Returns a new connection string for the specified database
        /// </summary>
        /// <param name="database">New database to be included in connection string</param>
        /// <returns>New database connection string</returns>
        private string ConnectionString(string database)
        {
            var builder = new SqlConnectionStringBuilder(dbConnection)
            {
                InitialCatalog = database
            };
            return builder.ConnectionString;
        }

        /// <summary>
        /// WCF Implementation to Send a Test SMS
        /// </summary>
        /// <returns>Whether the attempt was successful, plus message</returns>
        public WcfCallStatus SendTestSMS(string contact)
        {
            var status = new WcfCallStatus();
            string body = string.Format(locRM.GetString("OutgoingTestSMS_ID"), Environment.NewLine, locRM.GetString("TestSMSCode"));
            status.Message = alarmsHandlerLib.AlarmNotificationsHandlerLib.SendTestSMS(contact, body, string.Format(locRM.GetString("TestMessageType")));
            status.Failed = !status.Message.Contains("SMS has been placed");
            return status;
        }

        /// <summary>
        /// WCF Implementation to get the License Information
        /// </summary>
        public LicenseResponse GetLicense()
        {
            return FeatureAuthorisation.GetLicenseResponse();
        }

        /// <summary>
        /// WCF Implementation to Encrypt a given string
        /// </summary>
        /// <param name="plaintext">string to Encrypt</param>
        public WcfCallStatus Encrypt(string plaintext)
        {
            bool failed = false;
            string ret = String.Empty;

            try
            {
                ret = Encryption.TelleraEncrypt(plaintext);
            }
            catch (ArgumentException e)
            {
                failed = true;
                ret = e.Message;
            }

            return new WcfCallStatus { Failed = failed, Message = ret };
        }

        ///<summary>
        ///Releases the Service Host
        ///</summary>
        public void Dispose()
        {
            Dispose(true);
            // This object was disposed by the user, so there isn't a need
            // to call the finalizer before >this< object is deleted.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Internal Dispose Method that als handles Management of finalization.
        /// Implements the Standard Dispose Pattern.
        /// </summary>
        /// <param name="disposing">True when the Service calls Dispose, otherwise false</param>
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Prevents reentrant calling of this method when called by management code.
                disposed = true;

                if (selfHost != null)
                {
                    if (selfHost.State == CommunicationState.Opened || selfHost.State == CommunicationState.Opening)
                    {
                        // We want the service to Stop immediately
                        selfHost.Abort();
                    }
                }
                selfHost = null;
            }
        }

        private static CultureInfo culture;
        private ResourceManager locRM = new ResourceManager("ZALVERO.AlarmNotificationsHandlerLib.AlarmNotificationsHandlerStrings", typeof(CAlarmNotificationsHandlerLib).Assembly);

        /// <summary>
        /// Instance fields
        /// </summary>
        private bool disposed = false;
        private string dbConnection;
        private string reportsFolderPath;
        private string parent;
        private System.ServiceModel.ServiceHost selfHost;
        private CAlarmsHandlerLib alarmsHandlerLib;

    }
}
