/*
 * Starts the Postfix and Dovecot pair at most once per process, on the first read of Endpoints,
 * keeping their temporary folder and ports in static fields under one lock. EnsureStarted writes
 * both configurations into a new folder, starts the servers through a shell, and publishes the
 * ports only once each one accepts connections. MailEndpoints carries those ports as a
 * serializable value, so code in another app domain can send and read mail without MailServer's
 * statics. Stop runs at process exit or domain unload.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Net.Smtp;
using MailKit.Search;
using MailKit.Security;
using MimeKit;

namespace ProductTests
{
    /// <summary>
    /// Real mail servers for the e-mail jobs, run once per test run: Postfix (SMTP on a free port of
    /// 127.0.0.1) accepts every address of the domain example.test and hands it over LMTP to
    /// Dovecot, which keeps each address's mail in its own Maildir and serves it over IMAP and POP3
    /// (other free ports of 127.0.0.1, plaintext login, one password for every mailbox). Both are configured
    /// from files in a new temporary folder; nothing under /etc is used or changed. Debian packages:
    /// postfix, dovecot-imapd, dovecot-pop3d, dovecot-lmtpd.
    /// The servers are stopped when the run ends.
    /// </summary>
    public static class MailServer
    {
        /// <summary>
        /// Only addresses in this domain are accepted as virtual mailboxes; NewAddress builds every
        /// address in it.
        /// </summary>
        public const string Domain = "example.test";
        /// <summary>
        /// Dovecot's static password database accepts this password for any user name, and Read
        /// logs in with it.
        /// </summary>
        public const string Password = "MailPass-1";
        // the mail is delivered to, and read from, the Maildirs as this user (nobody)
        private const int MailUid = 65534;

        /// <summary>
        /// Guards folder and the ports, so concurrent tests start the servers only once and Stop
        /// does not overlap a start.
        /// </summary>
        private static readonly object sync = new object();
        /// <summary>
        /// Null until a start begins and again after Stop; EnsureStarted and Stop test it to tell
        /// whether servers are running.
        /// </summary>
        private static string folder;
        private static int smtpPort;
        private static int imapPort;
        private static int pop3Port;

        /// <summary>The running servers' ports (started on first use), to hand into another app domain.</summary>
        public static MailEndpoints Endpoints
        {
            get
            {
                // Blocks until the servers listen on the first call; later calls return at once
                // because folder is already set.
                EnsureStarted();
                return new MailEndpoints { SmtpPort = smtpPort, ImapPort = imapPort, Pop3Port = pop3Port };
            }
        }

        /// <summary>The servers' logs so far, for a failing test's message.</summary>
        public static string Logs()
        {
            lock (sync)
            {
                if (folder == null)
                    return string.Empty;
                // Joins the Postfix and Dovecot logs, in that order, skipping either one not yet
                // written.
                return string.Join(Environment.NewLine, new[] { "postfix.log", "dovecot.log" }
                    .Select(f => Path.Combine(folder, f)).Where(File.Exists).Select(File.ReadAllText));
            }
        }

        /// <summary>A new mailbox address, unique in this run.</summary>
        public static string NewAddress(string name)
        {
            return name + Guid.NewGuid().ToString("N").Substring(0, 8) + "@" + Domain;
        }

        private static void EnsureStarted()
        {
            lock (sync)
            {
                if (folder != null)
                    return;

                // A fresh folder per run, so leftovers of an earlier run never mix with this one's
                // queue or Maildirs.
                string dir = Path.Combine(Path.GetTempPath(), "mail_" + Guid.NewGuid().ToString("N").Substring(0, 8));
                string postfix = Path.Combine(dir, "postfix");
                string dovecot = Path.Combine(dir, "dovecot");
                string mail = Path.Combine(dir, "mail");
                foreach (string d in new[] { postfix, dovecot, mail, Path.Combine(dir, "queue") })
                    Directory.CreateDirectory(d);
                // Mode 755 lets the daemons, which run as other users, enter the folder and read
                // their configuration.
                Run("chmod", "755 \"" + dir + "\"");
                // Dovecot's userdb gives every user uid 65534, so that uid must own the mail
                // folder to write and read the Maildirs.
                Run("chown", MailUid + ":" + MailUid + " \"" + mail + "\"");

                // LMTP is only used between Postfix and Dovecot; the other three ports are what
                // MailEndpoints connects to.
                int smtp = ObviVanService.FreePort();
                int imap = ObviVanService.FreePort();
                int lmtp = ObviVanService.FreePort();
                int pop3 = ObviVanService.FreePort();

                // Postfix takes Domain only as virtual mailboxes with no local destinations,
                // relays only for loopback clients, hands delivery to Dovecot's LMTP port, and
                // logs to postfix.log, which must lie under maillog_file_prefixes and goes through
                // the postlog service in master.cf.
                File.WriteAllText(Path.Combine(postfix, "main.cf"), string.Join("\n", new[]
                {
                    "compatibility_level = 3.6",
                    "queue_directory = " + dir + "/queue",
                    "data_directory = " + dir + "/data",
                    "mail_owner = postfix",
                    "myhostname = localhost",
                    "mydomain = localdomain",
                    "inet_interfaces = 127.0.0.1",
                    "inet_protocols = ipv4",
                    "mydestination =",
                    "mynetworks = 127.0.0.0/8",
                    "relayhost =",
                    "smtpd_relay_restrictions = permit_mynetworks, reject_unauth_destination",
                    "virtual_mailbox_domains = " + Domain,
                    // every address of the domain exists; Dovecot's LMTP service delivers it
                    "virtual_mailbox_maps = static:ok",
                    "virtual_transport = lmtp:inet:127.0.0.1:" + lmtp,
                    "maillog_file_prefixes = " + dir,
                    "maillog_file = " + dir + "/postfix.log",
                    "alias_maps =",
                    "alias_database =",
                    "disable_dns_lookups = yes",
                    "smtp_dns_support_level = disabled",
                    "biff = no",
                    "",
                }));
                // the services a delivery over LMTP needs, none chrooted
                File.WriteAllText(Path.Combine(postfix, "master.cf"), string.Join("\n", new[]
                {
                    "127.0.0.1:" + smtp + " inet n - n - - smtpd",
                    "pickup unix n - n 60 1 pickup",
                    "cleanup unix n - n - 0 cleanup",
                    "qmgr unix n - n 300 1 qmgr",
                    "rewrite unix - - n - - trivial-rewrite",
                    "bounce unix - - n - 0 bounce",
                    "defer unix - - n - 0 bounce",
                    "trace unix - - n - 0 bounce",
                    "verify unix - - n - 1 verify",
                    "flush unix n - n 1000? 0 flush",
                    "proxymap unix - - n - - proxymap",
                    "proxywrite unix - - n - 1 proxymap",
                    "showq unix n - n - - showq",
                    "error unix - - n - - error",
                    "retry unix - - n - - error",
                    "discard unix - - n - - discard",
                    "lmtp unix - - n - - lmtp",
                    "anvil unix - - n - 1 anvil",
                    "scache unix - - n - 1 scache",
                    "postlog unix-dgram n - n - 1 postlogd",
                    "",
                }));

                // Dovecot accepts any user with Password, maps each to uid 65534 and a Maildir
                // named by the login's local part (%n), and listens on loopback only; the TLS
                // listeners get port 0 so they stay closed, and LMTP uses the port main.cf's
                // virtual_transport names.
                File.WriteAllText(Path.Combine(dovecot, "dovecot.conf"), string.Join("\n", new[]
                {
                    "base_dir = " + dovecot + "/run",
                    "state_dir = " + dovecot + "/state",
                    "log_path = " + dir + "/dovecot.log",
                    "protocols = imap pop3 lmtp",
                    "listen = 127.0.0.1",
                    "ssl = no",
                    "disable_plaintext_auth = no",
                    "auth_mechanisms = plain login",
                    "mail_location = maildir:" + mail + "/%n/Maildir",
                    "first_valid_uid = 1",
                    "passdb {",
                    "  driver = static",
                    "  args = password=" + Password,
                    "}",
                    "userdb {",
                    "  driver = static",
                    "  args = uid=" + MailUid + " gid=" + MailUid + " home=" + mail + "/%n allow_all_users=yes",
                    "}",
                    "service imap-login {",
                    "  inet_listener imap {",
                    "    address = 127.0.0.1",
                    "    port = " + imap,
                    "  }",
                    "  inet_listener imaps {",
                    "    port = 0",
                    "  }",
                    "}",
                    "service pop3-login {",
                    "  inet_listener pop3 {",
                    "    address = 127.0.0.1",
                    "    port = " + pop3,
                    "  }",
                    "  inet_listener pop3s {",
                    "    port = 0",
                    "  }",
                    "}",
                    "service lmtp {",
                    "  inet_listener lmtp {",
                    "    address = 127.0.0.1",
                    "    port = " + lmtp,
                    "  }",
                    "}",
                    "",
                }));

                // Both hooks are registered once, since later starts return early; Stop returns at
                // once when folder is null, so running twice is harmless.
                AppDomain.CurrentDomain.ProcessExit += (s, e) => Stop();
                AppDomain.CurrentDomain.DomainUnload += (s, e) => Stop();
                // Set before the daemons start, so a start that fails midway is still stopped and
                // deleted by the exit hooks.
                folder = dir;

                // These commands return once the daemons run in the background, which is why the
                // ports are polled before they count as started.
                Run("postfix", "-c \"" + postfix + "\" start");
                Run("dovecot", "-c \"" + dovecot + "/dovecot.conf\"");
                WaitForPort(smtp, dir + "/postfix.log");
                WaitForPort(imap, dir + "/dovecot.log");
                WaitForPort(pop3, dir + "/dovecot.log");
                smtpPort = smtp;
                imapPort = imap;
                pop3Port = pop3;
            }
        }

        private static void Stop()
        {
            lock (sync)
            {
                if (folder == null)
                    return;
                // Failures are swallowed because Stop runs from exit and unload handlers, where
                // there is no caller to report them to.
                try
                {
                    Run("dovecot", "-c \"" + folder + "/dovecot/dovecot.conf\" stop");
                    Run("postfix", "-c \"" + folder + "/postfix\" stop");
                    Directory.Delete(folder, true);
                }
                catch (Exception)
                {
                }
                folder = null;
            }
        }

        private static void WaitForPort(int port, string log)
        {
            // Retries every 100 ms for up to 20 seconds; a refused connection raises
            // SocketException, meaning the server is not listening yet.
            DateTime end = DateTime.UtcNow.AddSeconds(20);
            while (true)
            {
                try
                {
                    using (var client = new TcpClient())
                    {
                        client.Connect(IPAddress.Loopback, port);
                        return;
                    }
                }
                catch (SocketException)
                {
                    if (DateTime.UtcNow > end)
                        throw new InvalidOperationException("mail server did not start on port " + port + ": " + (File.Exists(log) ? File.ReadAllText(log) : "no log"));
                    Thread.Sleep(100);
                }
            }
        }

        private static void Run(string program, string arguments)
        {
            // the daemons stay behind, so they get no pipe of this process: the output goes to a file
            string output = Path.GetTempFileName();
            // The whole command is one single-quoted argument to sh, with paths double-quoted
            // inside it; stdin comes from /dev/null and both output streams go to the temporary
            // file.
            var psi = new ProcessStartInfo("/bin/sh", "-c '" + program + " " + arguments + " </dev/null >\"" + output + "\" 2>&1'")
            {
                UseShellExecute = false,
            };
            try
            {
                using (Process p = Process.Start(psi))
                {
                    p.WaitForExit();
                    // A non-zero exit becomes an exception carrying the command's output, which is
                    // why the file is read before it is deleted below.
                    if (p.ExitCode != 0)
                        throw new InvalidOperationException(program + " " + arguments + " failed: " + File.ReadAllText(output));
                }
            }
            finally
            {
                File.Delete(output);
            }
        }
    }

    /// <summary>Sends and reads mail on the servers of MailServer, from any app domain.</summary>
    [Serializable]
    public class MailEndpoints
    {
        /// <summary>
        /// Plain fields of a Serializable class, so passing an instance into another app domain
        /// copies the three port numbers; an instance built without Endpoints keeps port 0.
        /// </summary>
        public int SmtpPort;
        public int ImapPort;
        public int Pop3Port;

        /// <summary>Sends a message through the SMTP server.</summary>
        public void Send(MimeMessage message)
        {
            using (var client = new SmtpClient())
            {
                // No TLS: the smtpd listener is plain, and loopback clients are allowed by
                // mynetworks.
                client.Connect("127.0.0.1", SmtpPort, SecureSocketOptions.None);
                client.Send(message);
                client.Disconnect(true);
            }
        }

        /// <summary>Waits until the mailbox holds at least count messages, and returns them all.</summary>
        public List<MimeMessage> WaitForMessages(string address, int count, int timeoutSeconds = 20)
        {
            // On timeout it returns what is there, possibly fewer than count, so callers must
            // check; with count 0 it returns after one read.
            DateTime end = DateTime.UtcNow.AddSeconds(timeoutSeconds);
            while (true)
            {
                List<MimeMessage> messages = Read(address);
                if (messages.Count >= count || DateTime.UtcNow > end)
                    return messages;
                Thread.Sleep(200);
            }
        }

        /// <summary>The messages in the mailbox's inbox, read over IMAP.</summary>
        public List<MimeMessage> Read(string address)
        {
            using (var client = new ImapClient())
            {
                client.Connect("127.0.0.1", ImapPort, SecureSocketOptions.None);
                // The login name is the full address; Dovecot's static passdb accepts it with the
                // shared password.
                client.Authenticate(address, MailServer.Password);
                client.Inbox.Open(FolderAccess.ReadOnly);
                var messages = client.Inbox.Search(SearchQuery.All).Select(uid => client.Inbox.GetMessage(uid)).ToList();
                client.Disconnect(true);
                return messages;
            }
        }
    }
}
