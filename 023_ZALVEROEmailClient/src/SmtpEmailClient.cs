/*
 * Sends one MimeMessage over SMTP using MailKit. The TlsOption is mapped to a SecureSocketOptions
 * value by the extension in TlsOption.cs, and the client then connects, logs in when possible,
 * sends and disconnects, in that order. If the message has no From address, its Sender is added to
 * From first, so the caller's message object is changed. Each of the listed MailKit, socket and
 * argument exceptions is written to the event log under one fixed id and then rethrown to the
 * caller. Any other exception type passes through without being logged.
 */
using System;
using MimeKit;
using MailKit.Net.Imap;
using SmtpModel = MailKit.Net.Smtp;
using System.Net.Sockets;
using System.IO;
using MailKit.Security;

namespace ZALVERO.EmailClient
{
    public static class SmtpEmailClient
    {
        /// <summary>
        /// Event id passed with every event-log entry written by SendEmail, so its failures can be
        /// picked out in the log.
        /// </summary>
        private const int LogId = 33055;

        public static void SendEmail(string server, int port, TlsOption tls, string username, string password, MimeMessage message)
        {
            try
            {
                using (var client = new SmtpModel.SmtpClient())
                {
                    // Undefined enum values fall through to SecureSocketOptions.Auto inside the
                    // mapping.
                    SecureSocketOptions option = tls.ToSecureSocketOption();

                    client.CheckCertificateRevocation = false;
                    client.Connect(server, port, option);

                    // Login happens only when the server advertises AUTH after the connect and the
                    // username is not null, empty or whitespace; otherwise the message is sent
                    // without logging in and the password is ignored.
                    if (client.Capabilities.HasFlag(SmtpModel.SmtpCapabilities.Authentication) && !string.IsNullOrWhiteSpace(username))
                    {
                        client.Authenticate(username, password);
                    }
                    if (message.From.Count == 0)
                    {
                        message.From.Add(message.Sender);
                    }
                    client.Send(message);

                    // Disconnect(true) ends the session politely before closing; the using block
                    // disposes the client in every case, including when an exception leaves early.
                    client.Disconnect(true);
                }
            }
            catch (ArgumentException ex)
            {
                // Every catch below does the same thing: it writes only ex.Message as an Error
                // entry with LogId, then throws the same exception object again.
                ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, System.Diagnostics.EventLogEntryType.Error, LogId);
                throw ex;
            }
            catch (AuthenticationException ex)
            {
                ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, System.Diagnostics.EventLogEntryType.Error, LogId);
                throw ex;
            }
            catch (IOException ex)
            {
                ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, System.Diagnostics.EventLogEntryType.Error, LogId);
                throw ex;
            }
            catch (MailKit.ServiceNotAuthenticatedException ex)
            {
                ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, System.Diagnostics.EventLogEntryType.Error, LogId);
                throw ex;
            }
            catch (MailKit.ServiceNotConnectedException ex)
            {
                ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, System.Diagnostics.EventLogEntryType.Error, LogId);
                throw ex;
            }
            catch (SocketException ex)
            {
                ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, System.Diagnostics.EventLogEntryType.Error, LogId);
                throw ex;
            }
            catch (SslHandshakeException ex)
            {
                ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, System.Diagnostics.EventLogEntryType.Error, LogId);
                throw ex;
            }
            catch (MailKit.Net.Smtp.SmtpCommandException ex)
            {
                ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, System.Diagnostics.EventLogEntryType.Error, LogId);
                throw ex;
            }
            catch (MailKit.Net.Smtp.SmtpProtocolException ex)
            {
                ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, System.Diagnostics.EventLogEntryType.Error, LogId);
                throw ex;
            }
        }
    }
}
