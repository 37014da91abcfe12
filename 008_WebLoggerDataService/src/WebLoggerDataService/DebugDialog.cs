/*
 * Runs the data service's worker objects inside a Windows Forms dialog and adds buttons that
 * encrypt and decrypt text with Encryption.TelleraEncrypt/TelleraDecrypt. The constructor reads
 * the connection string, culture, client address and HTTP port from the settings XML. It then
 * builds the alarm, schedule, XML, collector, report, WCF and device handlers, all on that one
 * connection string, and writes a start or shutdown entry to the activity log. Closing the form
 * disposes those handlers. The buttons read, decrypt, re-encrypt and save the value stored in
 * metersettings under 'Power', meter 0.
 */
using System;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using TELLERA.Encryption;
using ZALVERO.AlarmsHandlerLib;
using ZALVERO.NotionDevicesLib;
using ZALVERO.ReportHandlerLib;
using ZALVERO.WCFService;
using ZALVERO.WebLogDatabaseTypes;
using ServiceLogging;
using System.Data.SqlClient;

namespace WebLoggerDataService
{
    public class DebugDialog : Form
    {
        /// <summary>
        /// Created first in the constructor because the XML handler, the WCF service and the device
        /// library all take it as an argument.
        /// </summary>
        private CAlarmsHandlerLib m_AlarmsNotificationsHandler;
        private CReportHandler m_ReportsHandler;
        private DeviceSyncService m_SchedulesHandler;
        private DataCollector m_EmailHandler;
        private CXMLDataHandler m_XMLDataHandler;
        private EMSWCFService m_EMSWCFService;
        private NotionDevicesLib m_NotionDevicesLib;
        private CGprsCollector m_GprsCollector;
        private Cr2Ethernet m_r2Ethernet;
        /// <summary>
        /// Stays null when the settings file is missing or has no ConnectionString element, and
        /// every handler is then built with null.
        /// </summary>
        private string m_ConnectionString;
        /// <summary>
        /// Used as the WCF HTTP port when the settings file has no HttpPort element.
        /// </summary>
        private int m_WCFEmailHttpPort = 8083;
        private string m_WCFEmailClientBaseAddress = string.Empty;

        private System.ComponentModel.IContainer components = null;
        private Label lblDecryptedConnectionString;
        private Button btnConnectioNSTring;
        private Label lblDecryptedConnectionString2;
        private Button button1;
        private Button button3;
        private Button button2;
        private TextBox txtNewConn;
        private Button btnDecrypt;
        private TextBox txtDecrypted;
        private TextBox txtEncryptedInput;
        private TextBox txtEncrypted;
        private TextBox txtClear;
        private Button btnEncrypt;
        private Button button4;

