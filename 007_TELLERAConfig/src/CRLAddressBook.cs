namespace TELLERAConfig
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using ZALVERO.IniFile;

    /// <summary>The hours of one day in which a contact takes alerts.</summary>
    public class CActiveTime
    {
        public TimeSpan Start;
        public TimeSpan End;

        public CActiveTime(TimeSpan start, TimeSpan end)
        {
            Start = start;
            End = end;
        }
    }

    /// <summary>
    /// A contact of the RadioLog address book: telephone number, e-mail address and the days and
    /// hours it takes alerts. The database user it becomes is set by the import (-1 until then).
    /// </summary>
    public class CRLContact : Dictionary<DayOfWeek, CActiveTime>
    {
        private bool bIgnore;

        public int iUserID = -1;
        public string PhoneNumber;
        public string EmailAddress;

        public bool IgnoreContact
        {
            get { return bIgnore; }
        }

        public void SetIgnore()
        {
            bIgnore = true;
        }
    }

    /// <summary>
    /// The RadioLog address book (Data\Abook.txt), keyed by contact name. The file is ini text:
    /// one [name] section per contact with the keys Phone, Email and, for each day the contact
    /// takes alerts, the day's English name with "hh:mm-hh:mm" (for example Monday=08:00-17:30).
    /// </summary>
    public class CRLAddressBook : Dictionary<string, CRLContact>
    {
        public static CRLAddressBook Load(string sPath)
        {
            CIniFile abook = new CIniFile(sPath);
            CRLAddressBook book = new CRLAddressBook();
            foreach (string sName in abook.SectionNames())
            {
                CRLContact contact = new CRLContact();
                contact.PhoneNumber = abook.ReadValue(sName, "Phone");
                contact.EmailAddress = abook.ReadValue(sName, "Email");
                foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
                {
                    string[] times = abook.ReadValue(sName, day.ToString()).Split('-');
                    TimeSpan start, end;
                    // A day without a valid range is a day the contact takes no alerts.
                    if (times.Length == 2 &&
                        TimeSpan.TryParse(times[0].Trim(), CultureInfo.InvariantCulture, out start) &&
                        TimeSpan.TryParse(times[1].Trim(), CultureInfo.InvariantCulture, out end))
                        contact.Add(day, new CActiveTime(start, end));
                }
                if (!book.ContainsKey(sName))
                    book.Add(sName, contact);
            }
            return book;
        }
    }

    /// <summary>A notification group and its contacts with their round-robin positions (-1 for none).</summary>
    public class CGroup
    {
        public int iIdNotificationgroup;
        public Dictionary<string, int> Contacts = new Dictionary<string, int>();
    }

    /// <summary>An alarm group: the sensors and alarm types its contacts are told of.</summary>
    public class CAlarmGroup : CGroup
    {
        public List<int> SensorDBSNs = new List<int>();
        public List<ZALVERO.WebLogDatabaseTypes.DBAlarmlogAlarmType> AlarmTypes = new List<ZALVERO.WebLogDatabaseTypes.DBAlarmlogAlarmType>();
    }

    /// <summary>Alarm groups keyed by their title.</summary>
    public class CAlarmGroups : Dictionary<string, CAlarmGroup>
    {
    }

    /// <summary>The system group: the activity types its contacts are told of.</summary>
    public class CSystemGroup : CGroup
    {
        public List<ZALVERO.WebLogDatabaseTypes.ACTIVITYTYPE> types = new List<ZALVERO.WebLogDatabaseTypes.ACTIVITYTYPE>();
    }
}
