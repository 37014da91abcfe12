/*
 * Decodes Notion transmitter data in two ways: live readings become SensorData, and backfill
 * memory dumps become lists of TransmitterData. For a live reading, each channel's hex string is
 * parsed as a signed or unsigned 16-bit value according to its channel type. Acquisition error
 * codes and unparsable strings become NaN, and the values are then mapped onto the output channels
 * that sensorDefs defines for the sensor type, with type-specific calibration, before CheckFilters
 * runs. For a backfill, setup fields are read at a fixed offset and the record area is scanned for
 * wrap and power-up markers. Records are then rebuilt newest first, with timestamps that step back
 * by the logging interval.
 */
using System;
using System.Linq;
using ZALVERO.AlarmsHandlerLib;
using ZALVERO.Sensors;
using ZALVERO.WebLogDatabaseTypes;
using ZALVERO.NotionProJsonLib;
using ServiceLogging;
using System.Collections.Generic;
using System.Globalization;
using static ZALVERO.WebLogDatabaseTypes.CommonDataAccess;
using ZALVERO.ChannelCalculations;
using ZALVERO.SensorDefinitions;
using System.Diagnostics;

namespace ZALVERO.NotionDevicesLib
{
    internal class TransmitterDecode : Sensor
    {
        public const int AdcResolution = 12;

        /// <summary>
        /// Byte offset of the backfill setup block. The fields read from it lie at most 40 bytes
        /// in, and the length check asks for 44.
        /// </summary>
        private const int BackfillSetupData = 7432;
        /// <summary>
        /// End of the record area. Records are 8 bytes each (three 16-bit channels, then a 16-bit
        /// marker slot) and fill downward from this offset.
        /// </summary>
        private const int BackFillVersionData = 7424;
        /// <summary>
        /// These values are matched against the marker slot at record offset +6; any other value
        /// there is treated as an ordinary record.
        /// </summary>
        private const ushort MarkerBeforeWrap = 0xDDDD;
        private const ushort MarkerAfterWrap = 0xBBBB;
        private const ushort MarkerPowerUp = 0x9999;

        private System.Resources.ResourceManager locRM;

        internal TransmitterDecode(string dbConnection, CAlarmsHandlerLib alarmsHandlerLib) : base(dbConnection, alarmsHandlerLib, AdcResolution)
        {
            // Each activity log message is fetched twice, once in the current culture and once in
            // the invariant culture, and both are written.
            locRM = new System.Resources.ResourceManager("ZALVERO.NotionDevicesLib.NotionDevicesLibStrings", typeof(TransmitterDecode).Assembly);
        }

