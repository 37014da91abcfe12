/*
 * Sends a notification to one contact at a time. Each read of NextContact returns the next
 * contact, starts a periodic round-robin timer on the first read and re-arms the one-shot
 * acknowledgement timer. The round-robin timer passes this object as its state, and its callback
 * reads NextContact again. When the list is used up, reading starts again from the first contact
 * while cycles remain. Otherwise the round-robin timer is stopped and null is returned. Disposal
 * stops the round-robin timer, then the base acknowledgement timer.
 */
using System.Collections.Generic;
using System.Threading;
using System;

namespace ZALVERO.AlarmNotificationsHandlerLib
{
    class CRoundRobinNotification : CNotification
    {
        internal CRoundRobinNotification(int iIdAlarmLog, 
            TimeSpan tsAckTimeout,
            TimerCallback AckTimeoutCallback,
            bool bConfirmAck,
            bool bResetOnAck,
            TimeSpan tsRRTimeout,
            TimerCallback RoundRobinTimeoutCallback,int iSiteID)
            : base(iIdAlarmLog, tsAckTimeout, AckTimeoutCallback, bConfirmAck, bResetOnAck, iSiteID)
        {
            // With no remaining cycles, contacts are walked once.
            iRRCyclesToGo = 0;

            this.tsRRTimeout = tsRRTimeout;
            this.RoundRobinTimeoutCallback = RoundRobinTimeoutCallback;
        }

        internal CRoundRobinNotification(int iIdAlarmLog,
            int iConfirmCode,
            TimeSpan tsAckTimeout,
            TimerCallback AckTimeoutCallback,
            bool bConfirmAck,
            bool bResetOnAck, 
            int iRoundRobinCycles, 
            TimeSpan tsRRTimeout,
            TimerCallback RoundRobinTimeoutCallback, int iSiteID)
            : base(iIdAlarmLog, iConfirmCode, tsAckTimeout, AckTimeoutCallback, bConfirmAck, bResetOnAck,iSiteID)
        {
            // iRoundRobinCycles counts total passes, and the first pass is not counted here. For
            // example, 3 gives 2 more passes after the first, and 1 or less gives a single pass,
            // because NextContact only restarts while the value is above zero.
            iRRCyclesToGo = iRoundRobinCycles - 1;

            this.tsRRTimeout = tsRRTimeout;
            this.RoundRobinTimeoutCallback = RoundRobinTimeoutCallback;
        }

        internal CRoundRobinNotification(int iIdAlarmLog,
            int iConfirmCode,
            TimeSpan tsAckTimeout,
            TimerCallback AckTimeoutCallback,
            bool bConfirmAck,
            bool bResetOnAck,
            Dictionary<int, string> Contactlist,
            int iRoundRobinCycles,
            TimeSpan tsRRTimeout,
            TimerCallback RoundRobinTimeoutCallback, int iSiteID)
            : base(iIdAlarmLog, iConfirmCode, tsAckTimeout, AckTimeoutCallback, bConfirmAck, bResetOnAck, Contactlist,iSiteID)
        {
            iRRCyclesToGo = iRoundRobinCycles - 1;

            this.tsRRTimeout = tsRRTimeout;
            this.RoundRobinTimeoutCallback = RoundRobinTimeoutCallback;

        }

        internal CRoundRobinNotification(int iIdAlarmLog,
            int iConfirmCode,
            TimeSpan tsAckTimeout,
            TimerCallback AckTimeoutCallback,
            bool bConfirmAck,
            bool bResetOnAck,
            Dictionary<int, string> Contactlist,
            int iRoundRobinCycles,
            TimeSpan tsRRTimeout,
            TimerCallback RoundRobinTimeoutCallback, string sSMSBody, int iSiteID)
            : base(iIdAlarmLog, iConfirmCode, tsAckTimeout, AckTimeoutCallback, bConfirmAck, bResetOnAck, Contactlist, sSMSBody, iSiteID)
        {
            iRRCyclesToGo = iRoundRobinCycles - 1;

            this.tsRRTimeout = tsRRTimeout;
            this.RoundRobinTimeoutCallback = RoundRobinTimeoutCallback;

        }

        internal int iRRCyclesToGo;

        /// <summary>
        /// Example with two contacts and iRRCyclesToGo 1: successive reads return contact 0, 1, 0,
        /// 1 and then null.
        /// </summary>
        internal CContact NextContact
        {
            get
            {
                if (iPhoneIndex >= ContactsList.Count)
                {
                    if (iRRCyclesToGo > 0)
                    {
                        --iRRCyclesToGo;
                        iPhoneIndex = 0;
                    }
                    else
                    {
                        // Stop the timer
                        if (timerRoundRobin != null)
                        {
                            timerRoundRobin.Dispose();
                            timerRoundRobin = null;
                        }
                        return null;
                    }
                }

                // Round Robin timer is started with the first contact
                if (timerRoundRobin == null)
                    timerRoundRobin = new Timer(RoundRobinTimeoutCallback, this, tsRRTimeout, tsRRTimeout);

                // Start Acknowledge timer if it's the first, otherwise restart it
                lock (timerLock)
                {
                    // Change pushes the acknowledgement deadline back on every new contact, so the
                    // timeout counts from the latest contact reached rather than from the first.
                    if (timerAck == null)
                        timerAck = new Timer(AckTimeoutCallback, this.Identifier, tsAckTimeout, TimeSpan.FromMilliseconds(-1));
                    else
                        timerAck.Change(tsAckTimeout, TimeSpan.FromMilliseconds(-1));                                         
                }

                // Post-increment hands out the current contact and leaves the index on the next
                // one for the following read.
                return ContactsList[iPhoneIndex++];
            }
        }
        private int iPhoneIndex;
        /// <summary>
        /// The base Dispose(bool) is not virtual, so this override is needed for disposal through
        /// this type to reach this class's Dispose(bool) and stop the round-robin timer.
        /// </summary>
        public override void Dispose()
        {
            // Call the overriden dispose and indicate that   
            // this is a user-invoked dispose   
            Dispose(true);

            // Prevent the garbage collection from start running   
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// bDisposed is set inside base.Dispose, so a second call finds it true and does nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            // Check and make sure this object has not been   
            // disposed already   
            if (!bDisposed)
            {                
                // Dispose timer if its not null   
                if (disposing)
                {
                    if (timerRoundRobin != null)
                        timerRoundRobin.Dispose();
                }
                timerRoundRobin = null;    
                base.Dispose(disposing);
            }
        }
        /// <summary>
        /// Receives this object as its state on each tick.
        /// </summary>
        private TimerCallback RoundRobinTimeoutCallback;
        private TimeSpan tsRRTimeout;
        private Timer timerRoundRobin;
    }
}
