/*
 * Wraps a WCF proxy for the archive service's command interface and turns each service result into
 * a message box for a Windows Forms user. Open builds a net.tcp address from the saved host and
 * port and starts a one-second timer. Each tick counts toward an idle limit, and most service
 * calls reset that count, so an unused connection closes itself and raises evConnectionTimeout.
 * Long waiting jobs raise the limit for one call and restore it afterwards. LoggedIn becomes true
 * only through AdminLogin, and Close clears it on timeout, error or Dispose. SetServiceConnection
 * lets the user change host and port and then reconnects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Resources;
using ZALVERO.ArchiveCommandClient.TELLERAArchiveService;

namespace ZALVERO.ArchiveCommandClient
{
	public class CArchiveCommandClient : IDisposable
	{
		#region Constants

		/// <summary>
		/// Idle limit in timer ticks. With the one-second interval set in Open, this is about 300
		/// seconds, or five minutes.
		/// </summary>
		private const int CONN_TIMEOUT = 300;
		#endregion
		#region Private Members

		private ArchiveCommandInterfaceClient ArchiveClient;
		private bool bDisposed;
		/// <summary>
		/// Ticks since the last reset, compared against iConnTimeOut. That limit is CONN_TIMEOUT
		/// except during a waiting Archive or RestoreArchive call, when it is 600.
		/// </summary>
		private int iConnTimer;
		private int iConnTimeOut;
		ResourceManager LocRM;
		private Timer timerConnTimeout;

		#endregion
		#region Events

		/// <summary>
		/// Raised by the tick handler just before Close, so handlers run while the proxy and
		/// LoggedIn still hold their old values.
		/// </summary>
		internal event ConnectionTimeoutDelegate evConnectionTimeout;

		#endregion
		#region Constructors

		/// <summary>
		/// With noOpen true, no proxy or timer exists until Open, AdminLogin(username, password) or
		/// SetServiceConnection runs. Connected stays false meanwhile.
		/// </summary>
		public CArchiveCommandClient(bool noOpen = false)
		{
			// Message and caption texts are looked up by key in this resource set throughout the
			// class.
			LocRM = new ResourceManager("ZALVERO.ArchiveCommandClient.ArchiveCOmmandClientStrings", typeof(ZALVERO.ArchiveCommandClient.CArchiveCommandClient).Assembly);
			if (!noOpen) Open();
		}

		/// <summary>
		/// The handler is added before Open, so it is already subscribed when the timer starts.
		/// </summary>
		public CArchiveCommandClient(ConnectionTimeoutDelegate connectionTimeoutDelegate)
		{
			LocRM = new ResourceManager("ZALVERO.ArchiveCommandClient.ArchiveCOmmandClientStrings", typeof(ZALVERO.ArchiveCommandClient.CArchiveCommandClient).Assembly);
			this.evConnectionTimeout += connectionTimeoutDelegate;
			Open();
		}

		~CArchiveCommandClient()
		{
			Dispose(false);
		}

		#endregion
		#region Public Methods

		public void Close()
		{
			if (timerConnTimeout != null)
				timerConnTimeout.Dispose();
			timerConnTimeout = null;
			if (ArchiveClient != null)
			{
				// A proxy in any other state, such as Created or Faulted, is not closed here; it
				// is only dropped when the field is nulled below.
				if ((ArchiveClient.State == System.ServiceModel.CommunicationState.Opened) || (ArchiveClient.State == System.ServiceModel.CommunicationState.Opening))
				{
					// EndpointNotFoundException and MessageSecurityException derive from
					// CommunicationException, so they must be caught before it. They are ignored
					// without calling Abort.
					try
					{
						// Communication and timeout exceptions are swallowed so the fields below
						// are still cleared.
						ArchiveClient.Close();
					}
					catch (System.ServiceModel.EndpointNotFoundException)
					{
					}
					catch (System.ServiceModel.Security.MessageSecurityException)
					{
					}
					catch (System.TimeoutException)
					{
						// After a timeout or communication failure the channel cannot close
						// gracefully, so Abort tears it down locally.
						ArchiveClient.Abort();
					}
					catch (System.ServiceModel.CommunicationException)
					{
						ArchiveClient.Abort();
					}
				}
			}
			ArchiveClient = null;
			// Because LoggedIn is cleared, any Close, including the timeout path, requires a new
			// AdminLogin.
			LoggedIn = false;
		}

		#endregion
		#region Internal Methods

		internal void Open()
		{
			// Created counts as connected, so an unused proxy built earlier is kept. To point at a
			// new address, Close must run first.
			if (Connected) return;

			iConnTimer = 0;
			iConnTimeOut = CONN_TIMEOUT;

			if (timerConnTimeout != null)
				timerConnTimeout.Dispose();

			// A Windows Forms timer raises Tick through the message loop of its thread, so the
			// idle count only advances while that loop is pumping.
			timerConnTimeout = new Timer();
			timerConnTimeout.Interval = 1000;
			timerConnTimeout.Tick += this.timerConnTimeout_Tick;
			timerConnTimeout.Enabled = true;

			// The Archive_Service uses a remote host and port for the contract.
			string configURL = "net.tcp://" + ZALVERO.ArchiveCommandClient.Properties.Settings.Default.ArchiveServiceHost + ":" +
							 ZALVERO.ArchiveCommandClient.Properties.Settings.Default.ArchiveServicePort.ToString(System.Globalization.CultureInfo.InvariantCulture) + "/TELLERAArchiveService/" + "CommandProcessor";
			// The proxy is only constructed here. WCF opens the channel on the first operation
			// call, which is why Connected also accepts the Created state.
			ArchiveClient = new ArchiveCommandInterfaceClient("WSHttpBinding_IArchiveCommandInterface", configURL);
		}

		#endregion
		#region Private Methods

		private void timerConnTimeout_Tick(object sender, EventArgs e)
		{
			// Pre-increment means a limit of 300 is passed on tick 301, about five minutes after
			// the last reset.
			if (++iConnTimer > iConnTimeOut)
			{
				if (evConnectionTimeout != null)
					evConnectionTimeout();
				Close();
			}
		}

		/// <summary>
		/// Result.Error or Result.Busy shows an error or busy box and returns false. Started shows
		/// a started box, and any other result shows a finished box; both return true. Exceptions
		/// from the proxy call are not caught and reach the caller.
		/// </summary>
		internal bool Archive(string sName, bool bWait)
		{
			Result Res;
			try
			{
				if (bWait)
				{
					// With bWait the call blocks until the service finishes, so the idle limit is
					// doubled and the operation timeout is raised to 15 minutes. The
					// OperationTimeout value stays on the channel after the call.
					iConnTimeOut = 600;	// So we don't timeout while waiting for return.
					ArchiveClient.InnerChannel.OperationTimeout = TimeSpan.FromMinutes(15);  // Sent from TELLERA db Service
				}
				Res = ArchiveClient.Archive(sName, bWait);
			}
			finally
			{
				// The finally restores the normal limit and restarts the count whether the call
				// returned or threw.
				iConnTimer = 0;
				iConnTimeOut = CONN_TIMEOUT;
			}
			if (Res == Result.Error)
			{
				MessageBox.Show(this.LocRM.GetString("ACCJobFailed"), this.LocRM.GetString("ACCArchiveJob"),
								MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return false;
			}
			if (Res == Result.Busy)
			{
				MessageBox.Show(this.LocRM.GetString("ACCServiceBusy"), this.LocRM.GetString("ACCArchiveJob"),
								MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				return false;
			}
			else if (Res == Result.Started)
			{
				MessageBox.Show(this.LocRM.GetString("ACCJobStarted"), this.LocRM.GetString("ACCArchiveJob"),
								MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
			}
			else
				MessageBox.Show(this.LocRM.GetString("ACCJobFinished"), this.LocRM.GetString("ACCArchiveJob"),
								MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
			return true;
		}

		/// <summary>
		/// Returns false without touching LoggedIn when the user cancels; otherwise it logs in with
		/// the entered credentials.
		/// </summary>
		public bool AdminLogin()
		{
			CDialogAdminLogin Login = new CDialogAdminLogin();
			if (Login.ShowDialog() == DialogResult.Cancel)
				return false;
			return AdminLogin(Login.Username, Login.Password);
		}
		
		public bool AdminLogin(string username, string password)
		{
			if (!this.Connected)
				Open();
			LoggedIn = false;
			Result Res;
			// The modeless wait box is shown, and DoEvents lets it paint before the blocking Login
			// call. The finally closes it on every path, including exceptions not caught here.
			var MessageForm = new ZALVERO.PPV.CDialogModeless(this.LocRM.GetString("ACCServiceLogin"), this.LocRM.GetString("ACCPleaseWait"));
			MessageForm.Update();
			MessageForm.Show();
			Application.DoEvents();
			try
			{
				Res = ArchiveClient.Login(username, password);
				if (Res == Result.AuthenticationFailure)
				{
					System.Windows.Forms.MessageBox.Show (LocRM.GetString("ACCIncorectUserPswd"), LocRM.GetString("ALAdminLogin"),
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				iConnTimer = 0;
				// Only Result.Success sets LoggedIn. AuthenticationFailure shows a message first,
				// and any other result returns false silently.
				return (LoggedIn = (Res == Result.Success));
			}
			catch (System.TimeoutException toe)
			{
				MessageBox.Show (toe.Message, LocRM.GetString("ACCServiceLogin"), MessageBoxButtons.OK , MessageBoxIcon.Error);
				Close();
				return false;
			}
			catch (System.Net.Sockets.SocketException socketException)
			{
				// Mono's net.tcp channel throws this unwrapped, where .NET wraps it in a CommunicationException.
				MessageBox.Show(String.Format(LocRM.GetString("ACCConnectionError"), socketException.Message), LocRM.GetString("ACCServiceLogin"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				Close();
				return false;
			}
			catch (CommunicationException commException)
			{
				// When the inner exception is a WebException, the text goes through the
				// ACCConnectionError format string; otherwise the exception message is shown
				// alone. Both paths close the connection.
				if (commException.InnerException is System.Net.WebException)
				{
					MessageBox.Show(String.Format(LocRM.GetString("ACCConnectionError"), commException.Message), LocRM.GetString("ACCServiceLogin"), 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					MessageBox.Show(commException.Message, LocRM.GetString("ACCServiceLogin"), 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				Close();
				return false;
			}
			finally
			{
				MessageForm.Close();
			}
		}

		/// <summary>
		/// Any result other than Success yields an empty list, so a failed request and an empty log
		/// look the same to callers.
		/// </summary>
		internal List<CJobLogEntry> GetJobLog()
		{
			iConnTimer = 0;
			CJobLogEntry[] entries;
			Result res = ArchiveClient.GetJobLog(out entries);
			if (res == Result.Success)
				return entries.ToList();
			else
				return new List<CJobLogEntry>();
		}

		internal List<CScheduleEntry> GetSchedule()
		{
			iConnTimer = 0;
			CScheduleEntry[] entries;
			Result res = ArchiveClient.GetSchedule(out entries);
			if (res == Result.Success)  // should always return success.
				return entries.ToList();
			else
				return new List<CScheduleEntry>();
		}

		/// <summary>
		/// Handles results like Archive, except that a result other than Error, Busy or Started
		/// shows no box. The waiting operation timeout here is 10 minutes.
		/// </summary>
		internal bool RestoreArchive(string sFileName, string sDataBase, bool bWait)
		{
			iConnTimer = 0;
			TELLERAArchiveService.Result Res;
			try
			{
				if (bWait)
				{
					iConnTimeOut = 600;	// So we don't timeout while waiting for return.
					ArchiveClient.InnerChannel.OperationTimeout = TimeSpan.FromMinutes(10);  // Sent from TELLERA db Service
				}
				Res = ArchiveClient.RestoreArchive(sFileName, sDataBase, bWait);			
			}
			finally
			{
				iConnTimer = 0;
				iConnTimeOut = CONN_TIMEOUT;
			}
			if (Res == Result.Error)
			{
				MessageBox.Show(this.LocRM.GetString("ACCJobFailed"), this.LocRM.GetString("ACCRestoreJob"),
								MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return false;
			}
			if (Res == Result.Busy)
			{
				MessageBox.Show(this.LocRM.GetString("ACCServiceBusy"), this.LocRM.GetString("ACCRestoreJob"),
								MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				return false;
			}
			if (Res == Result.Started)
			{
				MessageBox.Show(this.LocRM.GetString("ACCJobStarted"), this.LocRM.GetString("ACCRestoreJob"),
								MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
			}
			return true;
		}

		internal bool RestoreBackup(string sFileName)
		{
			// Always requests a non-waiting restore, so no timeout changes are made. The idle
			// count is reset only on the success path.
			TELLERAArchiveService.Result Res = ArchiveClient.RestoreBackup(sFileName, false);
			if (Res == Result.Error)
			{
				MessageBox.Show(this.LocRM.GetString("ACCJobFailed"), this.LocRM.GetString("ACCRestoreJob"),
								MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return false;
			}
			if (Res == Result.Busy)
			{
				MessageBox.Show(this.LocRM.GetString("ACCServiceBusy"), this.LocRM.GetString("ACCRestoreJob"),
								MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				return false;
			}
			iConnTimer = 0;
			return true;
		}

		/// <summary>
		/// If WriteSchedule throws, the exception propagates before the idle count is reset.
		/// </summary>
		public void WriteScheduleEntry(CScheduleEntry Entry)
		{
			ArchiveClient.WriteSchedule(Entry);
			iConnTimer = 0;
		}

		#endregion
		#region Internal Properties

		/// <summary>
		/// True while a proxy exists and has not faulted or closed.
		/// </summary>
		internal bool Connected
		{
			get { return (ArchiveClient != null) && 
				((ArchiveClient.State == System.ServiceModel.CommunicationState.Opened) || 
				 (ArchiveClient.State == System.ServiceModel.CommunicationState.Opening) ||
				 (ArchiveClient.State == System.ServiceModel.CommunicationState.Created)); }
		}

		internal bool LoggedIn { get; private set; }

		#endregion
		#region Public Methods

		/// <summary>
		/// Returns the login state. It is unchanged if the dialog is cancelled or login is false.
		/// After a reconnect it is false unless the user was logged in before and logs in again.
		/// </summary>
		public bool SetServiceConnection(bool login = true)
		{
			// Captured before Close clears LoggedIn, so a user who was logged in is asked for
			// credentials again on the new connection.
			bool bFormerStatus = LoggedIn;
			CDialogConnectionEntry Connection;
			int port = 8080;			// Historic default
			string connectionString;
			string host = string.Empty;
			if (String.IsNullOrWhiteSpace(ZALVERO.ArchiveCommandClient.Properties.Settings.Default.ArchiveServiceHost))
			{
				// Cuts the path after its last backslash, leaving the parent folder with a
				// trailing separator: "...\A\B\C" becomes "...\A\B\".
				connectionString = Application.CommonAppDataPath.Remove(Application.CommonAppDataPath.LastIndexOf('\\') + 1);
				if (System.IO.File.Exists(connectionString + "\\Setup.xml"))
				{
					using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(connectionString + "\\Setup.xml"))
					{
						reader.ReadToFollowing("DBConnection");
						host = reader.ReadElementContentAsString();
						// Keeps the text after the first '=' up to the first backslash, ',' or ';':
						// "X=SRV\INST;...", "X=SRV,1433;..." and "X=SRV;..." give "SRV".
						host = host.Remove(0, host.IndexOf('=') + 1);
						// If the text has no '=', the removal above removes nothing. If it also
						// has no separator, the whole text becomes the host.
						if (host.IndexOfAny(new[] { '\\', ',', ';' }) >= 0)
							host = host.Remove(host.IndexOfAny(new[] { '\\', ',', ';' }));
					}
				}
			}
			else
			{
				host = ZALVERO.ArchiveCommandClient.Properties.Settings.Default.ArchiveServiceHost;
			}
			// A port of zero or less in settings keeps the default of 8080.
			if (ZALVERO.ArchiveCommandClient.Properties.Settings.Default.ArchiveServicePort > 0)
				port = ZALVERO.ArchiveCommandClient.Properties.Settings.Default.ArchiveServicePort;
			Connection = new CDialogConnectionEntry("ArchiveService", host, port);
			if (Connection.ShowDialog() == DialogResult.OK)
			{
				ZALVERO.ArchiveCommandClient.Properties.Settings.Default.ArchiveServiceHost = Connection.HostName;
				ZALVERO.ArchiveCommandClient.Properties.Settings.Default.ArchiveServicePort = Connection.Port;
				ZALVERO.ArchiveCommandClient.Properties.Settings.Default.Save();
				if (login)
				{
					// Open returns early while a proxy is Connected, so Close must run first for
					// the new host and port to take effect.
					if (Connected)
						Close();
					Open();
					if (Connected == false)
					{
						MessageBox.Show(LocRM.GetString("ConnectionError"), LocRM.GetString("ConnectionEntry"),
							MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					}
					if (bFormerStatus)   // if already logged in, ask for log-in credentials
						return AdminLogin();
				}
			}
			iConnTimer = 0;
			return LoggedIn;
		}

		#endregion
		#region IDisposable Members

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// With disposing false, as from the finalizer, nothing runs. The proxy and timer are
		/// released only through Dispose() or Close.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!(this.bDisposed))
			{
				if (disposing)
				{
					this.Close();
				}
			}
		}

		#endregion
		/// <summary>
		/// Parameterless callback type used for evConnectionTimeout.
		/// </summary>
		public delegate void ConnectionTimeoutDelegate();
	}
}
