/*
 * Sends a report email by one of two routes, chosen by settings read from the database on each
 * call. If the Entra settings are enabled, the message goes out through the Graph email service.
 * Otherwise SMTP settings are read from notificationEmailGlobalSettings, a MimeKit message is
 * built and it is sent synchronously. Unless the call is a test, a localized entry and an
 * invariant entry are written to the email log before and after sending. Exceptions are written to
 * the event log under id 28003 and returned as a failed MailResult instead of being rethrown.
 */
using System;
using System.IO;
using System.Linq;
using System.Globalization;
using System.Diagnostics;
using System.Resources;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using ZALVERO.WebLogDatabaseTypes;
using ServiceLogging;
using ZALVERO.EmailClient;
using MimeKit;
using NetSocket = System.Net.Sockets;
using SslHandshakeException = MailKit.Security.SslHandshakeException;
using SmtpCommandException = MailKit.Net.Smtp.SmtpCommandException;
using SmtpProtocolException = MailKit.Net.Smtp.SmtpProtocolException;
using System.Data.SqlClient;

namespace ZALVERO.ReportInterface
{
    /// <summary>
    /// Keeps only the connection string. Settings are re-read on every send, so changed mail
    /// settings apply on the next call without creating a new instance.
    /// </summary>
    public class CReportEMail
    {
        #region "Protected Methods"
        /// <summary>
        /// Sets up the resource manager used to look up the requested string from the resource file. The main assembly is always the
        /// report interface.
        /// </summary>
        protected ResourceManager LocRMRep = new ResourceManager("ZALVERO.ReportInterface.ReportInterfaceStrings", typeof(ReportInterface.CReport).Assembly);
        #endregion

        #region "Fields"
        /// <summary>
        /// Used both for the settings queries and for every email log write.
        /// </summary>
        private string sDBConnection;
        /// <summary>
        /// Holds the most recent non-null output line passed to OutputHandler.
        /// </summary>
        private string sWebSvcUtilsResult;
        #endregion

        #region "Private static Fields"
        protected static System.Globalization.CultureInfo cultureInfo;
        #endregion

        #region "Constructor"
        public CReportEMail(string sDBConnection)
        {
            this.sDBConnection = sDBConnection;
        }
        #endregion "Constructor"

        #region "Methods"

        /// <summary>
        /// Wraps the single attachment in a CEmailAttachments collection and delegates to the main
        /// overload. The MailResult is discarded, so a failure here shows up only as the event log
        /// entry the main overload writes.
        /// </summary>
        public void SendEmail(
            string                  sSubject,
            string                  sBody,
        EMAILATTACHMENT             EmailAttachment,
            List<string>            Addresses,
            List<int>               UserIDs,
            int                     idSite,
            Boolean                 isTest)
        {
            CEmailAttachments EmailAttachments = new CEmailAttachments();
            EmailAttachments.Add(EmailAttachment);

            SendEmail(
                    sSubject,
                    sBody,
                    EmailAttachments,
                    Addresses,
                    UserIDs,
                    idSite,
                    isTest);
        }

