/*
 * Builds an SMS text and the set of recipients it goes to. Constructors set maxLength before
 * Message because the Message setter truncates against it. They fill a user-ID-to-number
 * dictionary through AddContact, which normalises each number and logs and skips invalid ones.
 * Reading Message prepends a localized confirmation-code line whenever ConfirmCode is zero or
 * more, and constructors without a code use -1 to suppress it. Contacts and UserIDs expose that
 * dictionary's values and keys, and UserID maps a number back to its user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;

using ServiceLogging;

namespace ZALVERO.AlarmNotificationsHandlerLib {

	/// <summary>
	/// CSMSMessage: Holds SMS message and all associated information.
	/// Messages longer than the maximum length are truncated.
	/// </summary>
	public class CSMSMessage {

		/// <summary>
		/// No body is stored here; until Message is assigned, reading it yields just the
		/// confirmation line and NEWLINE, since concatenating a null body adds nothing.
		/// </summary>
		internal CSMSMessage(int confirmCode, int siteID, int maxLength, bool fullMessage) {
			LocRM = new ResourceManager("ZALVERO.AlarmNotificationsHandlerLib.AlarmNotificationsHandlerStrings", typeof(CSMSMessage).Assembly);
			this.maxLength = maxLength;
			ConfirmCode = confirmCode;
			iIDSite = siteID;
			this.fullMessage = fullMessage;
		}
        internal CSMSMessage(string message, int maxLength)
        {
            LocRM = new ResourceManager("ZALVERO.AlarmNotificationsHandlerLib.AlarmNotificationsHandlerStrings", typeof(CSMSMessage).Assembly);
            this.maxLength = maxLength;
            Message = message;
            ConfirmCode = -1;
        }
        internal CSMSMessage(string message, int confirmCode, int siteID, int maxLength, bool fullMessage) {
			LocRM = new ResourceManager("ZALVERO.AlarmNotificationsHandlerLib.AlarmNotificationsHandlerStrings", typeof(CSMSMessage).Assembly);
			this.maxLength = maxLength;
			Message = message;
			ConfirmCode = confirmCode;
			iIDSite = siteID;
			this.fullMessage = fullMessage;
		}
		internal CSMSMessage(int confirmCode, Dictionary<int, string> contacts, int siteID, int maxLength, bool fullMessage) {
			LocRM = new ResourceManager("ZALVERO.AlarmNotificationsHandlerLib.AlarmNotificationsHandlerStrings", typeof(CSMSMessage).Assembly);
			this.maxLength = maxLength;
			ConfirmCode = confirmCode;
			// Each key becomes the user ID and each value the number, passed through AddContact's
			// filtering.
			foreach(KeyValuePair<int, string> kvp in contacts) {
				AddContact(kvp.Value, kvp.Key);
			}
			iIDSite = siteID;
			this.fullMessage = fullMessage;
		}

		internal CSMSMessage(string message, List<CContact> Contacts, int maxLength) {
			LocRM = new ResourceManager("ZALVERO.AlarmNotificationsHandlerLib.AlarmNotificationsHandlerStrings", typeof(CSMSMessage).Assembly);
			this.maxLength = maxLength;
			Message = message;
			ConfirmCode = -1;
			foreach(CContact c in Contacts) {
				AddContact(c.sPhoneNumberOrAddress, c.iUserID);
			}
		}

		internal CSMSMessage(string message, List<CContact> contacts, int siteID, int maxLength) {
			LocRM = new ResourceManager("ZALVERO.AlarmNotificationsHandlerLib.AlarmNotificationsHandlerStrings", typeof(CSMSMessage).Assembly);
			this.maxLength = maxLength;
			Message = message;
			ConfirmCode = -1;
			foreach(CContact c in contacts) {
				AddContact(c.sPhoneNumberOrAddress, c.iUserID);
			}
			iIDSite = siteID;
		}

		internal CSMSMessage(string message, int confirmCode, List<CContact> contacts, int siteID, int maxLength, bool fullMessage) {
			LocRM = new ResourceManager("ZALVERO.AlarmNotificationsHandlerLib.AlarmNotificationsHandlerStrings", typeof(CSMSMessage).Assembly);
			this.maxLength = maxLength;
			Message = message;
			ConfirmCode = confirmCode;
			foreach(CContact c in contacts) {
				AddContact(c.sPhoneNumberOrAddress, c.iUserID);
			}
			iIDSite = siteID;
			this.fullMessage = fullMessage;
		}

		/// <summary>
		/// The single recipient goes into Contact only; PhoneNumbers stays empty, so Contacts and
		/// UserIDs return empty lists.
		/// </summary>
		internal CSMSMessage(string message, string contact, int maxLength) {
			LocRM = new ResourceManager("ZALVERO.AlarmNotificationsHandlerLib.AlarmNotificationsHandlerStrings", typeof(CSMSMessage).Assembly);
			this.contact = contact;
			ConfirmCode = -1;
			this.maxLength = maxLength;
			Message = message;
		}

		internal void AddContact(string sNumber, int iUserID) {
			try {
				// Example: " +12 345 678 " becomes "+12345678", while "12-34" throws on '-', is
				// logged as event 25001 and is not added. A '+' is kept only as the first
				// character after trimming. A null number throws NullReferenceException, which
				// this catch does not handle.
				sNumber = sNumber.Trim();
				string filteredNumber = string.Empty;
				for(int i = 0; i < sNumber.Length; i++) {
					char digit = sNumber.ToCharArray()[i];
					if((i == 0 && digit == '+') || Char.IsDigit(digit))
						filteredNumber += digit.ToString();
					else if(!Char.IsWhiteSpace(digit))
						throw new ArgumentException(sNumber + " is not a valid phone number.");
				}
				// Dictionary.Add throws ArgumentException for a user ID already present; the catch
				// logs it and the first number is kept.
				PhoneNumbers.Add(iUserID, filteredNumber);
			} catch(ArgumentException argEx) {
				CLogIF.WriteEventLogEntry(argEx.Message, System.Diagnostics.EventLogEntryType.Warning, 25001);
			}
		}
        internal string Message
        {
            // The prefix is added on read, after the setter's truncation, so the returned text can
            // be longer than maxLength.
            get { return ConfirmCode >= 0 ? string.Format(this.fullMessage ? this.LocRM.GetString("ConfirmCodeFl_ID") : this.LocRM.GetString("ConfirmCode_ID"), ConfirmCode.ToString()) + NEWLINE + this.message : this.message; }

            set
            {
                // Remove(maxLength - 1) keeps the first maxLength - 1 characters: with maxLength
                // 160, a 170-character value is stored as 159 characters.
                if (value.Length > this.maxLength)
                {
                    CLogIF.WriteDebugLine(value + " : SMS Message to long.");
                    this.message = value.Remove(this.maxLength - 1);
                }
                else
                    this.message = value;
            }
        }

        internal int ConfirmCode { get; private set; }
		
		internal List<string> Contacts {
			// Values and Keys of one Dictionary enumerate in matching order, so Contacts[i]
			// belongs to UserIDs[i].
			get { return PhoneNumbers.Values.ToList(); }
		}
		
		internal int Site {
			get { return iIDSite; }
		}
		
		internal List<int> UserIDs {
			get { return PhoneNumbers.Keys.ToList(); }
		}
		public const string NEWLINE = "\r\n";

		int maxLength;
		ResourceManager LocRM;
		string message;
		bool fullMessage;
		/// <summary>
		/// -1 marks a message built without a site.
		/// </summary>
		int iIDSite = -1;
		Dictionary<int, string> PhoneNumbers = new Dictionary<int, string>();

		internal int UserID(string sPhoneNumber) {
			// Returns the first matching user; ElementAt(0) throws ArgumentOutOfRangeException
			// when no entry holds this exact filtered number.
			return PhoneNumbers.Where(kvp => (kvp.Value == sPhoneNumber)).ElementAt(0).Key;
		}

		private string contact = "";
		internal string Contact {
			get {
				return contact;
			}

            set
            {
                contact = value;
            }

        }
	}
}