        public DebugDialog()
        {
            // Controls are created before the settings are read, so the form exists even when the
            // try block below fails.
            InitializeComponent();

            ResourceManager rm = new ResourceManager("ObviVan.ObviVanStrings", typeof(ObviVan).Assembly);
            XmlReader xmlReader;
            try
            {
                // Paired with CLogIF.Dispose in DebugDialog_FormClosing.
                CLogIF.StartDebug();

                // The adapter is created and disposed around the settings read but is not
                // otherwise used in this block.
                using (WebLoggerTableAdapters.dbloggerserviceTableAdapter adaptor = new WebLoggerTableAdapters.dbloggerserviceTableAdapter())
                {
                    // The existence check names "ObviVan.xml" directly, while the open call
                    // uses SETTINGS_FILE. Both must name the same file, or the open can throw
                    // FileNotFoundException, which neither catch block handles.
                    if (File.Exists((AppPaths.ReportFolderPath + ObviVan.SETTINGS_CSDPATH) + "ObviVan.xml"))
                    {
                        using (FileStream readStream = File.Open(AppPaths.ReportFolderPath + ObviVan.SETTINGS_CSDPATH + ObviVan.SETTINGS_FILE, FileMode.Open, FileAccess.Read, FileShare.Read))
                        using (xmlReader = XmlReader.Create(readStream))
                        {
                            // ReadElementContentAsString leaves the reader on the node after the
                            // element, so the next lookup first checks whether it is already on
                            // CultureInfo. ReadToFollowing alone would skip an element that comes
                            // right after.
                            if (xmlReader.ReadToDescendant("ConnectionString"))
                            {
                                m_ConnectionString = xmlReader.ReadElementContentAsString();
                            }
                            if ((xmlReader.Name == "CultureInfo") || xmlReader.ReadToFollowing("CultureInfo"))
                            {
                                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(xmlReader.ReadElementContentAsString());
                            }
                            else
                            {
                                // Used when the file exists but has no CultureInfo element after
                                // ConnectionString; by then the reader is at the end, so the steps
                                // below find nothing and the defaults stay.
                                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
                            }
                            // The empty body is deliberate: the condition calls Read until the
                            // reader stands on Client_address or HttpPort, or the document ends,
                            // whichever comes first.
                            do
                            {
                            } while ((xmlReader.Name != "Client_address") && (xmlReader.Name != "HttpPort") && xmlReader.Read());
                            if (xmlReader.Name == "Client_address")
                            {
                                m_WCFEmailClientBaseAddress = xmlReader.ReadElementContentAsString();
                            }
                            // Same current-node check as for CultureInfo, so an HttpPort right
                            // after Client_address is not skipped. Content that is not an integer
                            // throws, and neither catch block below handles it.
                            if ((xmlReader.Name == "HttpPort") || xmlReader.ReadToFollowing("HttpPort"))
                            {
                                m_WCFEmailHttpPort = xmlReader.ReadElementContentAsInt();
                            }
                        }
                    }
                    else
                    {
                        Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
                    }
                    // The UI culture follows the data culture, so resource strings fetched through
                    // rm later use the same language.
                    Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                }
                // Later objects take this handler's methods or the handler itself, so the
                // construction order here must be kept.
                m_AlarmsNotificationsHandler = new CAlarmsHandlerLib(m_ConnectionString, null, IntPtr.Zero, null, null);

                m_SchedulesHandler = new DeviceSyncService(m_ConnectionString);
                m_XMLDataHandler = new CXMLDataHandler(m_AlarmsNotificationsHandler, m_ConnectionString);
                // The collector receives delegates, not objects: notifications go to the schedules
                // handler and payloads to the XML handler, so both must exist before this line.
                m_EmailHandler = new DataCollector(new StatusProvider(m_SchedulesHandler.HandleNotification), new DataHandler(m_XMLDataHandler.ProcessPayload), m_ConnectionString);
                m_ReportsHandler = new CReportHandler(m_ConnectionString, false);

                // The service name is the app domain name cut at its last dot, e.g.
                // "ObviVan.exe" gives "ObviVan"; a name with no dot is used whole.
                m_EMSWCFService = ZALVERO.WCFService.EMSWCFService.Create(m_ConnectionString, m_WCFEmailClientBaseAddress, m_WCFEmailHttpPort, Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName), m_AlarmsNotificationsHandler);

                m_NotionDevicesLib = new NotionDevicesLib(m_ConnectionString, m_AlarmsNotificationsHandler);

                // The GPRS and Ethernet collectors pass payloads to the same ProcessPayload as the
                // email collector.
                m_GprsCollector = new CGprsCollector(new DataHandler(m_XMLDataHandler.ProcessPayload), m_ConnectionString);
                m_r2Ethernet = new Cr2Ethernet(new DataHandler(m_XMLDataHandler.ProcessPayload), m_ConnectionString);
                CLogIF.WriteEventLogEntry(Properties.Resources.TELLERA_DataServiceStarted, System.Diagnostics.EventLogEntryType.Information, 100);
                // A saved shutdown time chooses the message: with the file, both the localized and
                // the invariant text carry that time; without it, the "was started" text is
                // logged. Both branches pass the Shutdown event id and -1 for the last three
                // arguments.
                if (File.Exists(AppPaths.ReportFolderPath + ObviVan.SETTINGS_CSDPATH + ObviVan.LAST_SHUTDOWN_TIME_FILE))
                {
                    DateTime shutdown;
                    XmlSerializer timeStampSerializer = new XmlSerializer(typeof(DateTime));
                    using (StreamReader sr = File.OpenText(AppPaths.ReportFolderPath + ObviVan.SETTINGS_CSDPATH + ObviVan.LAST_SHUTDOWN_TIME_FILE))
                    {
                        shutdown = (DateTime)timeStampSerializer.Deserialize(sr);
                    }
                    CommonDataAccess.ActivityLogEntry(m_ConnectionString, String.Format(rm.GetString("DataConcentratorWasShutDown"), shutdown.ToString("dd-MM-yyy hh:mm:ss")), String.Format(rm.GetString("DataConcentratorWasShutDown", System.Globalization.CultureInfo.InvariantCulture), shutdown.ToString("dd-MM-yyy hh:mm:ss", System.Globalization.CultureInfo.InvariantCulture)), DateTime.UtcNow, rm.GetString("DataService"), (int)TELLERA.EventLogData.EventLogEvents.Shutdown, -1, -1, -1);
                }
                else
                {
                    CommonDataAccess.ActivityLogEntry(m_ConnectionString, rm.GetString("DataConcentratorWasStarted"), rm.GetString("DataConcentratorWasStarted", System.Globalization.CultureInfo.InvariantCulture), DateTime.UtcNow, rm.GetString("DataService"), (int)TELLERA.EventLogData.EventLogEvents.Shutdown, -1, -1, -1);
                }
            }
            catch (System.Security.SecurityException se)
            {
                // Only security and access errors are caught and logged; any other exception
                // leaves the constructor, and fields not yet assigned stay null.
                CLogIF.WriteEventLogEntry(se.Message, System.Diagnostics.EventLogEntryType.Error, 100);
            }
            catch (UnauthorizedAccessException ue)
            {
                CLogIF.WriteEventLogEntry(ue.Message, System.Diagnostics.EventLogEntryType.Error, 100);
            }
        }