        internal SensorData GetSensorData(TransmitterData sensorReading, int sensorDBSN, int sensorType, DateTime sampleTime, INPUTTYPE inputType)
        {

            // A reading with fewer than three channels is logged and returns an empty SensorData
            // instead of throwing.
            if (sensorReading.Channels.Count() < 3)
            {
                CLogIF.WriteDebugLine("Corrupt Notion data message for Sensor type: " + sensorType.ToString(CultureInfo.InvariantCulture));
                return new SensorData();
            }

            // An unknown sensor type is not caught here and propagates to the caller.
            if (!sensorDefs.ContainsKey(sensorType))
            {
                throw new ArgumentException("Database Sensor SN " + sensorDBSN.ToString() + " has Unknown Sensor type " + sensorType.ToString());
            }

            // Both arrays follow the channel order of the reading, so index i always refers to the
            // same raw channel.
            var channelValues = new double[sensorReading.Channels.Count()];
            var channelTypes = new NotionChannelType[sensorReading.Channels.Count()];

            int index = 0;
            foreach (ChannelData channel in sensorReading.Channels)
            {
                channelTypes[index] = (NotionChannelType)(channel.ChannelType);

                // Signed types read the hex as two's complement, so "FF38" gives -200, while
                // unsigned types read it as 65336.
                if (IsSigned((NotionChannelType)(channel.ChannelType)))
                {
                    if (Int16.TryParse(channel.Data, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out Int16 value))
                    {
                        // Error codes become NaN, which GetSensorData below turns into an invalid
                        // output value.
                        channelValues[index] = HandleErrorCode(dbConnection, sensorDBSN, channelTypes[index], value) ? Double.NaN : value;
                    }
                    else
                    {
                        CLogIF.WriteDebugLine("Corrupt channel values in sensor: " + sensorReading.SerialNumber + " at: " + sensorReading.DeviceTime.ToString("u") + " channel: " + index.ToString(CultureInfo.InvariantCulture) + " data: " + channel.Data);
                        // A bad channel is marked invalid; later channels are still parsed.
                        channelValues[index] = Double.NaN;
                    }
                }
                else
                {
                    if (UInt16.TryParse(channel.Data, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out UInt16 value))
                    {
                        // The cast to Int16 applies only to the error-code test, so raw 0x8000 to
                        // 0x8010 also count as error codes; the stored value stays unsigned.
                        channelValues[index] = HandleErrorCode(dbConnection, sensorDBSN, channelTypes[index], (Int16)value) ? Double.NaN : value;
                    }
                    else
                    {
                        CLogIF.WriteDebugLine("Corrupt channel values in sensor: " + sensorReading.SerialNumber + " at: " + sensorReading.DeviceTime.ToString("u") + " channel: " + index.ToString(CultureInfo.InvariantCulture) + " data: " + channel.Data);
                        channelValues[index] = Double.NaN;
                    }
                }

                ++index;
            }

            // Raw values are mapped to the sensor type's output channels first; CheckFilters also
            // receives the raw values and the sample time.
            var sensorData = GetSensorData(channelValues, channelTypes, sensorDBSN, sensorType, inputType);

            return CheckFilters(sensorData, channelValues, sensorDBSN, sensorType, sampleTime);
        }

