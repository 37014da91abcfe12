using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace ZALVERO.AlarmNotificationsHandlerLib
{
    /// <summary>
    /// Holds one alarm's notification state: the contacts, the acknowledgement settings and a
    /// one-shot acknowledgement timer. Identifier is the key in the handler's dictionary and is
    /// also the timer's state object, so the timeout callback receives a Guid, not this object.
    /// </summary>
    public class CNotification: IDisposable
    {
        private Guid guidIdentifier = Guid.NewGuid();

        /// <summary>
        /// Constructor used by Email handling
        /// </summary>
        /// <param name="iIdAlarmLog">The Alarm database ID</param>
        /// <param name="tsAckTimeout">The length of time to wait before triggering the acknowledgement</param>
        /// <param name="AckTimeoutCallback">The callback to exectue when the timer expires</param>
        /// <param name="bConfirmAck">Whether to send an acknowledgement confirmation email</param>
        /// <param name="bResetOnAck">Whether to acknowledgement the alarm on email acknowledge</param>
        internal CNotification(int iIdAlarmLog, TimeSpan tsAckTimeout, TimerCallback AckTimeoutCallback, bool bConfirmAck, bool bResetOnAck, int iSiteID)
        {
            // The email constructor leaves ConfirmCode at 0 and the contact list empty; contacts
            // are added later through AddEmailContact.
            this.iIdAlarmLog = iIdAlarmLog;
            this.tsAckTimeout = tsAckTimeout;
            this.AckTimeoutCallback = AckTimeoutCallback;
            this.ConfirmAcknowledge = bConfirmAck;
            this.ResetOnAck = bResetOnAck;

            iIdSite = iSiteID;
        }

        /// <summary>
        /// Constructor used by SMS handling
        /// </summary>
        /// <param name="iIdAlarmLog">The Alarm database ID</param>
        /// <param name="iConfirmCode">The value used to identify acknowledgement from the remote SMS sender</param>
        /// <param name="tsAckTimeout">The length of time to wait before triggering the acknowledgement</param>
        /// <param name="AckTimeoutCallback">The callback to exectue when the timer expires</param>
        /// <param name="bConfirmAck">Whether to send an acknowledgement confirmation to the SMS sender</param>
        /// <param name="bResetOnAck">Whether to acknowledgement the alarm on SMS acknowledge</param>
        internal CNotification(int iIdAlarmLog, int iConfirmCode, TimeSpan tsAckTimeout, TimerCallback AckTimeoutCallback, bool bConfirmAck, bool bResetOnAck, int iSiteID)
        {
            this.iIdAlarmLog = iIdAlarmLog;
            this.ConfirmCode = iConfirmCode;
            this.tsAckTimeout = tsAckTimeout;
            this.AckTimeoutCallback = AckTimeoutCallback;
            this.ConfirmAcknowledge = bConfirmAck;
            this.ResetOnAck = bResetOnAck;

            iIdSite = iSiteID;
        }

        /// <summary>
        /// Constructor used by SMS handling
        /// </summary>
        /// <param name="iIdAlarmLog">The Alarm database ID</param>
        /// <param name="iConfirmCode">The value used to identify acknowledgemnet from the remote SMS sender</param>
        /// <param name="tsAckTimeout">The length of time to wait before triggering the acknowledgment</param>
        /// <param name="AckTimeoutCallback">The callback to exectue when the timer expires</param>
        /// <param name="bConfirmAck">Whether to send an acknowledgement confirmation to the SMS sender</param>
        /// <param name="bResetOnAck">Whether to acknowledgement the alarm on SMS acknowledge</param>
        /// <param name="ContactList">The list of phone numbers to notify</param>
        internal CNotification(int iIdAlarmLog, int iConfirmCode, TimeSpan tsAckTimeout, TimerCallback AckTimeoutCallback, bool bConfirmAck, bool bResetOnAck, Dictionary<int, string> ContactList,int iSiteID)
        {
            this.iIdAlarmLog = iIdAlarmLog;
            this.ConfirmCode = iConfirmCode;
            this.tsAckTimeout = tsAckTimeout;
            this.AckTimeoutCallback = AckTimeoutCallback;
            this.ConfirmAcknowledge = bConfirmAck;
            this.ResetOnAck = bResetOnAck;

            // The key is the user ID and the value is the phone number. Numbers that fail
            // validation are skipped, so the list can end up shorter than the dictionary.
            foreach (KeyValuePair<int, string> kvp in ContactList)
                AddPhoneContact(kvp.Value, kvp.Key);

            iIdSite = iSiteID;
        }

        internal CNotification(int iIdAlarmLog, int iConfirmCode, TimeSpan tsAckTimeout, TimerCallback AckTimeoutCallback, bool bConfirmAck, bool bResetOnAck, Dictionary<int, string> ContactList, string sSMSBody,int iSiteID)
        {
            this.iIdAlarmLog = iIdAlarmLog;
            this.ConfirmCode = iConfirmCode;
            this.tsAckTimeout = tsAckTimeout;
            this.AckTimeoutCallback = AckTimeoutCallback;
            this.ConfirmAcknowledge = bConfirmAck;
            this.ResetOnAck = bResetOnAck;

            foreach (KeyValuePair<int, string> kvp in ContactList)
                AddPhoneContact(kvp.Value, kvp.Key);

            this.sBody = sSMSBody;
            iIdSite = iSiteID;
        }

        /// <summary>
        /// The finalizer passes false, so the timer is left untouched on this path; only Dispose()
        /// releases it.
        /// </summary>
        ~CNotification()
        {
            // Disposed of flag is false
            Dispose(false);
        }

        /// <summary>
        /// Add an email contact to the list
        /// </summary>
        /// <param name="sAddress"></param>
        /// <param name="iUserID"></param>
        internal void AddEmailContact(string sAddress, int iUserID)
        {
            // Null, empty or whitespace input throws instead of being logged as in
            // AddPhoneContact, so callers must catch ArgumentException.
            if (string.IsNullOrWhiteSpace(sAddress))
            {
                throw new ArgumentException(sAddress + " is not a valid email address.");
            }

            // After trimming, an address needs at least three characters and an '@' somewhere
            // after the first character: "a@b" passes, while "@ab" and "ab" fail. Length is tested
            // first, so Substring never runs on a shorter string. Duplicate addresses are not
            // filtered.
            sAddress = sAddress.Trim();

            // Check to see if the destination email is formatted as a valid email
            if (sAddress.Length < 3 || !sAddress.Substring(1, sAddress.Length - 1).Contains('@'))
            {
                throw new ArgumentException(sAddress + " is not a valid email address.");
            }

            // Valid email address was found. Add it to our contact list.
            CContact contact = new CContact(iUserID, sAddress);
            ContactsList.Add(contact);
        }

        protected bool bDisposed;
        /// <summary>
        /// Keeps digits and a '+' only in the first position after trimming, drops whitespace, and
        /// rejects anything else. For example, " +1 555 0100" gives "+15550100", and "555-0100" is
        /// rejected because of the '-'. A rejected number is logged as a warning and not added, and
        /// no exception reaches the caller.
        /// </summary>
        internal void AddPhoneContact(string sNumber, int iUserID)
        {
            // retrieve only numbers from the string
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();

            try
            {
                sNumber = sNumber.Trim();
                for (int i = 0; i < sNumber.Length; i++)
                {
                    char ch = sNumber.ToCharArray()[i];
                    if ((i == 0 && ch == '+') || char.IsDigit(ch))
                        stringBuilder.Append(ch);
                    else if (!char.IsWhiteSpace(ch))
                        throw new ArgumentException(sNumber + " is not a valid phone number.");
                }

                CContact contact = new CContact(iUserID, stringBuilder.ToString());

                ContactsList.Add(contact);
            }
            catch (ArgumentException ex)
            {
                ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, System.Diagnostics.EventLogEntryType.Warning, 24501);
            }
        }
        /// <summary>
        /// Virtual so that disposing through a CNotification reference also reaches the round-robin
        /// override and stops its timer.
        /// </summary>
        public virtual void Dispose()
        {
            // Call the overriden dispose and indicate that   
            // this is a user-invoked dispose   
            Dispose(true);

            // Prevent the garbage collection from start running   
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// bDisposed is set before the timer is released, so a second call does nothing. The
        /// release takes timerLock, so it cannot interleave with the Contacts getter creating the
        /// timer.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            // Check and make sure this object has not been   
            // disposed already   
            if(!bDisposed)
            {
                bDisposed = true;

                // Dispose timer if its not null   
                if (disposing)
                {
                    lock (timerLock)
                    {
                        if (timerAck != null)
                            timerAck.Dispose();
                        timerAck = null;
                    }
                }
            }
        }
        protected TimerCallback AckTimeoutCallback;
        protected List<CContact> ContactsList = new List<CContact>();
        protected int iIdAlarmLog;
        protected int iIdSite;
        protected TimeSpan tsAckTimeout;
        protected Timer timerAck;
        protected object timerLock = new object();

        internal int AlarmLogID { get { return iIdAlarmLog; } }
        internal bool ConfirmAcknowledge { get; private set; }
        internal int ConfirmCode { get; private set; }
        /// <summary>
        /// Reading Contacts starts the acknowledgement timer the first time, so the timeout counts
        /// from the first read, not from construction. It returns a copy, so callers can iterate it
        /// while contacts are still being added.
        /// </summary>
        internal List<CContact> Contacts
        {
            get
            {
                lock (timerLock)
                {
                    // A period of -1 ms (infinite) makes the timer fire only once. A notification
                    // that takes no acknowledgement has no callback and so no timer.
                    if (timerAck == null && AckTimeoutCallback != null)
                        timerAck = new Timer(AckTimeoutCallback, this.Identifier, tsAckTimeout, TimeSpan.FromMilliseconds(-1));
                }

                List<CContact> Contacts = new List<CContact>();
                foreach (CContact t in ContactsList)
                    Contacts.Add(t);
                return Contacts;
            }
        }
        internal Guid Identifier { get { return guidIdentifier; } }
        internal string sBody;
        internal string sSubject;
        internal bool ResetOnAck { get; private set; }
        internal int SiteID
        {
            get
            {
                return iIdSite;
            }
        }
    }
}
