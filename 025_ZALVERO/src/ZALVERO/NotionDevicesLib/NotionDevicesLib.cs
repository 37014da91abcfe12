/*
 * Accepts TCP connections from devices on a port read from the database, collects each
 * connection's incoming bytes and hands decoded JSON commands to a command handler, an alarm unit
 * or an SMS unit. The constructor starts one IPv4 and one IPv6 listener, both reporting to
 * AcceptCallback, which wraps the accepted socket in a NotionConnection, stores it by socket
 * handle and starts a receive that completes in ReadCallback. ReadCallback adds the bytes to the
 * connection's buffer, calls ProccessCommand once the connection reports a command other than
 * NONE, then either starts the next receive or closes the connection. The Connections dictionary
 * is shared by these callbacks, which run on thread-pool threads. The disposed flag, set by
 * Dispose, makes later callbacks return at once.
 */
using ZALVERO.AlarmsHandlerLib;
using ZALVERO.Listener;
using ZALVERO.NotionConnectionLib;
using ZALVERO.NotionProJsonLib;
using ServiceLogging;
using ZALVERO.AlarmUnitLib;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ZALVERO.SMSUnitLib;

namespace ZALVERO.NotionDevicesLib
{
    public class NotionDevicesLib : IDisposable
    {
        NotionCommandHandler commandHandler;
        ZALVEROAlarmUnit alarmUnit;
        IMCSMSUnit smsUnit;
        
        /// <summary>
        /// Open connections keyed by the socket's OS handle value; an entry whose key is already
        /// present is overwritten by the newer connection.
        /// </summary>
        ConcurrentDictionary<long, NotionConnection> Connections;

        /// <summary>
        /// Captured on the constructing thread and reapplied in ProccessCommand, because the socket
        /// callbacks run on pool threads whose culture is not set here.
        /// </summary>
        CultureInfo culture;
        int listenPort;
        ConcurrentBag<Listener.Listener> Listeners;
        bool disposed = false;
        private string dbConnection;

        public NotionDevicesLib(string dbConnection, CAlarmsHandlerLib alarmsHandlerLib )

        {
            this.dbConnection = dbConnection;
            Connections = new ConcurrentDictionary<long, NotionConnection>();
            Listeners = new ConcurrentBag<Listener.Listener>();
            culture = Thread.CurrentThread.CurrentCulture;
            // If no listeners start, the constructor stops here and the three units stay null;
            // ProccessCommand checks commandHandler for null before dispatching. Listeners start
            // before the units are built, so a message arriving in that gap is logged but not
            // handled.
            if (!StartListeners())
                return;

            alarmUnit = new ZALVEROAlarmUnit(dbConnection);
            smsUnit = new IMCSMSUnit(dbConnection, alarmsHandlerLib);
            commandHandler = new NotionCommandHandler(dbConnection,alarmsHandlerLib);
        }

        /// <summary>
        /// Runs the same listener shutdown as Dispose, since Dispose(bool) does not act on its
        /// argument.
        /// </summary>
        ~NotionDevicesLib()
        {
            Dispose(false);
        }