        /// <summary>
        /// Sends an email.
        /// </summary>
        /// <param name="sSubject">The subject of the email being sent</param>
        /// <param name="sBody">The text of the email being sent</param>
        /// <param name="EmailAttachments">The list of attachments to send with the email</param>
        /// <param name="Addresses">The list of addresses to send the email to</param>
        /// <param name="UserIDs">The list of the id's of the users we are sending the email to</param>
        /// <param name="idSite">The id of the site to which the users and email belong, used for filtering</param>
        /// <param name="sizeExceeded">A file size limit exceeded tag</param>
        /// <returns>MailResult struct to identify if there is a problem with the mail</returns>
        public MailResult SendEmail(
            string                  sSubject,
            string                  sBody,
            CEmailAttachments       EmailAttachments,
            List<string>            Addresses,
            List<int>               UserIDs,
            int                     idSite,
            Boolean                 isTest,
            Boolean                 sizeExceeded = false)
        {
            // Every exception type ends in one of the catches below, so a failure is never thrown
            // to the caller. The caller must read MailResult.result instead.
            try
            {
            // These settings are read before anything else because EnableEntra decides which
            // branch sends the mail.
            ZALVERO.MSGraphEmailLibrary.EntraSettings entraSettings = ZALVERO.WebLogDatabaseTypes.CommonDataAccess.GetEntraSettings(sDBConnection);

            if(entraSettings.EnableEntra)
            {
                    // The stored secret is encrypted. Decrypting it in place means the same
                    // settings object, passed again to SendEmailAsync below, carries the plain
                    // value.
                    entraSettings.ClientSecret = DecryptString(entraSettings.ClientSecret);
                    ZALVERO.MSGraphEmailLibrary.GraphEmailService graphService = new ZALVERO.MSGraphEmailLibrary.GraphEmailService(entraSettings);
                
                    // Attachments are passed to the Graph service as (stream, file name) pairs.
                    var attachments = new List<(MemoryStream, string)>();
                    foreach (EMAILATTACHMENT Attachment in EmailAttachments)
                        attachments.Add((Attachment.msAttachment, Attachment.sAttachmentName));

                    // Builds the log text from the subject, the current culture's list separator
                    // and the body with line breaks turned into "|". Example with a "," separator:
                    // subject "Daily" and body "A\r\nB\r\n" give "Daily,A|B|", and the next step
                    // trims it to "Daily,A|B". A null body throws here and ends in the general
                    // catch.
                    string sLogMsg = sSubject + System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator + sBody.Replace(Environment.NewLine, "|");
                    if (sLogMsg.Last() == '|')
                    {
                    sLogMsg = sLogMsg.Remove(sLogMsg.Length - 1);
                    }

                    // isTest suppresses only the log entries; the email itself is still sent.
                    if (!isTest)
                    {
                    // The first text uses the current-culture resource and separator, the second
                    // the invariant ones. Both embed the same sLogMsg.
                    WriteEmailLogEntry(LocRMRep.GetString("BeforeSend") + System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator + sLogMsg,
                        LocRMRep.GetString("BeforeSend", System.Globalization.CultureInfo.InvariantCulture) + System.Globalization.CultureInfo.InvariantCulture.TextInfo.ListSeparator + sLogMsg,
                        UserIDs, idSite);
                    }

                    // The async send runs on the thread pool and is blocked on until it finishes.
                    // GetAwaiter().GetResult rethrows the original exception rather than an
                    // AggregateException, so the typed catches below still match.
                    var task = Task.Run(() => { return graphService.SendEmailAsync(entraSettings, sSubject, sBody, Addresses, attachments); });
                    task.GetAwaiter().GetResult();

                    if (!isTest)
                    {
                    WriteEmailLogEntry(LocRMRep.GetString("Sent") + System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator + sLogMsg,
                        LocRMRep.GetString("Sent", System.Globalization.CultureInfo.InvariantCulture) + System.Globalization.CultureInfo.InvariantCulture.TextInfo.ListSeparator + sLogMsg,
                        UserIDs, idSite);
                    }
                    // The Graph branch ends here, so the SMTP code below runs only when Entra is
                    // disabled.
                    return new MailResult(true, LocRMRep.GetString("EmailStatus"));
                }

                string smtpHost;
            int smtpPort;
                string fromAddress;
                string bccAddress;
            string smtpUsername;
            string smtpPassword;
                TlsOption tlsOption;

                // Only a single settings row is read from the table.
                using (SqlConnection connection = new SqlConnection(sDBConnection))
            {
                using (SqlCommand command = new SqlCommand("SELECT TOP 1 SMTPServer, fromAddress, BCCAddress, SMTPUsername, SMTPPassword, SMTPOverSSL FROM notificationEmailGlobalSettings", connection))
                {
                    connection.Open();
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // With no settings row, the ArgumentException is caught below and its
                        // message becomes the failed MailResult's message.
                        if (!reader.Read())
                        {
                            throw new ArgumentException("SMTP server settings not added.");
                        }

                        // Host and sender are read without a NULL check, so a NULL in either
                        // throws and falls to the general catch.
                        smtpHost = reader.GetString(0);
                        fromAddress = reader.GetString(1);
                        if (reader.IsDBNull(2))
                        {
                            bccAddress = string.Empty;
                        }
                        else
                        {
                                bccAddress = reader.GetString(2);
                        }

                        if (reader.IsDBNull(3))
                        {
                            smtpUsername = string.Empty;
                        }
                        else
                        {
                            smtpUsername = reader.GetString(3);
                        }

                        // A NULL or empty password means no password; any other value is stored
                        // encrypted and decrypted here.
                        if (reader.IsDBNull(4) || reader.GetString(4) == string.Empty)
                        {
                            smtpPassword = string.Empty;
                        }
                        else
                        {
                            smtpPassword = DecryptString(reader.GetString(4));
                        }
                        // The integer column is cast to TlsOption. It selects the TLS mode and the
                        // default port below.
                        tlsOption = (TlsOption)reader.GetInt32(5);
                    }

                    connection.Close();
                }

                // Modify SMTP settings if required
                if (smtpHost.Contains(':'))
                {
                    // A "host:port" value is split at the first colon. "smtphost:587" gives host
                    // "smtphost" and port 587. "smtphost:abc" fails the parse, so the default port
                    // for the TLS option is used while the host is still trimmed to "smtphost".
                    if (!int.TryParse(smtpHost.Substring(smtpHost.IndexOf(':') + 1), out smtpPort))
                    {
                        smtpPort = tlsOption.GetDefaultPort(MailProtocol.Smtp);
                    }

                    smtpHost = smtpHost.Remove(smtpHost.IndexOf(':'));
                }
                else
                {
                    smtpPort = tlsOption.GetDefaultPort(MailProtocol.Smtp);
                }
            }

                // Email message to be sent
                MimeMessage message = new MimeMessage();

                message.Subject = sSubject;
                // The sender address goes into the Sender header with no display name.
                message.Sender = new MailboxAddress(null, fromAddress);

                if (!string.IsNullOrWhiteSpace(bccAddress))
                {
                    message.Bcc.Add(new MailboxAddress(null, bccAddress));
                }

                // A multipart/mixed body is built: the plain-text part first, then any
                // attachments.
                Multipart body = new Multipart("mixed");

                body.Add(new TextPart(MimeKit.Text.TextFormat.Plain) { Text = sBody });

                // When sizeExceeded is set, every attachment is dropped but the body text is still
                // sent.
                if(!sizeExceeded)
                {
                    foreach (EMAILATTACHMENT Attachment in EmailAttachments)
                    {
                        // The MIME subtype is the text after the last dot, so "report.pdf" becomes
                        // application/pdf. A name with no dot makes LastIndexOf return -1, and the
                        // whole name becomes the subtype.
                        MimeKit.MimePart mime = new MimeKit.MimePart("application", Attachment.sAttachmentName.Substring(Attachment.sAttachmentName.LastIndexOf(".") + 1))
                        {
                            // The attachment stream is wrapped as content and sent base64-encoded
                            // under the given file name.
                            Content = new MimeContent(Attachment.msAttachment, MimeKit.ContentEncoding.Default),

                            ContentDisposition = new ContentDisposition(ContentDisposition.Attachment),
                            ContentTransferEncoding = ContentEncoding.Base64,
                            FileName = Attachment.sAttachmentName
                        };

                        body.Add(mime);
                    }
                }
                
                message.Body = body;

                foreach (string Address in Addresses)
                {
                    message.To.Add(new MailboxAddress(null, Address));
                }

                // Built the same way as the Graph branch log text, including trimming a trailing
                // "|".
                string logMsg = message.Subject + System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator + sBody.Replace(Environment.NewLine, "|");
            if (logMsg.Last() == '|')
            {
                logMsg = logMsg.Remove(logMsg.Length - 1);
            }

            if (!isTest)
            {
                WriteEmailLogEntry(LocRMRep.GetString("BeforeSend") + System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator + logMsg,
                    LocRMRep.GetString("BeforeSend", System.Globalization.CultureInfo.InvariantCulture) + System.Globalization.CultureInfo.InvariantCulture.TextInfo.ListSeparator + logMsg,
                    UserIDs, idSite);
            }

            // Blocks until the SMTP exchange ends. MailKit and socket failures propagate to the
            // catches below.
            SmtpEmailClient.SendEmail(smtpHost, smtpPort, tlsOption, smtpUsername, smtpPassword, message); // Synchronous send
            
            if (!isTest)
                {
                WriteEmailLogEntry(LocRMRep.GetString("Sent") + System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator + logMsg,
                    LocRMRep.GetString("Sent", System.Globalization.CultureInfo.InvariantCulture) + System.Globalization.CultureInfo.InvariantCulture.TextInfo.ListSeparator + logMsg,
                    UserIDs, idSite);
                }

                return new MailResult(true, LocRMRep.GetString("EmailStatus"));
            }
            catch (ArgumentException e)
            {
                // Each specific catch logs only the exception message and returns it with result
                // false.
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 28003);
                return new MailResult(false, e.Message);
            }
            catch (System.Security.Authentication.AuthenticationException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 28003);
                return new MailResult(false, e.Message);
            }
            catch (System.Net.Mail.SmtpException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 28003);
                return new MailResult(false, e.Message);
            }
            catch (SslHandshakeException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 28003);
                return new MailResult(false, e.Message);
            }
            catch (SmtpCommandException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 28003);
                return new MailResult(false, e.Message);
            }
            catch (SmtpProtocolException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 28003);
                return new MailResult(false, e.Message);
            }
            catch (SqlException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 28003);
                return new MailResult(false, e.Message);
            }
            catch (NetSocket.SocketException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 28003);
                return new MailResult(false, e.Message);
            }
            catch (NotSupportedException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 28003);
                return new MailResult(false, e.Message);
            }
            catch (Exception e)
            {
                // The general catch logs the stack trace instead of the message, but the caller
                // still receives the message.
                CLogIF.WriteEventLogEntry(e.StackTrace, EventLogEntryType.Error, 28003);
                return new MailResult(false, e.Message);
            }
        }

        /// <summary>
        /// Decrypts an encypted string.
        /// </summary>
        /// <param name="encryptedText">The text to decrypt</param>
        /// <returns>The decrypted text</returns>
        private string DecryptString(string encryptedText)
        {
            // Used both for the SMTP password and for the Entra client secret.
            return TELLERA.Encryption.Encryption.TelleraDecrypt(encryptedText);
        }

        /// <summary>
        /// Matches the DataReceivedEventHandler signature. Null Data, which marks the end of the
        /// stream, is ignored so that the last real line is kept.
        /// </summary>
        private void OutputHandler(object sendingProcess, DataReceivedEventArgs outLine)
        {
            if (outLine.Data == null)
                return;

            sWebSvcUtilsResult = outLine.Data;
        }

        private void WriteEmailLogEntry(string entryLoc, string entryEng)
        {
            // Writes the localized and the English text through DataAccess using this instance's
            // connection.
            DataAccess.WriteEmailLogEntry(sDBConnection, entryLoc, entryEng);
        }

        private void WriteEmailLogEntry(string entryLoc, string entryEng, List<int> userIDs, int siteID)
        {
            // Same as the shorter overload, but also passes the user ids and site id with the
            // entry.
            DataAccess.WriteEmailLogEntry(sDBConnection, entryLoc, entryEng, userIDs, siteID);
        }

        /// <summary>
        /// Simple struct to return a pass/fail outcome of the email
        /// </summary>
        public struct MailResult
        {
            /// <summary>
            /// True when the send call completed without an exception.
            /// </summary>
            public bool result;
            /// <summary>
            /// The localized EmailStatus text on success, or the caught exception's message on
            /// failure.
            /// </summary>
            public string message;

            public MailResult(bool result, string message)
            {
                this.result = result;
                this.message = message;
            }
        }
        #endregion
    }
}
