/*
 * Answers the JSON requests of an SMS unit. Each handler deserializes the request, replies with a
 * Nack when the request cannot be read, and otherwise replies on the same connection. Outgoing
 * texts are read from, and send results and received texts are passed to, the SMSZalveroSmsUnit
 * queue reached through the alarms handler. When that queue is null, every queue request gets a
 * Nack. The fail-message settings and the radio band are read straight from the database.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using Newtonsoft.Json;
using ServiceLogging;
using ZALVERO.AlarmNotificationsHandlerLib;
using ZALVERO.AlarmsHandlerLib;
using ZALVERO.NotionConnectionLib;
using ZALVERO.NotionProJsonLib;
using ZALVERO.WebLogDatabaseTypes;

namespace ZALVERO.SMSUnitLib
{
    /// <summary>
    /// Serves a Zalvero SMS unit: it drains the SMS queue of the notifications handler
    /// (SMSZalveroSmsUnit), reports back what it sent, and hands on the texts it received.
    /// </summary>
    public class IMCSMSUnit
    {
        private readonly string dbConnection;
        private readonly CAlarmsHandlerLib alarmsHandlerLib;

        public IMCSMSUnit(string dbConnection, CAlarmsHandlerLib alarmsHandlerLib)
        {
            this.dbConnection = dbConnection;
            this.alarmsHandlerLib = alarmsHandlerLib;
        }

        /// <summary>The queue, or null when the SMS notifications use the AW04 modem.</summary>
        private SMSZalveroSmsUnit SmsQueue
        {
            // This is null when the alarms handler or its notifications handler is missing, and
            // callers then answer with a Nack.
            get { return alarmsHandlerLib == null || alarmsHandlerLib.AlarmNotificationsHandlerLib == null ? null : alarmsHandlerLib.AlarmNotificationsHandlerLib.SmsZalveroSmsUnit; }
        }

        private T Read<T>(NotionConnection conn) where T : class
        {
            // Any deserialization error becomes null, which each caller turns into a Nack.
            try { return JsonConvert.DeserializeObject<T>(conn.jsonEncoding.JSON); }
            catch (Exception) { return null; }
        }

        private int RadioBand()
        {
            try
            {
                using (SqlConnection con = new SqlConnection(dbConnection))
                using (SqlCommand command = new SqlCommand("SELECT TOP 1 zalveroSmsUnitBand FROM dbo.notificationSMSGlobalSettings", con))
                {
                    con.Open();
                    object band = command.ExecuteScalar();
                    // With no settings row, or a NULL band, the band is Auto. A SQL error also
                    // falls back to Auto after logging event 18401.
                    return band == null || band is DBNull ? (int)ZalveroSmsUnitBand.Auto : Convert.ToInt32(band);
                }
            }
            catch (SqlException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 18401);
                return (int)ZalveroSmsUnitBand.Auto;
            }
        }

        /// <summary>
        /// The unit's own power and communications fail texts go to the recipients of the SMS
        /// power/comms-fail group (groupType 4), with that group's timeout and round-robin time.
        /// </summary>
        public void SMSFailMessagesRequest(NotionConnection conn)
        {
            SMSPowerAndCommsFailRequest request = Read<SMSPowerAndCommsFailRequest>(conn);
            if (request == null) { conn.Send(JSONEncoding.NackResponse); return; }

            // The ACK response is built first, so a missing group or a SQL error still sends the
            // band, with empty texts and no numbers.
            SMSPowerAndCommsFailMessages response = new SMSPowerAndCommsFailMessages { result = JSONEncoding.ACK, band = RadioBand(), phoneNumbers = new List<string>() };
            try
            {
                using (SqlConnection con = new SqlConnection(dbConnection))
                using (SqlCommand command = new SqlCommand("SELECT TOP 1 idNotificationGroup, groupName, acknowledgeTimeout, roundRobinTimeout FROM dbo.notificationGroup WHERE groupType = @groupType AND emailTypeGroup = 0", con))
                {
                    command.Parameters.AddWithValue("@groupType", (int)NOTIFICATIONGROUPTYPE.PowerCommsFail);
                    con.Open();
                    int idGroup;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (!reader.Read()) { conn.Send(JsonConvert.SerializeObject(response)); return; }
                        idGroup = reader.GetInt32(0);
                        // Both fail texts are the group name.
                        response.powerFailMessage = response.commsFailMessage = reader.IsDBNull(1) ? string.Empty : reader.GetString(1);
                        // TimeSpan columns are sent as whole minutes, truncated; for example,
                        // 1h30m gives 90 and 90 seconds gives 1.
                        response.timeOut = reader.IsDBNull(2) ? 0 : (int)reader.GetTimeSpan(2).TotalMinutes;
                        response.roundRobinTime = reader.IsDBNull(3) ? 0 : (int)reader.GetTimeSpan(3).TotalMinutes;
                    }

                    // The command is reused. The @groupType parameter stays attached, but this
                    // query doesn't use it.
                    command.CommandText = "SELECT U.userTelephoneNo FROM dbo.notificationRecipient NR JOIN dbo.users U ON NR.Users_idUser = U.idUser " +
                        "WHERE NR.Notification_idNotificationGroup = @idGroup AND U.userTelephoneNo IS NOT NULL ORDER BY NR.roundRobinPriority";
                    command.Parameters.AddWithValue("@idGroup", idGroup);
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                            response.phoneNumbers.Add(reader.GetString(0));
                    }
                }
            }
            catch (SqlException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 18402);
            }
            // The reply is sent even after a SQL error, with whatever was read before it.
            conn.Send(JsonConvert.SerializeObject(response));
        }

        /// <summary>How many texts are waiting in the queue.</summary>
        public void NumberSMSMessagesRequest(NotionConnection conn)
        {
            SMSNoMessagesRequest request = Read<SMSNoMessagesRequest>(conn);
            SMSZalveroSmsUnit queue = SmsQueue;
            if (request == null || queue == null) { conn.Send(JSONEncoding.NackResponse); return; }

            conn.Send(JsonConvert.SerializeObject(new SMSNoMessages { result = JSONEncoding.ACK, numberMessages = queue.MessagesToSend.Count() }));
        }

        /// <summary>Hands the unit up to the number of queued texts it asks for, oldest first.</summary>
        public void SMSMessageRequest(NotionConnection conn)
        {
            NotionProJsonLib.SMSMessageRequest request = Read<NotionProJsonLib.SMSMessageRequest>(conn);
            SMSZalveroSmsUnit queue = SmsQueue;
            if (request == null || queue == null) { conn.Send(JSONEncoding.NackResponse); return; }

            SMSMessages response = new SMSMessages
            {
                result = JSONEncoding.ACK,
                band = RadioBand(),
                messages = queue.MessagesToSend.Take(Math.Max(0, request.numberOfMessages))
                    .Select(m => new SMSOutgoingMessage { id = m.MessageId, phoneNumber = m.PhoneNo, message = m.Message }).ToList()
            };
            conn.Send(JsonConvert.SerializeObject(response));
        }

        /// <summary>The unit's result for each text it tried to send.</summary>
        public void SMSMessageResponse(NotionConnection conn)
        {
            SMSMessageResonses request = Read<SMSMessageResonses>(conn);
            SMSZalveroSmsUnit queue = SmsQueue;
            if (request == null || queue == null) { conn.Send(JSONEncoding.NackResponse); return; }

            // A missing responses list reports nothing but is still acknowledged.
            foreach (SMSMessageResonse response in request.responses ?? Enumerable.Empty<SMSMessageResonse>())
                queue.SMSSendResponse(response.id, response.errorCode, response.errorText);
            conn.Send(JSONEncoding.AckResponse);
        }

        /// <summary>
        /// Texts the unit received; each entry may hold several modem replies joined by
        /// SMSZalveroSmsUnit.Split.
        /// </summary>
        public void SMSReceivedMessages(NotionConnection conn)
        {
            SMSMessageSend request = Read<SMSMessageSend>(conn);
            SMSZalveroSmsUnit queue = SmsQueue;
            if (request == null || queue == null) { conn.Send(JSONEncoding.NackResponse); return; }

            // The Ack goes out before the texts are handled, so a text that fails to parse is only
            // logged and is not reported to the unit.
            conn.Send(JSONEncoding.AckResponse);
            foreach (string messages in request.messages ?? Enumerable.Empty<string>())
            {
                // Empty pieces between separators are dropped.
                foreach (string message in messages.Split(new[] { SMSZalveroSmsUnit.Split }, StringSplitOptions.RemoveEmptyEntries))
                {
                    try
                    {
                        queue.SMSReceiveMessage(message);
                    }
                    catch (FormatException e)
                    {
                        CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Warning, 18403);
                    }
                }
            }
        }
    }
}