        private void DebugDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The null-conditional calls let closing work after a constructor that failed part
            // way. The WCF service object is not disposed here.
            m_EmailHandler?.Dispose();
            m_AlarmsNotificationsHandler?.Dispose();
            m_XMLDataHandler?.Dispose();
            m_SchedulesHandler?.Dispose();
            m_ReportsHandler?.Dispose();
            m_NotionDevicesLib?.Dispose();
            m_GprsCollector?.Dispose();
            m_r2Ethernet?.Dispose();
            // Closes the logging that StartDebug opened in the constructor.
            CLogIF.Dispose();
        }

        private void btnEncrypt_Click(object sender, EventArgs e)
        {
            // Encrypt and decrypt work only on the text boxes; nothing is read from or written to
            // the database.
            txtEncrypted.Text = Encryption.TelleraEncrypt(txtClear.Text);
        }

        private void btnDecrypt_Click(object sender, EventArgs e)
        {
            txtDecrypted.Text = Encryption.TelleraDecrypt(txtEncryptedInput.Text);
        }

        private void btnConnectioNSTring_Click(object sender, EventArgs e)
        {
            using (SqlConnection sqlConn = new SqlConnection(m_ConnectionString))
            {
                using (SqlCommand sqlCmd = new SqlCommand("select metervalue from metersettings where meterdescription = 'Power' and meternumber = 0",sqlConn))
                {
                    sqlConn.Open();
                    using (SqlDataReader rsReader = sqlCmd.ExecuteReader())
                    {
                        // The label is cleared once, then each row with a value assigns it again,
                        // so the last such row decides what is shown; rows whose value is null
                        // leave it unchanged.
                        lblDecryptedConnectionString.Text = "";
                        while (rsReader.Read())
                        {
                            // The query selects only one column, so column 1 is read only when
                            // FieldCount shows that it exists.
                            if (!rsReader.IsDBNull(0) || (rsReader.FieldCount > 1 && !rsReader.IsDBNull(1)))
                            {
                                lblDecryptedConnectionString.Text = "dataConnectionString = ";
                                if (rsReader.IsDBNull(0))
                                {
                                    lblDecryptedConnectionString.Text += "??null??";
                                }
                                else
                                {
                                    // The stored metervalue is treated as ciphertext and shown
                                    // decrypted.
                                    lblDecryptedConnectionString.Text += Encryption.TelleraDecrypt(rsReader.GetString(0));
                                }
                                lblDecryptedConnectionString.Text += Environment.NewLine;
                                if (rsReader.FieldCount > 1 && !rsReader.IsDBNull(1))
                                {
                                    lblDecryptedConnectionString.Text += Encryption.TelleraDecrypt(rsReader.GetString(1));
                                }
                            }
                        }
                    }
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The leading backslash makes this path start at the root of the current drive, not
            // the working folder.
            string xmlPath = "\\dataconfig.xml";
            if (!File.Exists(xmlPath))
            {
                MessageBox.Show(xmlPath + " does not exist !");
                return;
            }
            string config = File.ReadAllText(xmlPath);
            // The whole file is taken as one encrypted string and decrypted in a single call.
            lblDecryptedConnectionString2.Text = Encryption.TelleraDecrypt(config);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            SqlCommand sqlCmd;
            string decryptedConn = string.Empty;
            using (SqlConnection sqlConn = new SqlConnection(m_ConnectionString))
            {
                using (sqlCmd = new SqlCommand("select metervalue from metersettings where meterdescription = 'Power' AND meternumber = 0 and metervalue is not null",sqlConn))
                {
                    sqlConn.Open();
                    // A null result means no row matched; DBNull means a null column, which the
                    // query's "is not null" condition already excludes.
                    object tempstring = sqlCmd.ExecuteScalar();
                    if ((tempstring != null) && !(tempstring is DBNull))
                    {
                        // The query runs a second time, and the string shown comes from this
                        // second call.
                        decryptedConn = (string)sqlCmd.ExecuteScalar();
                    }
                }
            }
            // An empty result clears the box instead of passing an empty string to TelleraDecrypt.
            if (decryptedConn == string.Empty)
            {
                txtNewConn.Text = string.Empty;
                return;
            }
            txtNewConn.Text = Encryption.TelleraDecrypt(decryptedConn);
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // Encryption runs before the database is touched, so an empty or whitespace result
            // saves nothing.
            string encryptedConn = Encryption.TelleraEncrypt(txtNewConn.Text);
            if (string.IsNullOrWhiteSpace(encryptedConn))
            {
                return;
            }
            using (SqlConnection sqlConn = new SqlConnection(m_ConnectionString))
            {
                using (SqlCommand sqlCmd = new SqlCommand("Select COUNT(*) From metersettings where meterdescription = 'Power' and meternumber = 0", sqlConn))
                {
                    sqlConn.Open();
                    // COUNT(*) comes back as an int, so the cast holds. Any matching row leads to
                    // an update of all matching rows; none leads to an insert.
                    if ((int)sqlCmd.ExecuteScalar() > 0)
                    {
                        sqlCmd.CommandText = "Update metersettings set metervalue = @metervalue where meterdescription = 'Power' and meternumber = 0";
                    }
                    else
                    {
                        // The insert gives six values by position with no column list, so they
                        // must match the table's column order.
                        sqlCmd.CommandText = "Insert INTO metersettings Values ('Power',0,1,0,@metervalue,-1)";
                    }
                    // The parameter is added after CommandText is replaced, so whichever statement
                    // was chosen gets it.
                    sqlCmd.Parameters.AddWithValue("@metervalue", encryptedConn);
                    sqlCmd.ExecuteNonQuery();
                }
            }
        }

        private void button4_Click(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose and only when it was
            // created; base.Dispose always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls use fixed pixel positions at a 6x13 font scale. Every Click handler and the
        /// FormClosing handler are attached here, so the handlers are disposed on close only
        /// because of this wiring.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblDecryptedConnectionString = new Label();
            this.btnConnectioNSTring = new Button();
            this.lblDecryptedConnectionString2 = new Label();
            this.button1 = new Button();
            this.button3 = new Button();
            this.button2 = new Button();
            this.txtNewConn = new TextBox();
            this.btnDecrypt = new Button();
            this.txtDecrypted = new TextBox();
            this.txtEncryptedInput = new TextBox();
            this.txtEncrypted = new TextBox();
            this.txtClear = new TextBox();
            this.btnEncrypt = new Button();
            this.button4 = new Button();
            this.SuspendLayout();
            //
            // lblDecryptedConnectionString
            //
            this.lblDecryptedConnectionString.AutoSize = true;
            this.lblDecryptedConnectionString.Location = new Point(364, 376);
            this.lblDecryptedConnectionString.Name = "lblDecryptedConnectionString";
            this.lblDecryptedConnectionString.Size = new Size(35, 13);
            this.lblDecryptedConnectionString.TabIndex = 15;
            this.lblDecryptedConnectionString.Text = "label";
            //
            // btnConnectioNSTring
            //
            this.btnConnectioNSTring.Location = new Point(269, 371);
            this.btnConnectioNSTring.Name = "btnConnectioNSTring";
            this.btnConnectioNSTring.Size = new Size(88, 23);
            this.btnConnectioNSTring.TabIndex = 14;
            this.btnConnectioNSTring.Text = "Connection string";
            this.btnConnectioNSTring.UseVisualStyleBackColor = true;
            this.btnConnectioNSTring.Click += new EventHandler(this.btnConnectioNSTring_Click);
            //
            // lblDecryptedConnectionString2
            //
            this.lblDecryptedConnectionString2.AutoSize = true;
            this.lblDecryptedConnectionString2.Location = new Point(127, 376);
            this.lblDecryptedConnectionString2.Name = "lblDecryptedConnectionString2";
            this.lblDecryptedConnectionString2.Size = new Size(35, 13);
            this.lblDecryptedConnectionString2.TabIndex = 13;
            this.lblDecryptedConnectionString2.Text = "label";
            //
            // button1
            //
            this.button1.Location = new Point(46, 371);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 12;
            this.button1.Text = "Config file";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            //
            // button3
            //
            this.button3.Location = new Point(541, 444);
            this.button3.Name = "button3";
            this.button3.Size = new Size(86, 23);
            this.button3.TabIndex = 11;
            this.button3.Text = "Save";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click);
            //
            // button2
            //
            this.button2.Location = new Point(633, 443);
            this.button2.Name = "button2";
            this.button2.Size = new Size(87, 23);
            this.button2.TabIndex = 10;
            this.button2.Text = "Load";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            //
            // txtNewConn
            //
            this.txtNewConn.Location = new Point(726, 446);
            this.txtNewConn.Name = "txtNewConn";
            this.txtNewConn.Size = new Size(100, 20);
            this.txtNewConn.TabIndex = 9;
            //
            // btnDecrypt
            //
            this.btnDecrypt.Location = new Point(733, 240);
            this.btnDecrypt.Name = "btnDecrypt";
            this.btnDecrypt.Size = new Size(93, 23);
            this.btnDecrypt.TabIndex = 21;
            this.btnDecrypt.Text = "Decrypt";
            this.btnDecrypt.UseVisualStyleBackColor = true;
            this.btnDecrypt.Click += new EventHandler(this.btnDecrypt_Click);
            //
            // txtDecrypted
            //
            this.txtDecrypted.Location = new Point(28, 269);
            this.txtDecrypted.Multiline = true;
            this.txtDecrypted.Name = "txtDecrypted";
            this.txtDecrypted.Size = new Size(817, 85);
            this.txtDecrypted.TabIndex = 20;
            //
            // txtEncryptedInput
            //
            this.txtEncryptedInput.Location = new Point(28, 214);
            this.txtEncryptedInput.Name = "txtEncryptedInput";
            this.txtEncryptedInput.Size = new Size(817, 20);
            this.txtEncryptedInput.TabIndex = 19;
            //
            // txtEncrypted
            //
            this.txtEncrypted.Location = new Point(27, 67);
            this.txtEncrypted.Multiline = true;
            this.txtEncrypted.Name = "txtEncrypted";
            this.txtEncrypted.Size = new Size(817, 100);
            this.txtEncrypted.TabIndex = 18;
            //
            // txtClear
            //
            this.txtClear.Location = new Point(27, 12);
            this.txtClear.Name = "txtClear";
            this.txtClear.Size = new Size(817, 20);
            this.txtClear.TabIndex = 17;
            //
            // btnEncrypt
            //
            this.btnEncrypt.Location = new Point(751, 38);
            this.btnEncrypt.Name = "btnEncrypt";
            this.btnEncrypt.Size = new Size(75, 23);
            this.btnEncrypt.TabIndex = 16;
            this.btnEncrypt.Text = "Encrypt";
            this.btnEncrypt.UseVisualStyleBackColor = true;
            this.btnEncrypt.Click += new EventHandler(this.btnEncrypt_Click);
            //
            // button4
            //
            this.button4.Location = new Point(46, 440);
            this.button4.Name = "button4";
            this.button4.Size = new Size(75, 23);
            this.button4.TabIndex = 22;
            this.button4.Text = "Test";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new EventHandler(this.button4_Click);
            //
            // DebugDialog
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(856, 475);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.btnDecrypt);
            this.Controls.Add(this.txtDecrypted);
            this.Controls.Add(this.txtEncryptedInput);
            this.Controls.Add(this.txtEncrypted);
            this.Controls.Add(this.txtClear);
            this.Controls.Add(this.btnEncrypt);
            this.Controls.Add(this.lblDecryptedConnectionString);
            this.Controls.Add(this.btnConnectioNSTring);
            this.Controls.Add(this.lblDecryptedConnectionString2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.txtNewConn);
            this.Name = "DebugDialog";
            this.Text = "DebugDialog";
            this.FormClosing += new FormClosingEventHandler(this.DebugDialog_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
