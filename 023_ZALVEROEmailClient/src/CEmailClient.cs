/*
 * Wraps a MailKit IMAP or POP3 client, picked by the flag given to the constructor, to read
 * messages newer than a given time. Connect creates the client, connects and authenticates it, and
 * stores it in Client. GetMessages then passes it to the IMAP or POP3 reader. Close or Dispose
 * releases the client and sets Client back to null. Connect logs and rethrows its handled errors,
 * while GetMessages logs its handled errors and returns an empty list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Net.Pop3;
using MailKit.Search;
using MailKit.Security;
using MimeKit;
using MimeKit.Utils;
using ServiceLogging;

namespace ZALVERO.EmailClient
{
    public class CEmailClient : IDisposable
    {
        /// <summary>
        /// Set on the first Dispose(bool) call so that later calls do nothing.
        /// </summary>
        private bool bDisposed;
        /// <summary>
        /// Chooses whether Connect creates an ImapClient (true) or a Pop3Client (false).
        /// </summary>
        private bool bIMAP;
        /// <summary>
        /// Null until Connect succeeds, and null again after Close, Dispose or a failed Connect.
        /// </summary>
        private IMailService Client { get; set; }

        public CEmailClient(bool bIMAP)
        {
            this.bIMAP = bIMAP;
        }

        public void Close()
        {
            // Disconnects only a connected client, but disposes and clears any non-null client, so
            // a second call does nothing.
            if (null != Client)
            {
                if (Client.IsConnected)
                {
                    lock (Client.SyncRoot)
                    {
                        Client.Disconnect(true);
                    }
                }

                Client.Dispose();
                Client = null;
            }
        }

        public void Connect(string sServer, string sUser, string sPassword, int iPort, TlsOption tls)
        {
            try
            {
                if (bIMAP)
                {
                    // A port of zero or below means "not given", so the port comes from tls for
                    // the chosen protocol.
                    if (iPort < 1)
                        iPort = tls.GetDefaultPort(MailProtocol.Imap);
                    Client = new ImapClient();
                }
                else
                {
                    if (iPort < 1)
                        iPort = tls.GetDefaultPort(MailProtocol.Pop3);
                    Client = new Pop3Client();
                }

                Client.Connect(sServer, iPort, tls.ToSecureSocketOption());
                // Removing XOAUTH2 keeps the user-and-password Authenticate call from trying the
                // OAuth2 mechanism the server offers.
                Client.AuthenticationMechanisms.Remove("XOAUTH2");
                Client.Authenticate(sUser, sPassword);
            }
            catch (AuthenticationException ex)
            {
                // Closing before rethrowing leaves Client null, so a later GetMessages returns an
                // empty list instead of using a half-open connection.
                Close();
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 33005);
                throw ex;
            }
            catch (ObjectDisposedException exDisposed)
            {
                Close();
                CLogIF.WriteEventLogEntry(exDisposed.Message, EventLogEntryType.Error, 33005);
                throw exDisposed;
            }
            catch (ProtocolException ex)
            {
                Close();
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 33005);
                throw ex;
            }
        }

        public List<MimeMessage> GetMessages(DateTime dtFrom)
        {
            try
            {
                List<MimeMessage>
                    messages = new List<MimeMessage>();

                // With no client, the empty list is logged and returned.
                if (!(null == Client))
                {
                    if (Client is ImapClient)
                        messages = GetImapMessages(Client as ImapClient, dtFrom);
                    else if (Client is Pop3Client)
                        messages = GetPop3Messages(Client as Pop3Client, dtFrom);
                }

                // If the POP3 reader returns null for a disconnected client, messages.Count throws
                // NullReferenceException, and the handler below turns that into an empty list.
                CLogIF.WriteDebugLine(messages.Count + " incoming messages read from mail server.");
                return messages;
            }
            catch (AuthenticationException ex)
            {
                // Authentication, I/O and protocol errors close the connection; null-reference and
                // disposed-object errors only log.
                Close();
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 33008);
                return new List<MimeMessage>();
            }
            catch (System.IO.IOException ex)
            {
                Close();
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 33008);
                return new List<MimeMessage>();
            }
            catch (NullReferenceException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 33008);
                return new List<MimeMessage>();
            }
            catch (ObjectDisposedException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 33008);
                return new List<MimeMessage>();
            }
            catch (ProtocolException ex)
            {
                Close();
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 33008);
                return new List<MimeMessage>();
            }
        }

        private List<MimeMessage> GetImapMessages(ImapClient client, DateTime from)
        {
            List<MimeMessage>
                messages = new List<MimeMessage>();

            // The lock on SyncRoot keeps other threads that share this client from interleaving
            // commands with the open, search and fetch steps.
            lock (client.SyncRoot)
            {
                // The inbox is opened read-only because this reader only fetches messages and
                // changes nothing in the folder.
                client.Inbox.Open(FolderAccess.ReadOnly);
                foreach (var uid in client.Inbox.Search(SearchQuery.DeliveredAfter(from)))
                    messages.Add(client.Inbox.GetMessage(uid));
            }

            return messages;
        }

        private List<MimeMessage> GetPop3Messages(Pop3Client client, DateTime from)
        {
            if (!client.IsConnected) return null;

            List<MimeMessage> messages = new List<MimeMessage>();

            lock (client.SyncRoot)
            {
                // With TOP, only headers are fetched first, and the full message is downloaded
                // only when its Date header passes the test. A message whose Date header is
                // missing or can't be parsed is skipped.
                if (client.Capabilities.HasFlag(Pop3Capabilities.Top))
                {
                    for (int i = 0; i < client.Count; i++)
                    {
                        var headers = client.GetMessageHeaders(i);
                        DateTimeOffset offset;
                        if (DateUtils.TryParse(headers[HeaderId.Date], out offset))
                        {
                            // The comparison is strict: with from = 10:00, a message dated exactly
                            // 10:00 is left out and one dated 10:01 is kept.
                            if (offset > from)
                            {
                                var message = client.GetMessage(i);
                                messages.Add(message);
                            }
                        }
                    }
                }
                else
                {
                    // Without TOP, every message on the server is downloaded before its date is
                    // checked.
                    for (int i = 0; i < client.Count; i++)
                    {
                        var message = client.GetMessage(i);
                        if (message.Date > from)
                            messages.Add(message);
                    }
                }
            }

            return messages;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void Dispose(bool bDisposing)
        {
            if (!bDisposed)
            {
                bDisposed = true;
                // Unlike Close, this disposes the client without a Disconnect call, and only when
                // called with true.
                if (bDisposing)
                {
                    if (null != Client)
                    {
                        Client.Dispose();
                        Client = null;
                    }
                }
            }
        }
    }
}