        /// <summary>
        /// Returns true only after a listener exists for both endpoints. The port comes from
        /// dbo.dbloggerservice; when that is null, port 10997 is used, but only if some control
        /// device of type ET1, BT1, ETM or NOTION exists, otherwise no listener starts.
        /// </summary>
        private bool StartListeners()
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(dbConnection))
                {
                    using (SqlCommand cmd = new SqlCommand("SELECT TOP 1 notionDataListenPortNo FROM dbo.dbloggerservice", connection))
                    {
                        connection.Open();
                        object result = cmd.ExecuteScalar();
                        if( result == null || result is DBNull)
                        {
                            cmd.CommandText = "SELECT TOP 1 idControlDevice FROM dbo.controldevice WHERE controlDeviceType = " +
                                ((byte)ControlDeviceType.ET1).ToString(CultureInfo.InvariantCulture) +
                                " OR controlDeviceType = " +
                                ((byte)ControlDeviceType.BT1).ToString(CultureInfo.InvariantCulture) +
                                " OR controlDeviceType = " +
                                ((byte)ControlDeviceType.ETM).ToString(CultureInfo.InvariantCulture) +
                                " OR controlDeviceType = " +
                                ((byte)ControlDeviceType.NOTION).ToString(CultureInfo.InvariantCulture) +
                                ";";
                            result = cmd.ExecuteScalar();
                            if (result == null || result is DBNull)
                                return false;
                            listenPort = 10997;
                        }
                        else
                        {
                            // The unboxing cast needs the column to come back as an int; any other
                            // type throws InvalidCastException, which the SqlException handler
                            // below does not catch.
                            listenPort = (int)result;
                        }
                        // Both wildcard addresses share one port, so devices can reach the service
                        // over either IPv4 or IPv6.
                        IPEndPoint[] sockets = {new IPEndPoint(IPAddress.Any, listenPort),
                        new IPEndPoint(IPAddress.IPv6Any, listenPort) };
                        foreach( IPEndPoint address in sockets)
                        {
                            Listener.Listener listener = new Listener.Listener(address, AcceptCallback);
                            Listeners.Add(listener);
                        }
                    }
                    return true;
                }
            }
            catch (SqlException sqlEx)
            {
                CLogIF.WriteEventLogEntry(sqlEx.Message, System.Diagnostics.EventLogEntryType.Error, 4201);
                return false;
            }
        }


        /// <summary>
        /// Completion callback for a listener's accept; the Listener is passed as AsyncState. Runs
        /// on a pool thread.
        /// </summary>
        public void AcceptCallback(IAsyncResult ar)
        {
            if (disposed)
                return;
            Socket handler;
            try
            {
                // The finally below signals mreNextListener whether EndAccept succeeds or throws,
                // so the listener is released to accept again in both cases.
                handler = ((Listener.Listener)ar.AsyncState).socket.EndAccept(ar);
            }
            catch (SocketException acceptEx)
            {
                CLogIF.WriteEventLogEntry(acceptEx.Message, System.Diagnostics.EventLogEntryType.Warning, 51003);
                return;
            }
            finally
            {
                ((Listener.Listener)ar.AsyncState).mreNextListener.Set();
            }
            try
            {
                CLogIF.WriteDebugLine("Connection opened by " + handler.RemoteEndPoint.ToString());
                NotionConnection conn = new NotionConnection(handler);
                if (conn.socket.SocketType == SocketType.Stream)
                {
                    // A socket handle can recur after an earlier socket is closed, so a stale
                    // entry with the same key is replaced rather than kept.
                    if (Connections.ContainsKey(handler.Handle.ToInt64()))
                    {
                        Connections[handler.Handle.ToInt64()] = conn;
                    }
                    else
                    {
                        Connections.TryAdd(handler.Handle.ToInt64(), conn);
                    }
                }
                // The receive is started even for non-stream sockets, which are not stored in
                // Connections. The first receive may fill the whole buffer from offset 0.
                handler.BeginReceive(conn.rxData, 0, conn.rxData.Length, SocketFlags.None, new AsyncCallback(ReadCallback), conn);
            }
            catch (ArgumentException argEx)
            {
                CLogIF.WriteEventLogEntry(argEx.Message, System.Diagnostics.EventLogEntryType.Warning, 51003);
            }
            catch (SocketException sockEx)
            {
                CLogIF.WriteEventLogEntry(sockEx.Message,System.Diagnostics.EventLogEntryType.Warning,51003);
                if (handler != null)
                {
                    NotionConnection conn;
                    if (Connections.TryRemove(handler.Handle.ToInt64(), out conn))
                    {
                        conn.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Completion callback for each receive; the NotionConnection travels as AsyncState and
        /// holds the buffer, fill length and expiry time across calls.
        /// </summary>
        public void ReadCallback(IAsyncResult ar)
        {
            if (disposed || ar == null || ar.AsyncState == null)
                return;
            int bytesRead;
            NotionConnection conn = (NotionConnection)ar.AsyncState;
            try 
            { 
                bytesRead = conn.socket.EndReceive(ar);
                CLogIF.WriteDebugLine("Read callback: " + conn.socket.RemoteEndPoint.ToString());

                // Zero bytes with Disconnected set ends the connection; zero bytes otherwise falls
                // through to the space and expiry check.
                if (bytesRead > 0)
                {
                    conn.dataLen += bytesRead;
                    if (conn.command!= JsonCommand.NONE)
                        ProccessCommand(conn);
                }
                else if (conn.Disconnected)
                {
                    KillConnection(conn);
                    return;
                }
                // Reading continues only while more than 10 bytes of buffer remain and ExpireTime
                // is still ahead. For a 1024-byte buffer, dataLen 1013 keeps reading, while
                // dataLen 1014 fails 1014 < 1014 and the connection is closed.
                if (conn.dataLen < conn.rxData.Length - 10 && conn.ExpireTime > DateTime.Now )
                {
                    // Each further receive writes after the bytes already held, so a message split
                    // over several packets builds up in one buffer.
                    conn.socket.BeginReceive(conn.rxData, conn.dataLen, conn.rxData.Length - conn.dataLen, 0, new AsyncCallback(ReadCallback), conn);
                }
                else
                {
                    CLogIF.WriteDebugLine("Corrupted Base data stream.");
                    KillConnection(conn);
                }
            }
            catch (ArgumentException argEx)
            {
                // On an argument error the connection is neither removed nor disposed, and no
                // further receive is started for it.
                CLogIF.WriteEventLogEntry(argEx.Message, System.Diagnostics.EventLogEntryType.Warning, 4204);
                return;
            }
            catch (SocketException sockEx)
            {
                CLogIF.WriteEventLogEntry(sockEx.Message, System.Diagnostics.EventLogEntryType.Warning, 4204);
                if (Connections.ContainsKey(conn.socket.Handle.ToInt64()))
                {
                    NotionConnection removedConn;
                    Connections.TryRemove(conn.socket.Handle.ToInt64(), out removedConn);
                }
                conn.Dispose();
                return;
            }
        }


        /// <summary>
        /// Removes the connection from Connections before disposing it. ArgumentException and
        /// NullReferenceException are swallowed so that closing a connection never throws out of a
        /// socket callback.
        /// </summary>
        private void KillConnection(NotionConnection conn)
        {
            try
            {
                NotionConnection prev_conn;
                long handle;

                handle = conn.socket.Handle.ToInt64();

                if (Connections.ContainsKey(handle))
                {
                    Connections.TryRemove(handle, out prev_conn);
                }
                conn.Dispose();
            }
            catch (ArgumentException)
            { }
            catch (NullReferenceException)
            { }
        }

        /// <summary>
        /// The JSON is logged before the Initialised check, so messages received while the handler
        /// is absent or not initialised appear in the debug log but get no reply.
        /// </summary>
        private void ProccessCommand(NotionConnection conn)
        {

            CLogIF.WriteDebugLine("Notion msg: " + conn.jsonEncoding.JSON);
            if (commandHandler == null || !commandHandler.Initialised)
                return;
            try
            {
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = culture;
            switch (conn.command)
            {
                // A power-up is passed to both the command handler and the alarm unit, in that
                // order.
                case JsonCommand.POWERUP:
                    commandHandler.PowerUp(conn,false);
                    alarmUnit.PowerUp(conn);
                    break;
                case JsonCommand.GET_SETTINGS:
                    commandHandler.GetSettings(conn);
                    break;
                case JsonCommand.GET_DATE_TIME:
                    commandHandler.GetDateTime(conn);
                    break;
                case JsonCommand.INTERVAL:
                    commandHandler.IntervalData(conn);
                    break;
                case JsonCommand.ALARMS_DATA:
                    commandHandler.AlarmDataSend(conn);
                    break;
                case JsonCommand.SENSOR_LIST:
                    commandHandler.SensorList(conn);
                    break;
                case JsonCommand.BACKFILL:
                    commandHandler.BackFill(conn);
                    break;
                case JsonCommand.NUMBER_ALARMS_SCREENS:
                    alarmUnit.NumberAlarmsScreensReq(conn);
                    break;
                case JsonCommand.ALARMS_SCREEN:
                    alarmUnit.AlarmScreensRequest(conn);
                    break;
                case JsonCommand.ALARMS_ACK:
                    alarmUnit.AlarmsAcknowledge(conn);
                    break;
                case JsonCommand.OUTPUTS_REQ:
                    commandHandler.OutputsRequest(conn);
                    break;
                case JsonCommand.SMSFAILDELIVERYREQ:
                    smsUnit.SMSFailMessagesRequest(conn);
                    break;
                case JsonCommand.NUMBERSMSREQ:
                    smsUnit.NumberSMSMessagesRequest(conn);
                    break;
                case JsonCommand.SMSCONTENTREQ:
                    smsUnit.SMSMessageRequest(conn);
                    break;
                case JsonCommand.SMSCONTENT:
                    smsUnit.SMSMessageResponse(conn);
                    break;
                case JsonCommand.SMSRECEIVED:
                    smsUnit.SMSReceivedMessages(conn);
                    break;
                case (JsonCommand.BLUETOOTH_BACKFILL):
                    commandHandler.BluetoothBackfill(conn);
                    break;
                // Reuses PowerUp with its flag set to true instead of a separate handler.
                case JsonCommand.CHANGESETTINGS:
                    commandHandler.PowerUp(conn,true);
                    break;
                // Any command without a case here is answered with a NACK.
                default:
                        conn.Send(JSONEncoding.NackResponse);
                    break;
            }
            }
            catch(Exception ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, System.Diagnostics.EventLogEntryType.Error, 4208);
                CLogIF.WriteEventLogEntry(ex.StackTrace, System.Diagnostics.EventLogEntryType.Error, 4208);
            }
        }
        
        
        public void Dispose() 
        {
            Dispose(true);
        }

        /// <summary>
        /// disposed is set before the listeners are disposed, so accept and receive callbacks that
        /// complete during shutdown return early. Entries in Connections are not disposed here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                disposed = true;
                foreach (var l in Listeners)
                {
                    l.Dispose();
                }
            }
        }
    }
}