        /// <summary>
        /// Temperature types other than the thermistor types decode as signed; every other type
        /// decodes as unsigned.
        /// </summary>
        private bool IsSigned(NotionChannelType notionChannelType)
        {
            switch (notionChannelType)
            {
                case NotionChannelType.AdcTemp:
                case NotionChannelType.ExtPT100_1:
                case NotionChannelType.ExtPT100_2:
                case NotionChannelType.ExtTypeT_1:
                case NotionChannelType.ExtTypeT_2:
                case NotionChannelType.SensirionTemp:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Reserved raw values at the bottom of the Int16 range. HandleErrorCode treats anything at
        /// or below ErrorLimit as an error and records it by name when the value matches a member
        /// here.
        /// </summary>
        private enum AquisitionErrorCode : short
        {
            ErrorLimit = -32752,
            OverRange = -32762,
            UnderRange = -32763,
            CJError = -32764,
            BrokenTC = -32765,
            Error = -32766,
            Null = -32767
        }

        /// <summary>
        /// Each definition of the sensor type with sensorChannelNo above zero and Compensation
        /// false copies the raw value at SensorChannelIndex to OutChannelIndex through its
        /// conversion. The length check throws to the caller, but an unknown-type ArgumentException
        /// inside the loop is logged and yields an empty SensorData.
        /// </summary>
        private SensorData GetSensorData(double[] channelValues, NotionChannelType[] channelTypes, int sensorDBSN, int sensorType, INPUTTYPE inputType)
        {
            if (channelValues.Length != channelTypes.Length)
            {
                throw new ArgumentException("channelValues and channelTypes must have the same length.");
            }

            var sensorData = new SensorData()
            {
                NumberOfChannels = sensorDefs[sensorType].iNumberOfOutputChannels
            };
            // Negative infinity marks outputs that no definition fills, that had an invalid raw
            // value, or whose type check failed.
            for (int i = 0; i < sensorData.dataValues.Length; i++)
            {
                sensorData.dataValues[i] = double.NegativeInfinity;
            }

            // for each channel in every sample
            try
            {
                foreach (var channel in sensorDefs[sensorType].Values.Where(x => x.sensorChannelNo > 0 && !x.Compensation))
                {
                    int channelIndex = channel.OutChannelIndex;
                    int sensorIndex = channel.SensorChannelIndex;

                    sensorData.channeltypes[channelIndex] = channel.type;

                    // Door inputs take a separate path. Channel 1 decides the door value, and the
                    // other channels are either invalidated as a whole reading or converted
                    // through CalcScout.
                    if (inputType == INPUTTYPE.Door)
                    {
                        if (channelTypes[sensorIndex] == NotionChannelType.Door)
                        {
                            // Any positive channel 1 value gives 100, otherwise 0. The time is the
                            // door channel's raw value cast to int and divided by 256, for example
                            // 2600 gives 10, and it is kept only while channel 1 is positive.
                            sensorData.dataValues[channelIndex] = channelValues[1] > 0 ? 100 : 0;
                            sensorData.cumlativeDoorOpenTime = channelValues[1] > 0 ? (int)channelValues[sensorIndex] / 256 : 0;
                        }
                        else if (double.IsNaN(channelValues[channelIndex])
                            || (channelTypes.Length == 3 && channelTypes[1] == NotionChannelType.None && (channelValues[1] < 0 || channelValues[1] > 1))
                            || (channelTypes.Length == 2 && channelTypes[1] == NotionChannelType.None && channelValues[1] != 0))
                        {
                            // A raw error, or a channel 1 value that is out of range for the
                            // reading's length, gives NaN. With three channels channel 1 must be 0
                            // or 1; with two it must be 0.
                            sensorData.dataValues[channelIndex] = double.NaN;
                        }
                        else
                        {
                            // Linear outputs get linear scaling after CalcScout; all others go
                            // through NotionDecimalPlaces.
                            double scoutValue = channelCalibration.CalcScout(channelValues[channelIndex]);
                            if (channel.type == ChannelType.Linear)
                            {
                                sensorData.dataValues[channelIndex] = channelCalibration.CalcsNotionLinear(scoutValue, sensorDBSN, channelIndex);
                            }
                            else
                            {
                                sensorData.dataValues[channelIndex] = channelCalibration.NotionDecimalPlaces(scoutValue, sensorDBSN, channelIndex);
                            }
                        }
                    }
                    else if (double.IsNaN(channelValues[sensorIndex]))
                    {
                        // Outside door mode, a raw error or a parse failure leaves negative
                        // infinity.
                        sensorData.dataValues[channelIndex] = double.NegativeInfinity;
                    }
                    else
                    {
                        // Every conversion below first passes through CheckChannelTypeMatch. On a
                        // mismatch the output keeps its negative infinity.
                        switch (channelTypes[sensorIndex])
                        {
                            case NotionChannelType.None:
                                if (sensorIndex < sensorData.dataValues.Length)
                                {
                                    sensorData.dataValues[channelIndex] = double.NegativeInfinity;
                                }
                                break;

                            case NotionChannelType.AdcTemp:
                                if (CheckChannelTypeMatch(sensorType : sensorType, ChannelType.Temp, sensorIndex, sensorDBSN))
                                {
                                    sensorData.dataValues[channelIndex] = channelCalibration.NotionDecimalPlaces(channelCalibration.CalcNotionInternalThermistor(channelValues[sensorIndex]), sensorDBSN, channelIndex);
                                }
                                break;

                            case NotionChannelType.ExtPT100_1:
                            case NotionChannelType.ExtPT100_2:
                                if (CheckChannelTypeMatch(sensorType: sensorType, ChannelType.Temp, sensorIndex, sensorDBSN))
                                {
                                    sensorData.dataValues[channelIndex] = channelCalibration.NotionDecimalPlaces(channelCalibration.CalcNotionPT100(channelValues[sensorIndex]), sensorDBSN, channelIndex);
                                }
                                break;

                            case NotionChannelType.IntTherm:
                            case NotionChannelType.ExtTherm_1:
                            case NotionChannelType.ExtTherm_2:
                                if (CheckChannelTypeMatch(sensorType: sensorType, ChannelType.Temp, sensorIndex, sensorDBSN))
                                {
                                    sensorData.dataValues[channelIndex] = channelCalibration.NotionDecimalPlaces(channelCalibration.CalcNotionExternalThermistor(channelValues[sensorIndex]), sensorDBSN, channelIndex);
                                }
                                break;

                            case NotionChannelType.ExtTypeT_1:
                            case NotionChannelType.ExtTypeT_2:
                                if (CheckChannelTypeMatch(sensorType: sensorType, ChannelType.Temp, sensorIndex, sensorDBSN))
                                {
                                    sensorData.dataValues[channelIndex] = channelCalibration.NotionDecimalPlaces(channelCalibration.PTTheory(0, channelValues[sensorIndex]), sensorDBSN, channelIndex);
                                }
                                break;

                            case NotionChannelType.SensirionRH:
                                if (CheckChannelTypeMatch(sensorType: sensorType, ChannelType.RH, sensorIndex, sensorDBSN))
                                {
                                    // Sensirion values arrive in hundredths, so raw 2345 becomes
                                    // 23.45 before NotionDecimalPlaces.
                                    sensorData.dataValues[channelIndex] = channelCalibration.NotionDecimalPlaces(channelValues[sensorIndex] / 100, sensorDBSN, channelIndex);
                                }
                                break;

                            case NotionChannelType.SensirionTemp:
                                if (CheckChannelTypeMatch(sensorType: sensorType, ChannelType.Temp, sensorIndex, sensorDBSN))
                                {
                                    sensorData.dataValues[channelIndex] = channelCalibration.NotionDecimalPlaces(channelValues[sensorIndex] / 100, sensorDBSN, channelIndex);
                                }
                                break;

                            case NotionChannelType.Ln4to20mA_1:
                            case NotionChannelType.Ln4to20mA_2:
                                if (CheckChannelTypeMatch(sensorType: sensorType, ChannelType.Linear, sensorIndex, sensorDBSN))
                                {
                                    sensorData.dataValues[channelIndex] = channelCalibration.CalcsNotionLinear(channelCalibration.CalcNotionFourToTwenty(channelValues[sensorIndex]), sensorDBSN, channelIndex);
                                }
                                break;

                            case NotionChannelType.Ln10V_1:
                            case NotionChannelType.Ln10V_2:
                                if (CheckChannelTypeMatch(sensorType: sensorType, ChannelType.Linear, sensorIndex, sensorDBSN))
                                {
                                    sensorData.dataValues[channelIndex] = channelCalibration.CalcsNotionLinear(channelCalibration.CalcNotion10Volt(channelValues[sensorIndex]), sensorDBSN, channelIndex);
                                }
                                break;

                            case NotionChannelType.Ln5V_1:
                            case NotionChannelType.Ln5V_2:
                                if (CheckChannelTypeMatch(sensorType: sensorType, ChannelType.Linear, sensorIndex, sensorDBSN))
                                {
                                    sensorData.dataValues[channelIndex] = channelCalibration.CalcsNotionLinear(channelCalibration.CalcNotion5Volt(channelValues[sensorIndex]), sensorDBSN, channelIndex);
                                }
                                break;

                            case NotionChannelType.Ln1V_1:
                            case NotionChannelType.Ln1V_2:
                                if (CheckChannelTypeMatch(sensorType: sensorType, ChannelType.Linear, sensorIndex, sensorDBSN))
                                {
                                    sensorData.dataValues[channelIndex] = channelCalibration.CalcsNotionLinear(channelCalibration.CalcNotion1Volt(channelValues[sensorIndex]), sensorDBSN, channelIndex);
                                }
                                break;

                            case NotionChannelType.Door:
                                // Raw 0xFFFF is skipped. Otherwise the value packs two fields: the
                                // quotient by 512 is the output value and the remainder is the
                                // cumulative time, so 522 gives 1 and 10.
                                if (channelValues[sensorIndex] != 0xffff && CheckChannelTypeMatch(sensorType: sensorType, ChannelType.Door, sensorIndex, sensorDBSN))
                                {
                                    sensorData.dataValues[channelIndex] = (int)(channelValues[sensorIndex] / 512);
                                    sensorData.cumlativeDoorOpenTime = (int)channelValues[sensorIndex] % 512;
                                }
                                break;

                            default:
                                // Any type without a case here, Flood included, throws; the catch
                                // below turns the whole reading into an empty SensorData.
                                throw new ArgumentException("Unknown channel type: " + channelTypes[sensorIndex].ToString());
                        }
                    }
                }

                return sensorData;
            }
            catch (ArgumentException argException)
            {
                CLogIF.WriteEventLogEntry(argException.Message, EventLogEntryType.Error, 17516);
                return new SensorData();
            }
        }

        

        /// <summary>
        /// Raw type codes from the transmitter or the backfill setup bytes. A code that is not
        /// listed still casts to this enum and then falls to the default case above.
        /// </summary>
        private enum NotionChannelType
        {
            None = 0,
            AdcTemp = 1,
            IntTherm = 2,
            ExtTherm_1 = 3,
            ExtTherm_2 = 4,
            ExtPT100_1 = 5,
            ExtPT100_2 = 6,
            ExtTypeT_1 = 7,
            ExtTypeT_2 = 8,
            SensirionRH = 9,
            SensirionTemp = 10,
            Ln4to20mA_1 = 11,
            Ln4to20mA_2 = 12,
            Ln1V_1 = 13,
            Ln1V_2 = 14,
            Ln5V_1 = 15,
            Ln5V_2 = 16,
            Ln10V_1 = 17,
            Ln10V_2 = 18,
            Door = 200,
            Flood = 201,
        }

        /// <summary>
        /// Returns true for a value at or below -32752, for example -32762 writes status OverRange.
        /// On a None channel, -32767 counts as data. Error values that match no enum member still
        /// return true but write no status.
        /// </summary>
        private bool HandleErrorCode(string dbConnection, int sensorDBSN, NotionChannelType channelType, Int16 value)
        {
            if (value > (short)AquisitionErrorCode.ErrorLimit)
            {
                return false;       // Not an error code
            }

            if (channelType == NotionChannelType.None && value == (short)AquisitionErrorCode.Null)
            {
                return false;       // Not an error code
            }

            // OK, this is an error code... so log it

            if (Enum.IsDefined(typeof(AquisitionErrorCode), value))
            {
                WriteSensorStatus(dbConnection, sensorDBSN, ((AquisitionErrorCode)value).ToString(), 1);
            }

            return true;
        }

        private bool CheckChannelTypeMatch(int sensorType, ChannelType channelType, int sensorChannelIndex, int sensorDBSN)
        {
            // The match is by raw channel position, across all definitions of the sensor type,
            // including compensation ones.
            var def = sensorDefs[sensorType].Values.FirstOrDefault(x => x.SensorChannelIndex == sensorChannelIndex);
            if (def == null || def.type != channelType)
            {
                // Only logged, so the output keeps its initial negative infinity.
                CLogIF.WriteDebugLine("Channel mismatch Sensor DB SN:" + sensorDBSN.ToString(CultureInfo.InvariantCulture));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Abandoned or failed backfills all return an empty list. Thrown ArgumentExceptions are
        /// caught below, so the caller gets the same empty result as for the skip cases.
        /// </summary>
        internal List<TransmitterData> BackfillDecode(byte[] backfill)
        {
            DateTime dtLastLoggedSampleTime = DateTime.UtcNow;
            int[] channelTypes = new int[3];

            try
            {
                // The newest record is stamped with the seconds removed, or one minute earlier
                // when the seconds are already zero, so 10:15:42 gives 10:15 and 10:15:00 gives
                // 10:14; milliseconds are kept.
                dtLastLoggedSampleTime = dtLastLoggedSampleTime.AddSeconds(dtLastLoggedSampleTime.Second == 0 ? -60 : -dtLastLoggedSampleTime.Second);

                if (backfill.Length < BackfillSetupData + 44)
                {
                    CommonDataAccess.ActivityLogEntry(dbConnection, locRM.GetString("CorruptBackfillMsg"), locRM.GetString("CorruptBackfillMsg", CultureInfo.InvariantCulture), DateTime.UtcNow, locRM.GetString("AutomatedActivity"), 5);
                    throw new ArgumentException("Backfill data too short, abandoning backfill. Length is: " + backfill.Length);
                };

                // The serial number is formatted as 8 uppercase hex digits.
                string serialNumber = BitConverter.ToUInt32(backfill, BackfillSetupData + 2).ToString("X8");

                // A negative 16-bit value at +38 causes a logged skip with an empty list, not an
                // error.
                if (BitConverter.ToInt16(backfill, BackfillSetupData + 38) < 0)
                {
                    CommonDataAccess.ActivityLogEntry(dbConnection, string.Format(locRM.GetString("NoLogBackfillMsg"), serialNumber), 
                        string.Format(locRM.GetString("NoLogBackfillMsg", CultureInfo.InvariantCulture), serialNumber), 
                        DateTime.UtcNow, locRM.GetString("AutomatedActivity"), 5);
                    CLogIF.WriteDebugLine("Backfill from transmitter set to not log; abandoning backfill for transmitter: " + serialNumber);
                    return new List<TransmitterData>();
                }

                // The interval in whole seconds is the 32-bit value at +10 times the 16-bit value
                // at +28, integer-divided by 1024; for example 1024 × 60 gives 60 seconds.
                long backfillSampleTimeSpan = (long)((ulong)BitConverter.ToUInt32(backfill, BackfillSetupData + 10) * BitConverter.ToUInt16(backfill, BackfillSetupData + 28)) / 1024;

                // The first two channel types are copied from setup bytes. The third is Flood when
                // byte +26 is nonzero and Door otherwise.
                channelTypes[0] = backfill[BackfillSetupData + 16];
                channelTypes[1] = backfill[BackfillSetupData + 17];
                channelTypes[2] = (int)(backfill[BackfillSetupData + 26] != 0 ? NotionChannelType.Flood : NotionChannelType.Door);

                if (backfill[BackfillSetupData + 21] != 0)
                {
                    CommonDataAccess.ActivityLogEntry(dbConnection, string.Format(locRM.GetString("LiteBackfillMsg"), serialNumber),
                        string.Format(locRM.GetString("LiteBackfillMsg", CultureInfo.InvariantCulture), serialNumber),
                        DateTime.UtcNow, locRM.GetString("AutomatedActivity"), 5);
                    CLogIF.WriteDebugLine("Lite transmitter; ignoring backfill for transmitter: " + serialNumber);
                    return new List<TransmitterData>();
                }

                // A value of -1 means the marker has not been found.
                int powerCycleMarkerOffset = -1;
                int beforeWrapMarkerOffset = -1;
                int afterWrapMarkerOffset = -1;
                int oldestRecordOffset = BackFillVersionData - 1;  // Arbitrary start outside array of data.  

                // Backfill data is filled from the end (BackFillVersionData) down. Searching forward is the same as going from newest to oldest
                // First valid offset (from end) is BackFillVersionData - (3 (channel * 2) + 2 (Marker))
                for (int offset = BackFillVersionData - (2*3+2); offset > 0; offset-=(2*3+2))
                {
                    // The scan checks marker slots from offset 7416 down to 8 in 8-byte steps, so
                    // it meets newer records before older ones.
                    switch (BitConverter.ToUInt16(backfill, offset + 6))
                    {
                        case MarkerPowerUp:
                            // A power-up marker that has already been found is replaced by this
                            // older one only when an After Wrap marker has since appeared below it
                            // and no Before Wrap marker lies above it. `continue` here advances
                            // the for loop.
                            if (powerCycleMarkerOffset >= 0 && ((afterWrapMarkerOffset >= 0 && powerCycleMarkerOffset < afterWrapMarkerOffset) || (beforeWrapMarkerOffset >= 0 && powerCycleMarkerOffset < beforeWrapMarkerOffset) || afterWrapMarkerOffset < 0))
                            {
                                continue;
                            }
                            powerCycleMarkerOffset = offset;
                            break;
                        case MarkerBeforeWrap:
                            // A repeated wrap marker of either kind is logged and thrown as
                            // corrupt.
                            if (beforeWrapMarkerOffset >= 0)                                                // Already found a Before Wrap marker
                            {
                                CommonDataAccess.ActivityLogEntry(dbConnection, string.Format(locRM.GetString("CorruptBackfillSNMsg"), serialNumber), string.Format(locRM.GetString("CorruptBackfillSNMsg", CultureInfo.InvariantCulture), serialNumber), DateTime.UtcNow, locRM.GetString("AutomatedActivity"), 5);
                                throw new ArgumentException("Corrupt backfill data, second Before Wrap Marker; abandoning backfill for transmitter: " + serialNumber);
                            }
                            beforeWrapMarkerOffset = offset;
                            break;
                        case MarkerAfterWrap:
                            if (afterWrapMarkerOffset >= 0)                                                 // Already found an After Wrap marker
                            {
                                CommonDataAccess.ActivityLogEntry(dbConnection, string.Format(locRM.GetString("CorruptBackfillSNMsg"), serialNumber), string.Format(locRM.GetString("CorruptBackfillSNMsg", CultureInfo.InvariantCulture), serialNumber), DateTime.UtcNow, locRM.GetString("AutomatedActivity"), 5);
                                throw new ArgumentException("Corrupt backfill data, second After Wrap Marker; abandoning backfill for transmitter: " + serialNumber);
                            }
                            afterWrapMarkerOffset = offset;
                            break;
                        default:
                            break;
                    }
                }

                // Having both wrap markers is treated as corrupt.
                if (beforeWrapMarkerOffset >= 0 && afterWrapMarkerOffset >= 0)
                {
                    CommonDataAccess.ActivityLogEntry(dbConnection, string.Format(locRM.GetString("CorruptBackfillSNMsg"), serialNumber), string.Format(locRM.GetString("CorruptBackfillSNMsg", CultureInfo.InvariantCulture), serialNumber), DateTime.UtcNow, locRM.GetString("AutomatedActivity"), 5);
                    throw new ArgumentException("Corrupt backfill data, Before Wrap and After Wrap Markers found; abandoning backfill for transmitter: " + serialNumber);
                }

                // Having no wrap marker at all gives a logged empty result, not an error.
                if (beforeWrapMarkerOffset < 0 && afterWrapMarkerOffset < 0)
                {
                    CommonDataAccess.ActivityLogEntry(dbConnection, string.Format(locRM.GetString("NoBackfilllDataMsg"), serialNumber), string.Format(locRM.GetString("NoBackfilllDataMsg", CultureInfo.InvariantCulture), serialNumber), DateTime.UtcNow, locRM.GetString("AutomatedActivity"), 5);
                    CLogIF.WriteDebugLine("No wrap markers in backfill data; abandoning backfill for transmitter: " + serialNumber);
                    return new List<TransmitterData>();
                }

                // A power-up marker above the Before Wrap marker is treated as corrupt.
                if (beforeWrapMarkerOffset > 0 && powerCycleMarkerOffset > beforeWrapMarkerOffset)
                {
                    CommonDataAccess.ActivityLogEntry(dbConnection, string.Format(locRM.GetString("CorruptBackfillSNMsg"), serialNumber), string.Format(locRM.GetString("CorruptBackfillSNMsg", CultureInfo.InvariantCulture), serialNumber), DateTime.UtcNow, locRM.GetString("AutomatedActivity"), 5);
                    throw new ArgumentException("powerMarker > beforeWrapMarker; abandoning backfill for transmitter: " + serialNumber);
                }

                if (beforeWrapMarkerOffset == 0)    // No data in this backfill
                {
                    CommonDataAccess.ActivityLogEntry(dbConnection, string.Format(locRM.GetString("CorruptBackfillSNMsg"), serialNumber), string.Format(locRM.GetString("CorruptBackfillSNMsg", CultureInfo.InvariantCulture), serialNumber), DateTime.UtcNow, locRM.GetString("AutomatedActivity"), 5);
                    CLogIF.WriteDebugLine("No data in backfill; abandoning backfill for transmitter: " + serialNumber);
                    return new List<TransmitterData>();
                }

                int searchOffset;
                // Records run from just below the wrap marker down to just above the power-up
                // marker, or down to 0. For example, Before Wrap at 4000 and power-up at 1000 give
                // 3992 down to 1008. In the After Wrap case, the power-up marker limits the range
                // only when it lies below the marker.
                if (beforeWrapMarkerOffset > 0)
                {
                    searchOffset = beforeWrapMarkerOffset - 8;
                    oldestRecordOffset = powerCycleMarkerOffset > 0 ? powerCycleMarkerOffset + 8 : 0;
                }
                else
                {
                    searchOffset = afterWrapMarkerOffset - 8;
                    oldestRecordOffset = (powerCycleMarkerOffset > 0 && powerCycleMarkerOffset < afterWrapMarkerOffset) ? powerCycleMarkerOffset + 8 : 0;
                }

                List<TransmitterData> sensorDataList = new List<TransmitterData>();

                while (true)
                {
                    // while data in current range
                    for (int backfillOffset = searchOffset; backfillOffset >= oldestRecordOffset; backfillOffset -= (2 * 3 + 2))
                    {
                        TransmitterData transmitterData = new TransmitterData
                        {
                            RawSerialNumber = serialNumber
                        };

                        List<ChannelData> channelData = new List<ChannelData>();

                        // Backfilled records carry no signal or battery value; int.MinValue stands
                        // for that.
                        transmitterData.SignalStrength = int.MinValue;
                        transmitterData.Battery = int.MinValue;

                        for (int channel = 0; channel < 3; channel++)
                        {
                            var dataValue = new ChannelData
                            {
                                Channel = channel + 1,
                                ChannelType = channelTypes[channel],
                                Data = BitConverter.ToInt16(backfill, backfillOffset + (channel * 2)).ToString("X4")
                            };
                            channelData.Add(dataValue);
                        }

                        transmitterData.Channels = channelData;
                        transmitterData.DeviceTime = dtLastLoggedSampleTime;
                        // Each older record is stamped one interval earlier than the one before
                        // it.
                        dtLastLoggedSampleTime -= TimeSpan.FromSeconds(backfillSampleTimeSpan);
                        sensorDataList.Add(transmitterData);
                    }

                    // Without an After Wrap marker the single pass is complete.
                    if (afterWrapMarkerOffset < 0)  // No after wrap data
                    {
                        // we are done
                        break;
                    }

                    // For the wrapped part, the second pass runs from the top of the record area
                    // down to just above the After Wrap marker, or just above the power-up marker
                    // when that lies higher.
                    if (powerCycleMarkerOffset < 0)
                    {
                        oldestRecordOffset = afterWrapMarkerOffset + 8;
                    }
                    else if (powerCycleMarkerOffset > afterWrapMarkerOffset)
                    {
                        oldestRecordOffset = powerCycleMarkerOffset + 8;
                    }
                    else
                    {
                        break;      // Should never occur
                    }

                    searchOffset = BackFillVersionData - (2 * 3 + 2);
                    // Clearing the marker makes the loop end after this second pass.
                    afterWrapMarkerOffset = -1;
                }

                return sensorDataList;
            }
            catch (ArgumentException argException)
            {
                // Failures are logged under event id 17518.
                CLogIF.WriteEventLogEntry(argException.Message, EventLogEntryType.Error, 17518);
                return new List<TransmitterData>();
            }
        }
    }
}
