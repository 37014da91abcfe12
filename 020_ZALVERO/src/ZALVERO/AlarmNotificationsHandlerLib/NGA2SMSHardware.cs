using System;
using System.Collections.Generic;
using ServiceLogging;
using System.Runtime.CompilerServices;

namespace ZALVERO.AlarmNotificationsHandlerLib
{
    //========================SMS Hardware Interface and other related definitions ===============

    /// <summary>
    /// Global SMS accepted values
    /// </summary>
    internal enum ZalveroSmsUnitRadioBand
    {
        Auto = 0,
        GSM850 = 1,
        GSM900 = 2,
        DCS1800 = 3,
        PCS1900 = 4

    }

    /// <summary>
    /// Each value names a pair of bands, unlike ZalveroSmsUnitRadioBand which names single bands.
    /// </summary>
    internal enum AW04RADIOBAND
    {
        GSM900DCS1800 = 0,
        GSM900DCS1900 = 1,
        GSM850DCS1800 = 2,
        GSM850DCS1900 = 3
    }
      /// <summary>
      /// This is for the callback on an asynchronous device (i.e,
      /// SMS alert) informing it of possible problems.
      /// </summary>
      public enum ZalveroSmsUnitSendError
      {
          /// <summary>
          /// Ok is zero, so a zero code means the send reported no problem.
          /// </summary>
          Ok = 0,
          SendFail = 1,
          NoSIM = 2,
          NoNetwork = 3,
          GSMError = 4
      } // eo enum ZalveroSmsUnitSendError

      internal delegate void DeviceEventDelegate(int WParam, IntPtr lParam);

      internal delegate void CommsStatusEventDelegate(CCommsStatusEventArgs commsStatusEventArgs);

      public delegate void ServiceMessageHandlerDelegate();

    internal interface ISMSHardware:IDisposable
    {
		/// <summary>
		/// Takes the confirm code of the message to cancel.
		/// </summary>
		void CancelSMS(int iConfirmCode);
		void DeviceEvent(int WParam, IntPtr LParam);
		/// <summary>
		/// Limit on message length, presumably in characters, that the hardware accepts per SMS.
		/// </summary>
		int MaxMessageLength {get;}
		bool PluggedIn {get;}
		void SendSMS(CSMSMessage SMSMessage);
		void SendSMS(List<CSMSMessage> SMSMessages);
		void SendTestSMS(CSMSMessage SMSMessage);
		/// <summary>
		/// Number of messages the hardware can hold queued for sending.
		/// </summary>
		int SMSMaxQueueSize {get;}
		
	} // eo interface ISMSHardware

}
