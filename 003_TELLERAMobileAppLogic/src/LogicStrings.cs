namespace TELLERA.MobileApp.Logic
{
    /// <summary>
    /// Push-notification texts: titles for one and for several new alarms, and bodies whose {0}
    /// is the sensor's name.
    /// </summary>
    internal static class LogicStrings
    {
        /// <summary>Body for one new alarm; {0} = sensor name.</summary>
        public const string LocalizedText1 = "New alarm on {0}";

        /// <summary>Body for several new alarms; {0} = sensor name.</summary>
        public const string LocalizedText2 = "New alarms on {0}";

        /// <summary>Title for one new alarm.</summary>
        public const string LocalizedText3 = "Sensor Alarm";

        /// <summary>Title for several new alarms.</summary>
        public const string LocalizedText4 = "Sensor Alarms";
    }
}
