/*
 * Maps alarm types to the enable-flag and threshold column names of alarm tables, sorts control
 * device types into groups, and wraps JSON deserialisation. The ChanAlarm attribute marks
 * DBAlarmlogAlarmType members that are not channel-data alarms. AlarmLevelColumns and
 * IsChannelAlarm read it by reflection, and IsChannelAlarm treats an unmarked member as a channel
 * alarm. Both column-name lookups log an unexpected type and return an empty string instead of
 * throwing. ReportGranularity pairs a time unit with a count under the JSON names granularityType
 * and granularityBy.
 */
using System;
using System.Diagnostics;
using Newtonsoft.Json;
using ServiceLogging;

namespace ZALVERO {
    namespace WebLogDatabaseTypes {    // The DatabaseTypes classes and static class are used throughout the applications.
        /// <summary>
        /// Read from enum fields by reflection; members with no attribute count as channel-data
        /// alarms.
        /// </summary>
        public class ChanAlarm : Attribute {
            public ChanAlarm(bool bChannelDataAlarm) {
                ChannelDataAlarm = bChannelDataAlarm;
            }
            public bool ChannelDataAlarm { get; private set; }
        }

        public static class DatabaseTypes {
            public static string AlarmEnableColumn(DBAlarmlogAlarmType eDBAlarmlogAlarmType) {
                try {
                    // Aliases share their member's value and so map to the same column. Values
                    // outside the eight cases, such as OnOff, are logged with id 26004 and give an
                    // empty string.
                    switch (eDBAlarmlogAlarmType) {
                        case DBAlarmlogAlarmType.LevelHigh:
                            return "highAlarmEnable";
                        case DBAlarmlogAlarmType.LevelLow:
                            return "lowAlarmEnable";
                        case DBAlarmlogAlarmType.RangeHigh:
                            return "highRangeEnable";
                        case DBAlarmlogAlarmType.RangeLow:
                            return "lowRangeEnable";
                        case DBAlarmlogAlarmType.RateOfChange:
                            return "rateOfChangeEnable";
                        case DBAlarmlogAlarmType.Digital:
                            return "digitalEnable";
                        case DBAlarmlogAlarmType.BatteryWarn:
                            return "batteryWarnEnable";
                        case DBAlarmlogAlarmType.Elapsed:
                            return "elapsedTimeEnable";
                        default:
                            throw new ArgumentException("Unexpected DBAlarmlogAlarmType value.");
                    }
                } catch (ArgumentException iOpEx) {
                    CLogIF.WriteEventLogEntry(iOpEx.Message, EventLogEntryType.Error, 26004);
                    return string.Empty;
                }
            }

            public static string AlarmLevelColumns(DBAlarmlogAlarmType eDBAlarmlogAlarmType) {
                try {
                    // The value's name is looked up as a field to read its ChanAlarm marking. An
                    // alias may be the name returned, but each alias carries the same marking as
                    // its member, so the check gives the same result.
                    var chanAlarms = typeof(DBAlarmlogAlarmType).GetField(eDBAlarmlogAlarmType.ToString()).GetCustomAttributes(typeof(ChanAlarm), false) as ChanAlarm[];
                    // Only types marked false are rejected here. An unmarked type outside the five
                    // cases, such as ClimatemoirThreshold, passes this check and fails at the
                    // switch default instead; both cases log under 26005.
                    if (chanAlarms.Length > 0 && !chanAlarms[0].ChannelDataAlarm)
                        throw new ArgumentException("eDBAlarmlogAlarmType must be channel data alarm type.");

                    switch (eDBAlarmlogAlarmType) {
                        case DBAlarmlogAlarmType.LevelHigh:
                            return "highAlarm";
                        case DBAlarmlogAlarmType.LevelLow:
                            return "lowAlarm";
                        case DBAlarmlogAlarmType.RangeHigh:
                            return "highRange";
                        case DBAlarmlogAlarmType.RangeLow:
                            return "lowRange";
                        case DBAlarmlogAlarmType.RateOfChange:
                            // Rate of change needs two columns, so both names are returned as one
                            // comma-separated pair that fits into a SELECT list.
                            return "rateOfChange, rateOfChangePeriod";
                        default:
                            throw new ArgumentException("Unexpected DBAlarmlogAlarmType value.");
                    }
                } catch (ArgumentException iOpEx) {
                    CLogIF.WriteEventLogEntry(iOpEx.Message, EventLogEntryType.Error, 26005);
                    return string.Empty;
                }
            }

            public static bool IsCR2Device(CONTROLDEVICETYPE eCtlDevType) {
                return eCtlDevType == CONTROLDEVICETYPE.CR2GPRS || eCtlDevType == CONTROLDEVICETYPE.CR2IP || eCtlDevType == CONTROLDEVICETYPE.CR2USB;
            }

            public static bool IsNetworkDevice(CONTROLDEVICETYPE eControlDevice) {
                return eControlDevice == CONTROLDEVICETYPE.SR2 || eControlDevice == CONTROLDEVICETYPE.CR2IP;
            }

            /// <summary>
            /// Only these four types count as polled; every other value, including ones not defined
            /// in the enum, gives false.
            /// </summary>
            public static bool IsPollingDevice(CONTROLDEVICETYPE controlDevice) {
                switch (controlDevice) {
                    case CONTROLDEVICETYPE.NotionBase:
                    case CONTROLDEVICETYPE.ZalveroAlarm:
                    case CONTROLDEVICETYPE.ZalveroSMS:
                    case CONTROLDEVICETYPE.WardMonitorBase:
                        // Polled device types
                        return true;

                    default:
                        // Other device types
                        return false;
                }
            }

            public static bool IsChannelAlarm(DBAlarmlogAlarmType dbAlarmlogAlarmType) {
                // Uses the same reflection lookup as AlarmLevelColumns, so a value and any of its
                // aliases get the same answer.
                var chanAlarms = typeof(DBAlarmlogAlarmType).GetField(dbAlarmlogAlarmType.ToString()).GetCustomAttributes(typeof(ChanAlarm), false) as ChanAlarm[];

                // If there is no ChanAlarm attribute specified it is assumed to be an alarm on channel data, i.e. LevelHigh, LevelLow, RangeHigh, RangeLow and RateOfChange.
                var bIsChanAlarm = chanAlarms.Length == 0 || chanAlarms[0].ChannelDataAlarm;

                return bIsChanAlarm;
            }

            public static T JsonDeserialise<T>(string json) {
                // Uses Json.NET default settings, so the JsonProperty names on types such as
                // ReportGranularity set the expected JSON keys.
                return JsonConvert.DeserializeObject<T>(json);
            }
        }

        public class ReportGranularity {
            [JsonProperty(PropertyName = "granularityType")]
            public Type type;
            [JsonProperty(PropertyName = "granularityBy")]
            public int timeSlice;

            public ReportGranularity(Type type, int timeSlice) {
                this.type = type;
                this.timeSlice = timeSlice;
            }

            /// <summary>
            /// Without a string enum converter, Json.NET writes these as numbers, Minutes 0 through
            /// Weeks 3; Intervals and Minute share 0, so they read back as Minutes.
            /// </summary>
            public enum Type {
                Minutes,
                Hours,
                Days,
                Weeks,
                // Names 035 and 011 use for Minutes.
                Intervals = Minutes,
                Minute = Minutes
            }
        }
    }
}
