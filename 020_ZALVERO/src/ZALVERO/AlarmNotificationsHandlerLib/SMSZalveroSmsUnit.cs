/*
 * Holds outgoing SMS messages in an in-memory queue, tracks how each send turned out and parses
 * incoming messages. SendSMS turns each contact of a CSMSMessage into a ZalveroUnitSmsMessage
 * keyed by its MessageId. MessagesToSend exposes the queue in id order, and each send result comes
 * back through SMSSendResponse, which removes finished or abandoned messages and raises
 * commsStatusEventDelegate. A one-minute timer runs on a thread-pool thread and drops messages
 * past their ExpireTime, so the queue is a ConcurrentDictionary shared between threads.
 * SMSReceiveMessage decodes a Base64 buffer into comma-separated fields and raises a NewMessage
 * event with them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZALVERO.WebLogDatabaseTypes;
using Microsoft.Win32.SafeHandles;
using ServiceLogging;
using System.Resources;

namespace ZALVERO.AlarmNotificationsHandlerLib
{
    public class SMSZalveroSmsUnit : ISMSHardware, IDisposable
    {
        public const string Split = "$&#$";

        /// <summary>
        /// Connection string handed to CommonDataAccess.WriteSMSLogEntry when a contact or message
        /// is rejected.
        /// </summary>
        string dbConnection;
        bool disposed;
        /// <summary>
        /// Looks up the rejection texts, once in the current culture for the database and once in
        /// the invariant culture for the service log.
        /// </summary>
        private ResourceManager locRM;
        System.Timers.Timer minuteTick;

        internal event CommsStatusEventDelegate commsStatusEventDelegate;

        private ZalveroSmsUnitRadioBand radioBand;

        /// <summary>
        /// Keyed by MessageId, so a message with an id already in the queue is not added again.
        /// </summary>
        private System.Collections.Concurrent.ConcurrentDictionary<uint, ZalveroUnitSmsMessage> messagesToSend = new System.Collections.Concurrent.ConcurrentDictionary<uint, ZalveroUnitSmsMessage>();
        public IEnumerable<ZalveroUnitSmsMessage> MessagesToSend
        {
            // Returns a sorted snapshot of the values, so reading it while the timer removes
            // entries does not throw.
            get { return messagesToSend.Values.OrderBy(m => m.MessageId); }
        }

        internal SMSZalveroSmsUnit(string dbConnection, ZalveroSmsUnitRadioBand radioBand, CommsStatusEventDelegate commsStatusEventDelegate)
        {
            locRM = new ResourceManager("ZALVERO.AlarmNotificationsHandlerLib.AlarmNotificationsHandlerStrings", typeof(SMSZalveroSmsUnit).Assembly);
            this.dbConnection = dbConnection;
              this.radioBand = radioBand;
            this.commsStatusEventDelegate += commsStatusEventDelegate;

            minuteTick = new System.Timers.Timer(60000); //ms seconds
            // Elapsed fires on a thread-pool thread, concurrently with the other methods of this
            // class.
            minuteTick.Elapsed += minuteTick_Elapsed;
            minuteTick.Start();
        }

        ~SMSZalveroSmsUnit()
        {
            Dispose(false);
        }

        void minuteTick_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // An Elapsed call already queued can still run after Dispose, so it returns here
            // instead of touching the queue.
            if (disposed)
                return;
            //Look for expired messages
            List<uint> removeMessages = new List<uint>();
            // Expired ids are collected first and removed in a second pass; ExpireTime is compared
            // against local time.
            foreach (ZalveroUnitSmsMessage m in messagesToSend.Values)
            {
                if (m.ExpireTime < DateTime.Now)
                    removeMessages.Add(m.MessageId);
            }
            ZalveroUnitSmsMessage message;
            foreach (uint mId in removeMessages)
                messagesToSend.TryRemove(mId, out message);
        }

        public void SMSSendResponse(uint messageId, int error, string errorMsg)
        {
            ZalveroUnitSmsMessage msg;
            // Unknown ids are ignored, for example a message that expired, was cancelled or was
            // already completed.
            if (!messagesToSend.TryGetValue(messageId, out msg) || msg == null)
                return;

            switch((ZalveroSmsUnitSendError)error)
            {
                case ZalveroSmsUnitSendError.Ok:
                    messagesToSend.TryRemove(messageId, out msg);
                    // A successful send removes the message before the Finished event, so handlers
                    // no longer see it in MessagesToSend.
                    commsStatusEventDelegate(new CCommsStatusEventArgs(CCommsStatusEventArgs.COMMSSTATUS.Finished, msg));
                    CLogIF.WriteDebugLine("Sent SMS Message: " + msg.Message + " to: " + msg.PhoneNo);
                    break;
                case ZalveroSmsUnitSendError.GSMError:
                    // A GSM error passes the device's error text to the event; other codes pass
                    // the enum value instead.
                    commsStatusEventDelegate(new CCommsStatusEventArgs(errorMsg, msg));
                    // While IncFailCount returns false the message stays queued for another
                    // attempt and only a debug line is written; once it returns true the message
                    // is dropped and an event log error is written.
                    if (msg.IncFailCount())
                    {
                        messagesToSend.TryRemove(messageId, out msg);
                        CLogIF.WriteEventLogEntry("Sending SMS Message: " + msg.Message + " to: " + msg.PhoneNo + " failed.", System.Diagnostics.EventLogEntryType.Error, 23210);
                    }
                    else
                        CLogIF.WriteDebugLine("Sending SMS Message: " + msg.Message + " to: " + msg.PhoneNo + " failed.");
                    break;
                default:
                    commsStatusEventDelegate(new CCommsStatusEventArgs((ZalveroSmsUnitSendError)error, msg));
                    if (msg.IncFailCount())
                    {
                        messagesToSend.TryRemove(messageId, out msg);
                        CLogIF.WriteEventLogEntry("Sending SMS Message: " + msg.Message + " to: " + msg.PhoneNo + " failed.", System.Diagnostics.EventLogEntryType.Error, 23210);
                    }
                    else
                        CLogIF.WriteDebugLine("Sending SMS Message: " + msg.Message + " to: " + msg.PhoneNo + " failed.");
                    break;
            }
        }

        public void SMSReceiveMessage(string incomingMessage)
        {
            Convert.FromBase64String(incomingMessage);
            // Needs at least five comma-separated fields; shorter input is ignored without
            // logging.
            string[] parts = System.Text.Encoding.ASCII.GetString(Convert.FromBase64String(incomingMessage)).Split(',');//Attempt to decode message buffer
            if (parts.Length < 5)
                return;
            // Field 1 has spaces, quotes and line breaks trimmed, then is decoded from hex as
            // UTF-16.
            parts[1] = DecodeASCIIEncodedUCS2(parts[1].Trim(new char[] { ' ', '\"', '\r', '\n' }));
            // Takes the text after the first double quote in field 4.
            string message = parts[4].Split('"')[1];//Get message
            try
            {
                // If no CRLF is found, IndexOf gives -1, so only the first character is skipped.
                message = message.Substring(message.IndexOf("\r\n") + 2);
                // If the trailing blank line and OK are missing, Substring(0, -1) throws and the
                // catch below logs the buffer as badly formatted.
                message = message.Substring(0, message.IndexOf("\r\n\r\nOK\r\n"));
                //Trim non-phone number data off the start
                for (int i = 0; i < message.Length; i++)
                {
                    // Keeps the run of digits starting at the first digit. For "xx004100420043 yy"
                    // the two loops leave "004100420043". With no digits at all the first loop
                    // changes nothing and the second loop empties the string.
                    if (Char.IsDigit(message[i]))
                    {
                        message = message.Substring(i);
                        break;
                    }
                }
                //Trim remaining non-phone number data off the end
                for (int i = 0; i < message.Length; i++)
                {
                    if (!Char.IsDigit(message[i]))
                    {
                        message = message.Remove(i);
                        break;
                    }
                }
            }
            catch (ArgumentOutOfRangeException) 
            {
                CLogIF.WriteDebugLine("Bad SMS message format: " + incomingMessage);
                return;
            }

            // Continuing the example, "004100420043" decodes to "ABC".
            parts[4] = DecodeASCIIEncodedUCS2(message);

            string strmsg = "SMS Received Message: " + Environment.NewLine;
            foreach(string s in parts)
                strmsg += s + Environment.NewLine;
            CLogIF.WriteDebugLine(strmsg);

            // The handler receives all fields, with fields 1 and 4 replaced by their decoded text.
            commsStatusEventDelegate(new CCommsStatusEventArgs(CCommsStatusEventArgs.COMMSSTATUS.NewMessage, parts));
        }

        string DecodeASCIIEncodedUCS2(string asciiEncoded)
        {
            try
            {
                // Each pair of hex characters becomes one byte, and a trailing odd character is
                // ignored. For example, "00410042" gives bytes 00 41 00 42, which decode as
                // big-endian UTF-16 to "AB".
                byte[] byteArr = new byte[(asciiEncoded.Length) / 2];
                for (int i = 0; i < byteArr.Length; i++)
                {
                    asciiEncoded.Substring(i * 2, 2);
                    byteArr[i] = Byte.Parse(asciiEncoded.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
                }
            return Encoding.BigEndianUnicode.GetString(byteArr);
            }
            catch (ArgumentException ae)
            {
                CLogIF.WriteEventLogEntry(ae.Message, System.Diagnostics.EventLogEntryType.Error, 23215);
                return string.Empty;
            }
            catch (Exception ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, System.Diagnostics.EventLogEntryType.Error, 23215);
                CLogIF.WriteEventLogEntry(ex.StackTrace, System.Diagnostics.EventLogEntryType.Error, 23215);
                return string.Empty;
            }
        }

        public void CancelSMS(int confirmCode)
        {
            // Where never returns null, so the null test below always passes.
            IEnumerable<ZalveroUnitSmsMessage> messagesToCancel = messagesToSend.Values.Where(m => m.ConfirmCode == confirmCode);
            if (messagesToCancel != null && messagesToCancel.Count() > 0)
            {
                ZalveroUnitSmsMessage msg;
                // Only one matching message is removed, and First follows the dictionary's
                // enumeration order, not MessageId.
                messagesToSend.TryRemove(messagesToCancel.First().MessageId, out msg);
            }
        }

        public void DeviceEvent(int WParam, IntPtr LParam)
        {
            //Do nothing
        }

        public bool PluggedIn
        {
            get
            {
                return true;
            }
        }

        public int MaxMessageLength
        {
            get
            {
                return 310;
            }
        }

        /// <summary>
        /// Each contact gets its own queued message carrying that contact's user id.
        /// </summary>
        public void SendSMS(CSMSMessage SMSMessage)
        {
            foreach (string cont in SMSMessage.Contacts)
            {
                // A contact longer than 16 characters is logged and skipped, and the remaining
                // contacts are still processed.
                if (cont.Length > 16) 
                {
                    string errMsgAlarmDbUpdate = string.Format(locRM.GetString("SMSItuLimitError"), cont);
                    string errMsgServiceLog = string.Format(locRM.GetString("SMSItuLimitError", System.Globalization.CultureInfo.InvariantCulture), cont);
                    CommonDataAccess.WriteSMSLogEntry(dbConnection, errMsgAlarmDbUpdate, errMsgServiceLog); 
                    continue;  
                }
                else if (messagesToSend.Count() > SMSMaxQueueSize)
                {
                    CommonDataAccess.WriteSMSLogEntry(dbConnection, string.Format(locRM.GetString("SMSQueueLimit"), SMSMessage.Message),
                        string.Format(locRM.GetString("SMSQueueLimit", System.Globalization.CultureInfo.InvariantCulture), SMSMessage.Message));
                    return;
                }

                ZalveroUnitSmsMessage newMsg = new ZalveroUnitSmsMessage(SMSMessage.ConfirmCode, SMSMessage.UserID(cont), SMSMessage.Site, cont, SMSMessage.Message);
                messagesToSend.TryAdd(newMsg.MessageId, newMsg);
            }
        }

        public void SendTestSMS(CSMSMessage SMSMessage)
        {
            // Test messages skip the contact length and queue size checks.
            ZalveroUnitSmsMessage newMsg = new ZalveroUnitSmsMessage(SMSMessage.Contact, SMSMessage.Message);
            messagesToSend.TryAdd(newMsg.MessageId, newMsg);
        }

        /// <summary>
        /// A queue-full return only ends the current message, so each later message is checked
        /// against the limit again.
        /// </summary>
        public void SendSMS(List<CSMSMessage> SMSMessages)
        {
            foreach (CSMSMessage SMSMessage in SMSMessages)
                SendSMS(SMSMessage);
        }

        public int SMSMaxQueueSize
        {
            get 
            {
                return 100;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The finalizer and Dispose take the same path, and the disposed flag makes repeated calls
        /// do nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                disposed = true;
                if (minuteTick != null)
                    minuteTick.Dispose();
                minuteTick = null;
            }
        }

    }
}
