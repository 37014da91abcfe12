/*
 * Loads sensor type definitions from SensorDefs.XML in the application data folder and validates
 * them against SensorDefs.xsd. The result is a concurrent map from type code to that type's
 * channel set, plus a second map of pack and connection data per type. The constructor walks the
 * XML with a forward-only reader in a fixed element order, so the file must list elements in
 * exactly the sequence the reads expect. Argument, missing-file and XML exceptions are logged
 * rather than thrown, and sensors read before the failure are kept. Static helpers classify ranges
 * of type codes and compute channel ids for types 200 to 299.
 */
using System;
using System.Collections.Concurrent;
using System.Xml;
using System.Globalization;
using ServicePaths;
using System.IO;
using System.Xml.Schema;
using ServiceLogging;
using ZALVERO.SensorDefinitions;


namespace ZALVERO.SensorDefinitions
{
    public class SensorDefs : ConcurrentDictionary<int, Channels>
    {
        public struct CR2DATA
        {
            public int iPackCode;
            public int iAdditionalBlocks;
            public int iConnectionType;
            public bool bLogEveryThing;
        };

        /// <summary>
        /// Keyed by the same type codes as this dictionary; it is filled in the constructor after
        /// each sensor's channels.
        /// </summary>
        private ConcurrentDictionary<int, CR2DATA> CR2TypeData = new ConcurrentDictionary<int, CR2DATA>();

