/*
 * Represents a notification recipient by user ID, with a phone number or address and an optional
 * user name. Equality, the == and != operators and hashing all use only iUserID. Two contacts with
 * the same ID but different addresses or names therefore compare equal and collapse to one entry
 * in a set or dictionary.
 */
using System;

namespace ZALVERO.AlarmNotificationsHandlerLib
{
    public class CContact
    {
        public int iUserID;
        public string sPhoneNumberOrAddress;
        public string userName;

        public CContact( int iUserID, string sPhoneNumberOrAddress )
        {
            this.iUserID = iUserID;
            this.sPhoneNumberOrAddress = sPhoneNumberOrAddress;
        }
        
        public CContact( int userID, string phoneNumberOrAddress, string userName )
        {
            iUserID = userID;
            sPhoneNumberOrAddress = phoneNumberOrAddress;
            this.userName = userName;
        }

        /// <summary>
        /// Returns false for null or for any object that is not a CContact. Otherwise it compares
        /// only iUserID and ignores the address and the name.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            
            CContact contact = obj as CContact;
            if ((object)contact == null)
            {
                return false;
            }

            return (iUserID == contact.iUserID);
        }

        /// <summary>
        /// The casts to object stop this operator from calling itself. When either side is null,
        /// Object.Equals returns true only if both sides are null.
        /// </summary>
        public static bool operator ==(CContact contact1, CContact contact2)
        {
            if ((object)contact1 == null || (object)contact2 == null)
            {
                return Object.Equals(contact1, contact2);
            }

            return (contact1.Equals(contact2));
        }

        public static bool operator !=(CContact contact1, CContact contact2)
        {
            // Here contact1 == null calls the overloaded == above, which checks for null through
            // object casts.
            if (contact1 == null || contact2 == null)
            {
                return !Object.Equals(contact1, contact2);
            }

            return !(contact1.Equals(contact2));
        }

        /// <summary>
        /// Hashes by iUserID, so two equal contacts with the same iUserID get the same hash
        /// code in dictionaries and sets.
        /// </summary>
        public override int GetHashCode()
        {
            return iUserID.GetHashCode();
        }
    }
}
