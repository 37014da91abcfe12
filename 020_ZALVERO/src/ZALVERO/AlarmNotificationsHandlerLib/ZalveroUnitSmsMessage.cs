/*
 * Represents one SMS to be sent through a unit, tagged with a user, site, confirmation code and an
 * increasing MessageId shared across all instances. Equality compares only MessageId. Each message
 * expires an hour after creation, and IncFailCount reports when sending has failed MaxFailCount
 * times. The phone number is filtered to an optional leading '+' followed by digits.
 */
using System;

using ServiceLogging;

namespace ZALVERO.AlarmNotificationsHandlerLib {
	/// <summary>SMS message to be sent through a unit.</summary>
	public class ZalveroUnitSmsMessage {
		/// <summary>
		/// Ticks count 100-nanosecond intervals, so dividing by 10,000,000 gives whole seconds; the
		/// cast to uint keeps the low 32 bits, and each constructor takes the current value and
		/// then increments it.
		/// </summary>
		private static uint nextMessageId = (uint)(DateTime.Now.Ticks / 10000000L);
		
		/// <summary> Create object for a user and a site. </summary>
		internal ZalveroUnitSmsMessage(int confirmCode, int idUser, int idSite, string phoneNo, string message) {
			SetPhoneNumber(phoneNo);
			ConfirmCode = confirmCode;
			this.IdUser = idUser;
			this.IdSite = idSite;
			this.Message = message;
			this.MessageId = nextMessageId++;
		}

		/// <summary> Create object for a user without a site. </summary>
		internal ZalveroUnitSmsMessage(int confirmCode, int idUser, string phoneNo, string message) {
			SetPhoneNumber(phoneNo);
			ConfirmCode = confirmCode;
			this.IdUser = idUser;
			this.IdSite = -1;
			this.Message = message;
			this.MessageId = nextMessageId++;
		}

		/// <summary> Create object from a wake-up call.</summary>
		internal ZalveroUnitSmsMessage(string telephoneNo, string message) {
			// ConfirmCode and IdUser keep their default 0 here.
			SetPhoneNumber(telephoneNo);
			this.Message = message;
			this.IdSite = -1;
			this.MessageId = nextMessageId++;
		}

		public override bool Equals(object obj) {
			if(Object.ReferenceEquals(obj, null)) { return false; }
			ZalveroUnitSmsMessage message = obj as ZalveroUnitSmsMessage;
			if(message as ZalveroUnitSmsMessage == null) { return false; }
            return this.MessageId.Equals(message.MessageId);
        }

		public static bool operator ==(ZalveroUnitSmsMessage messsage1, ZalveroUnitSmsMessage messsage2) {
			// With either side null, Object.Equals returns true only when both are null.
			if(((object)messsage1 == null) || ((object)messsage2 == null)) { return Object.Equals(messsage1, messsage2); }
			return messsage1.Equals(messsage2);
		}

		public static bool operator !=(ZalveroUnitSmsMessage messsage1, ZalveroUnitSmsMessage messsage2) {
			if((messsage1 == null) || (messsage2 == null)) { return !Object.Equals(messsage1, messsage2); }
			return !messsage1.Equals(messsage2);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		private const int MaxFailCount = 5;
		private int failCount;
		/// <summary>
		/// Initialised when the object is constructed, one hour ahead of the local clock.
		/// </summary>
		private DateTime expireTime = DateTime.Now.AddHours(1);

		internal int ConfirmCode { get; private set; }
		internal int IdUser { get; private set; }
		internal int IdSite { get; private set; }
		public string Message { get; private set; }
		internal DateTime ExpireTime => this.expireTime;
		public uint MessageId { get; private set; }
		public string PhoneNo { get; private set; }

		internal bool IncFailCount() {
			// Returns false for the first four calls and true from the fifth onward.
			return(++failCount >= MaxFailCount);
		}		
		
		private void SetPhoneNumber(string phoneNo) {
			try {
				phoneNo = phoneNo.Trim();
				string filteredNumber = string.Empty;
				for(int i = 0; i < phoneNo.Length; i++) {
					char digit = phoneNo.ToCharArray()[i];
					if((i == 0 && digit == '+') || Char.IsDigit(digit))
						filteredNumber += digit.ToString();
					else if(!Char.IsWhiteSpace(digit))
						throw new ArgumentException(phoneNo + " is not a valid phone number.");
				}
				PhoneNo = filteredNumber;
			} catch(ArgumentException argEx) {
				// On an invalid number the warning is logged as event 25201 and PhoneNo stays
				// null.
				CLogIF.WriteEventLogEntry(argEx.Message, System.Diagnostics.EventLogEntryType.Warning, 25201);
			}
		}
	}
}