        public SensorDefs()
        {
            XmlReader reader = null;

            try
            {
                if (!File.Exists(DataPaths.AppData + "SensorDefs.XML"))
                    throw new FileNotFoundException("Missing SensorDefs.XML file.");

                // Setup the validation schema set and callback.
                XmlSchemaSet schemaSet = new XmlSchemaSet();
                XmlReaderSettings settings = new XmlReaderSettings();
                // The schema is loaded from the same folder as the XML. With the callback
                // attached, validation errors and warnings are logged and reading carries on
                // instead of throwing.
                schemaSet.Add("the-renberio.com/SW/SensorDefs", DataPaths.AppData + "SensorDefs.xsd");
                settings.ValidationType = ValidationType.Schema;
                settings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
                settings.ValidationEventHandler += new ValidationEventHandler(XMXValidationCallBack);
                settings.Schemas = schemaSet;

                reader = XmlReader.Create(DataPaths.AppData + "SensorDefs.XML", settings);
                    
                // The Name check covers a reader already resting on the next Sensor after the
                // previous pass's trailing Read calls. ReadToFollowing would skip past that
                // element.
                while (reader.Name == "Sensor" || reader.ReadToFollowing("Sensor"))
                {
                    Channels tempChannels = new Channels();
                    // The tuple runs MoveToAttribute for its side effect, then reads the
                    // attribute's value and keeps only that.
                    tempChannels.sSensorName = (reader.MoveToAttribute("Name"), reader.ReadContentAsString()).Item2;
                    
                    reader.MoveToElement();

                    reader.ReadToDescendant("TypeCode");
                    int typeCode = reader.ReadElementContentAsInt();
                    // This Read is expected to land on the first Channel element. The inner loop
                    // stops as soon as the current node has another name.
                    reader.Read();

                    while (reader.Name == "Channel")
                    {
                        Channel tempChan = new Channel();

                        reader.MoveToAttribute("Compensation");
                        tempChan.Compensation = reader.ReadContentAsBoolean();

                        reader.MoveToAttribute("ControlChannel");
                        tempChan.controlChannel = reader.ReadContentAsBoolean();

                        reader.MoveToAttribute("Removable");
                        tempChan.removable = reader.ReadContentAsBoolean();

                        reader.MoveToElement();
                        reader.ReadToFollowing("OutputChannel");
                        tempChan.outChannelNo = reader.ReadElementContentAsInt();

                        // The output and sensor counts hold the highest number seen among ordinary
                        // channels, leaving out compensation and control channels. E.g. outputs 1
                        // and 2 plus a control channel 3 give a count of 2.
                        if (tempChan.outChannelNo > tempChannels.iNumberOfOutputChannels && !tempChan.Compensation && !tempChan.controlChannel)
                            tempChannels.iNumberOfOutputChannels = tempChan.outChannelNo;

                        reader.Read();
                        if (reader.MoveToAttribute("SwapAlarms"))
                            tempChan.invertAlarms = reader.ReadContentAsBoolean();
                        else
                            tempChan.invertAlarms = false;

                        // When CalcOverride is present, its value sets the type and the element
                        // text is read and discarded. Otherwise the element text names the type.
                        // An unknown name makes Enum.Parse throw ArgumentException, which ends
                        // loading.
                        if (reader.MoveToAttribute("CalcOverride"))
                        {
                            tempChan.type = (ChannelType)Enum.Parse(typeof(ChannelType), reader.ReadContentAsString());
                            reader.MoveToElement();
                            reader.ReadElementContentAsString();

                        }
                        else
                        {
                            reader.MoveToElement();
                            tempChan.type = (ChannelType)Enum.Parse(typeof(ChannelType), reader.ReadElementContentAsString());
                        }
                        reader.Read();

                        tempChan.sensorChannelNo = reader.ReadElementContentAsInt();
                        if (tempChan.sensorChannelNo > tempChannels.iNumberOfSensorChannels && !tempChan.Compensation && !tempChan.controlChannel)
                            tempChannels.iNumberOfSensorChannels = tempChan.sensorChannelNo;

                        // Offset control channels so that input channels can use lower indexes.
                        int chanIndex = tempChan.controlChannel ? tempChan.OutChannelIndex + 6 : tempChan.OutChannelIndex;

                        // Example: a control channel with output 2 gets key 1 + 6 = 7, while an
                        // input channel with output 2 gets key 1. A duplicate key is logged and
                        // the channel is dropped. The message shows the sensor channel index, not
                        // the key.
                        if (!tempChannels.TryAdd(chanIndex, tempChan))
                            CLogIF.WriteEventLogEntry("Unable to add chan: " + tempChan.SensorChannelIndex.ToString(CultureInfo.InvariantCulture) + " to sensor type: " + typeCode.ToString(CultureInfo.InvariantCulture), System.Diagnostics.EventLogEntryType.Error, 6000);

                        reader.ReadEndElement();
                        reader.Read();

                    } // end while (Channel)
                    
                    // The channels are added before the pack data is read, so they stay even if
                    // the reads below fail. A repeated type code keeps the first set, with no log
                    // entry.
                    TryAdd(typeCode, tempChannels);

                    CR2DATA cr2;
                    // Expects PackCode followed by the three elements below, in this order; each
                    // Read steps on to the next element.
                    reader.ReadToDescendant("PackCode");
                    cr2.iPackCode = reader.ReadElementContentAsInt();
                    reader.Read();
                    cr2.iAdditionalBlocks = reader.ReadElementContentAsInt();
                    reader.Read();
                    cr2.iConnectionType = reader.ReadElementContentAsInt();
                    reader.Read();
                    cr2.bLogEveryThing = reader.ReadElementContentAsBoolean();
                    
                    if (!CR2TypeData.TryAdd(typeCode, cr2))
                        CLogIF.WriteEventLogEntry("Unable to add sensor type: " + typeCode.ToString(CultureInfo.InvariantCulture), System.Diagnostics.EventLogEntryType.Error, 6000);

                    // Closes the pack data element and then the Sensor element, leaving the reader
                    // on the next node for the loop test.
                    reader.ReadEndElement();
                    reader.Read();

                    reader.ReadEndElement();
                    reader.Read();

                } //end while	(Sensor)

            }
            catch (ArgumentException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, System.Diagnostics.EventLogEntryType.Error, 6000);
            }
            catch (FileNotFoundException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, System.Diagnostics.EventLogEntryType.Error, 6000);
            }
            catch (XmlException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, System.Diagnostics.EventLogEntryType.Error, 6000);
            }
            finally
            {
                // Releases the file on success and on every failure, caught or not.
                if (reader != null)
                    reader.Dispose();
            }

        } // end SensorDefs constructor

        private static void XMXValidationCallBack(object sender, ValidationEventArgs args)
        {
            // Errors and warnings are logged with different levels and event ids, and neither one
            // stops the read.
            if (args.Severity == XmlSeverityType.Error)
                CLogIF.WriteEventLogEntry("Settings XML validation Error: " + args.Message, System.Diagnostics.EventLogEntryType.Error, 6000);
            else
                CLogIF.WriteEventLogEntry("Settings XML validation Warning: " + args.Message, System.Diagnostics.EventLogEntryType.Warning, 6001);

        }

        public CR2DATA CR2Data(int iTypeCode)
        {
            CR2DATA cr2;
            if (CR2TypeData.TryGetValue(iTypeCode, out cr2))
                return cr2;

            // An unknown type code yields a default struct, with zeros and false.
            return new CR2DATA();
        }

        public byte CR2SensorType(int iTypeCode)
        {
            // Codes above 100 are shifted down by 100, e.g. 105 gives 5. In the default unchecked
            // context the cast keeps only the low byte, so 356 gives 0.
            return (byte)(iTypeCode > 100 ? iTypeCode - 100 : iTypeCode);
        }

        internal int SensorChannels(int iSensorType)
        {
            int iSensorChannelCount = 0;

            // Throws KeyNotFoundException for an unknown type. It counts ordinary channels,
            // whereas iNumberOfSensorChannels holds the highest channel number.
            foreach (Channel chan in this[iSensorType].Values)
            {
                if (!chan.Compensation && !chan.controlChannel)
                    iSensorChannelCount++;
            }

            return iSensorChannelCount;
        }

        public static bool IsSkid(int sensorType)
        {
            // Matches type codes 200 through 299.
            return sensorType >= 200 && sensorType < 300;
        }

        public static bool IsSkidOffsetChannel(int sensorType, int[] cValues)
        {
            return IsSkid(sensorType) && SkidOffsetChannel(cValues) > 0;
        }

        public static int SkidPid(int PID, int[] cValues)
        {
            int offsetChannel = SkidOffsetChannel(cValues);
            return SkidPid(PID, offsetChannel);
        }

        public static int SkidPid(int PID, int offsetChannel)
        {
            // An offset of 0 keeps the PID unchanged. Otherwise each PID gets a block of 7 ids
            // starting at 256, e.g. PID 2 with offset channel 3 gives 7 + 256 + 2 = 265.
            return offsetChannel == 0 ? PID : ((PID - 1) * 7) + 256 + (offsetChannel - 1);
        }

        public static int SkidOffsetChannel(int[] cValues)
        {
            // Takes the low four bits of the third value, giving 0 to 15. The array needs at least
            // three elements, or this throws IndexOutOfRangeException.
            return cValues[2] & 0x0F;
        }

        public static bool IsGutterWatch(int sensorType)
        {
            // Matches only the single code 300, which lies outside the 200 to 299 range.
            return sensorType == 300;
        }
    } // end CSensorDefs
} // end namespace
