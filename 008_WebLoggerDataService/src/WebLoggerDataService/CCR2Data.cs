/*
 * Builds and parses the byte images exchanged with recorder devices, reading configuration rows
 * from a SQL Server database through the connection string given to the constructor. FindRecord
 * and GetRecordBytes resolve a configuration profile ID to a CR2Data row and pass its index either
 * to LoadRecord, which returns the block list and a one-byte checksum, or to BuildDataBlocks,
 * which joins one 256-byte image per child block made by CCR2. CCR2 fills a 64-byte header and
 * per-channel blocks, and hands each channel's type-specific tail to the flng* writer that
 * fCCR2Channel picks. Numbers travel as 6-byte reals through EncodeReal48 and DecodeReal48. A
 * second path turns schedules into 64-byte rule records and a checksummed 256-byte config image,
 * parses both back, and compares device images with expected ones; most methods log database and
 * argument errors to the event log and return an empty or zeroed result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;

using ZALVERO.Sensors;
using ZALVERO.SensorDefinitions;
using ZALVERO.ChannelCalculations;
using ZALVERO.AlarmsHandlerLib;
using ServiceLogging;

namespace WebLoggerDataService
{
    /// <summary>
    /// Holds the connection string and the sensor and sensor-definition helpers that the builders
    /// below share; fields are set only in the constructor, so each method opens its own
    /// connections and the methods can be called in any order.
    /// </summary>
    class CCR2Data
    {
        // CR2A types
        public class SensorReadings
        {
            /// <summary>
            /// Byte sum set by LoadRecord; stays 0 in the empty instance that LoadRecord returns on
            /// error.
            /// </summary>
            public byte Checksum;
            /// <summary>
            /// Checksum as two uppercase hex digits: 0x2B gives "2B" and 5 gives "05".
            /// </summary>
            public string ChecksumText
            {
                get { return Checksum.ToString("x2").ToUpper(CultureInfo.InvariantCulture); }
            }
            /// <summary>
            /// Filled by LoadRecord with each child block's index and its additional-block count.
            /// </summary>
            public CR2Data.CAdditionalBlocks Blocks = new CR2Data.CAdditionalBlocks();
        }
        /// <summary>
        /// Channel type codes written as byte 0 of each channel block, numbered 0 to 15 in
        /// declaration order. CCR2 maps a ChannelType to this enum by member name through
        /// Enum.Parse, so renaming or reordering members changes which channels are sent and which
        /// code they carry.
        /// </summary>
        private enum CR2CHANNELTYPE : byte
        {
            UNUSED,
            Humidity,
            Thermistor,
            PT100,
            Thermocouple,
            Linear,
            Lux,
            UV,
            PrecisionTC,
            DiffPressure,
            Digital,
            STATISTICS,
            HISTORICALMKT,
            PrecisionKTC,
            ReferenceReal,
            Counter
        };

        // CCR2 constants
        private const int CCR2DEFAULTLOGINTERVAL = 15;
        /// <summary>
        /// Size of one complete image: the 64-byte header plus three 64-byte channel blocks at
        /// offsets 64, 128 and 192. BuildConfigBytes uses the same size.
        /// </summary>
        private const int CCR2SIZE = 256;
        /// <summary>
        /// Length of the header and of each channel block; slot i starts at 64 + 64 * i.
        /// </summary>
        private const int CCR2CHANNELSIZE = 64;
        /// <summary>
        /// Most characters of strDevName copied into header bytes 12 to 23.
        /// </summary>
        private const int CCR2NAMELENGTH = 12;
        private const int iCCR2MAXALARMRECORDS = 45;
        private const int iCCR2MAXALALRMTRIGGERS = 9;

        // CCR2A constants
        public enum ReadingMode
        {
            Variant1 = 213,
            Variant2 = 7,
            Variant3 = 49,
            Variant4 = 29,
            Variant5 = 155
        }

        /// <summary>
        /// Written in place of a 6-byte real wherever a calibration value is missing or NaN in
        /// CCR2.
        /// </summary>
        private readonly byte[] bytNotPresentFloatMarker = new byte[6] { 0xFB, 0xBB, 0x1A, 0xC2, 0xBC, 0x70 };

        /// <summary>
        /// Used to open a new SqlConnection in every database method.
        /// </summary>
        private string strConnection;
        /// <summary>
        /// Source of channel calibration data through channelCalibration, which the thermistor and
        /// PT100 writers also cast to ChannelCalcs for their conversion formulas.
        /// </summary>
        private Sensor csCCR2data;
        /// <summary>
        /// Sensor definitions looked up by category: block counts, sensor type codes, header
        /// settings and the channel list.
        /// </summary>
        private SensorDefs csSensorDef;

        #region Constructors
        /// <summary>
        /// Creates the shared helpers once; the Sensor gets the same connection string, a null
        /// alarms handler and the value 12.
        /// </summary>
        internal CCR2Data(string pstrConn)
        {
            csCCR2data = new Sensor(pstrConn, (CAlarmsHandlerLib)null, 12);
            csSensorDef = new SensorDefs();
            strConnection = pstrConn;
            return;
        }
        #endregion

        #region CCR2A methods

        // Find the CR2 in the DB containing the profile ID stored in the files   
        internal CCR2Data.SensorReadings FindRecord(int piProfileID, string pstrWhere)
        {
            SqlConnection conDB = null;
            SqlCommand cmdDB;
            object objAux;
            string strQuery = string.Empty;

            try
            {
                using (conDB = new SqlConnection(strConnection))
                {
                    // Query to execute
                    strQuery = "SELECT iIndex FROM CR2Data WHERE iConfProfileID = " + piProfileID.ToString(CultureInfo.InvariantCulture);
                    // The extra condition is appended verbatim and also adds ORDER BY, so with a
                    // filter the scalar read below is the smallest matching iIndex; a null or
                    // empty filter leaves only the profile condition.
                    if (pstrWhere != null && pstrWhere != string.Empty) strQuery += " AND " + pstrWhere + " ORDER BY iIndex";

                    using (cmdDB = new SqlCommand(strQuery, conDB))
                    {
                        conDB.Open();
                        // ExecuteScalar yields the first column of the first row, or null when no
                        // row matches; the cast below expects iIndex to be an int.
                        objAux = cmdDB.ExecuteScalar();
                        conDB.Close();

                        // Is there a CCR2 configured with this profile ID?
                        if (objAux == null || objAux is DBNull)
                        {
                            // This ArgumentException is not caught here, so a missing profile
                            // reaches the caller, while SQL errors are logged and turned into
                            // null.
                            throw new ArgumentException("There is no configured CCR2 with profile ID " + piProfileID.ToString(CultureInfo.InvariantCulture));
                        }
                        else return LoadRecord((int)objAux);
                    }
                }
            }
            catch (SqlException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 14001);
                return null;
            }
        }

        // Given the index of a CCR2 in the DB returns the full set of CCR2A for the CCR
        internal CCR2Data.SensorReadings LoadRecord(int piCR2Index)
        {
            // Stays empty, with checksum 0, when CR2ALByCR2 has no rows for this index.
            CCR2Data.SensorReadings cstAux = new CCR2Data.SensorReadings();
            byte bytAux = 0;

            try
            {
                string strQuery;
                SqlCommand cmdDB;
                using (SqlConnection conDB = new SqlConnection(strConnection))
                {
                    strQuery = "SELECT iBlockIndex, iChannelProfileID FROM CR2ALByCR2 WHERE iCR2Index = " + piCR2Index.ToString(CultureInfo.InvariantCulture) + " ORDER BY iBlockIndex";
                    cmdDB = new SqlCommand(strQuery, conDB);
                    conDB.Open();
                    using (SqlDataReader rdrDB = cmdDB.ExecuteReader())
                    {
                        while (rdrDB.Read())
                        {
                            int iIndex = rdrDB.GetInt32(0);
                            int iCategory = rdrDB.GetInt32(1);
                            // Each child block adds the additional-block count from the definition
                            // of its channel profile ID.
                            cstAux.Blocks.Add(iIndex, csSensorDef.CR2Data(iCategory).iAdditionalBlocks);
                            // The checksum is the byte sum of every block index and sensor type,
                            // wrapping modulo 256; blocks 1 and 2 with sensor types 5 and 7 give
                            // 15, shown as "0F".
                            bytAux += (byte)iIndex;
                            bytAux += csSensorDef.CR2SensorType(iCategory);
                        }
                    }             
                }

                cstAux.Checksum = bytAux;
                return cstAux;
            }
            catch (ArgumentException ex)
            {
                // Both handlers return a new empty result rather than null, so a failure looks
                // like a CR2 with no blocks; FindRecord instead returns null on SQL errors.
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 14002);
                return new CCR2Data.SensorReadings();
            }
            catch (SqlException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 14002);
                return new CCR2Data.SensorReadings();
            }
        }

        // Find the CR2 in the DB containing the profile ID stored in the files   
        internal byte[] GetRecordBytes(int piProfileID, string pstrWhere)
        {
            SqlConnection conDB = null;
            SqlCommand cmdDB;
            object objAux;
            string strQuery = string.Empty;

            try
            {
                using (conDB = new SqlConnection(strConnection))
                {
                    // Query to execute
                    strQuery = "SELECT iIndex FROM CR2Data WHERE iConfProfileID = " + piProfileID.ToString(CultureInfo.InvariantCulture);
                    // Same lookup as FindRecord, including the optional filter and its ordering.
                    if (pstrWhere != null && pstrWhere != string.Empty) strQuery += " AND " + pstrWhere  + " ORDER BY iIndex";

                    using (cmdDB = new SqlCommand(strQuery, conDB))
                    {
                        conDB.Open();
                        objAux = cmdDB.ExecuteScalar();
                        conDB.Close();

                        // Is there a CCR2 configured with this profile ID?
                        if (objAux == null || objAux is DBNull)
                        {
                            // As in FindRecord, this exception propagates; only SqlException is
                            // logged, giving an empty array.
                            throw new ArgumentException("There is no configured CCR2 with profile ID " + piProfileID.ToString(CultureInfo.InvariantCulture));
                        }
                        else return BuildDataBlocks((int)objAux);
                    }
                }
            }
            catch (SqlException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 14003);
                return new byte[0];
            }
        }

        // Given the index of a CR2 in the DB returns the full set of CR2A for the CR2
        internal byte[] BuildDataBlocks(int piCR2Index)
        {
            byte[] bytNewConfiguration;       
            int iPointer;
            // Retrieve list of CCR2 with this index as owner
            List<int> lstIndexes = new List<int>();
            string strQuery = String.Empty;

            try
            {
                using (SqlConnection conDB = new SqlConnection(strConnection))
                {
                    // Ascending block indexes fix the order of the images in the result.
                    strQuery = "SELECT iBlockIndex FROM CR2ALByCR2 WHERE iCR2Index = " + piCR2Index.ToString(CultureInfo.InvariantCulture) + " ORDER BY iBlockIndex";
                    using (SqlCommand cmdDB = new SqlCommand(strQuery, conDB))
                    {
                        conDB.Open();
                        using (SqlDataReader rdrDB = cmdDB.ExecuteReader())
                        {
                            while (rdrDB.Read()) lstIndexes.Add(rdrDB.GetInt32(0));
                        }
                    }
                }

                // Allocate one full CCR2 block per index
                bytNewConfiguration = new byte[lstIndexes.Count * CCR2SIZE];

                // Call to CCR2 data function for each block
                iPointer = 0;
                // Each iBlockIndex is passed to CCR2, which looks it up as an iIndex in CR2Data.
                // CCR2 returns 256 bytes both on success and on its logged errors, so each copy
                // fills one slot exactly; three blocks give 768 bytes and no blocks give an empty
                // array.
                foreach (int intX in lstIndexes)
                {
                    Array.Copy(CCR2(intX), 0, bytNewConfiguration, iPointer, CCR2SIZE);
                    iPointer += CCR2SIZE;
                }

                // Return data array
                return bytNewConfiguration;
            }
            catch (ArgumentException e)
            {
                // Both handlers return an empty array, the same value as a CR2 with no child
                // blocks.
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 14004);
                return new byte[0];
            }
            catch (SqlException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 14004);
                return new byte[0];
            }
        }
        #endregion
            
        #region General methods

        // This method returns the 256 byte block of the CCR2 with the given INDEX in the data base:
        // a 64 byte header followed by a 64 byte block for each channel.
        private byte[] CCR2(int X)
        {
            // Zero-filled on allocation; bytes not written below, such as header bytes 24 to 63
            // and skipped channel slots, go out as zeros.
            byte[] bytHeader = new byte[CCR2SIZE];
            ZALVERO.SensorDefinitions.Channel csChannel = new ZALVERO.SensorDefinitions.Channel();
            string strQuery;

            try
            {             
                for (int i = 0; i < bytHeader.Length; i++) bytHeader[i] = 0;

                int iCategory;
                int iStartingDelay;
                int iProfileID;
                SqlCommand cmdDB;
                using (SqlConnection conDB = new SqlConnection(strConnection))
                {
                    strQuery = "SELECT strDevName, iConfProfileID, iLogInterval, iCR2Category FROM CR2Data WHERE iIndex = " + X.ToString(CultureInfo.InvariantCulture);
                    cmdDB = new SqlCommand(strQuery, conDB);
                    conDB.Open();
                    // A missing row throws inside this reader and is caught at the end of the
                    // method, so the caller receives a zeroed 256-byte block.
                    using (SqlDataReader rdrDB = cmdDB.ExecuteReader())
                    {
                        // Check for data validity to avoid runtime errors
                        if (!rdrDB.Read()) throw new ArgumentException("There is no CCR2 with index " + X.ToString(CultureInfo.InvariantCulture) + " in the data base.");

                        // Fill the header table
                        iProfileID = rdrDB.GetInt32(1);
                        // Only the low byte of the profile ID fits; 300 is stored as 44.
                        bytHeader[0] = (byte)iProfileID;

                        // Process CR2Data table infomation
                        iCategory = rdrDB.GetInt32(3);
                        // Most header fields come from the category's definition rather than from
                        // the row itself.
                        SensorDefs.CR2DATA stCR2Def = csSensorDef.CR2Data(iCategory);
                        // Log everything flag
                        bytHeader[1] = (byte)(stCR2Def.bLogEveryThing ? 1 : 0);
                        // CR2 type (20)
                        bytHeader[2] = csSensorDef.CR2SensorType(iCategory);
                        // CR2 hardware type
                        bytHeader[3] = (byte)stCR2Def.iConnectionType;
                        // How many CR2a (used)
                        bytHeader[4] = (byte)stCR2Def.iAdditionalBlocks;
                        // Sampling interval (15 minutes default)
                        if (!rdrDB.IsDBNull(2)) Array.Copy(BitConverter.GetBytes((Int16)rdrDB.GetInt32(2)), 0, bytHeader, 7, 2);
                        else Array.Copy(BitConverter.GetBytes((Int16)CCR2DEFAULTLOGINTERVAL), 0, bytHeader, 7, 2);
                        // Pack code
                        bytHeader[10] = (byte)stCR2Def.iPackCode;
                        string strCR2Name = rdrDB.GetString(0);
                        // The name length is capped at 12; a 16-character name stores length 12
                        // and only its first 12 characters, in bytes 12 to 23.
                        bytHeader[11] = (strCR2Name.Length < CCR2NAMELENGTH) ? (byte)strCR2Name.Length : (byte)CCR2NAMELENGTH;
                        // ASCII encoding writes one byte per character, replacing characters
                        // outside 0 to 127 with '?', so the length byte matches the bytes written.
                        Encoding.ASCII.GetBytes(strCR2Name, 0, bytHeader[11], bytHeader, 12);

                        // Starting delay: the query holds no column for it (column 3 is the
                        // category), so none is set.
                        iStartingDelay = 0;
                    }
                    conDB.Close();
                    // This query is keyed by the profile ID read above, so it must run after the
                    // CR2Data read.
                    cmdDB.CommandText = "SELECT iHazardousTimeOut FROM DataRecorders WHERE iConfProfileID = " + iProfileID.ToString(CultureInfo.InvariantCulture);
                    conDB.Open();
                    using (SqlDataReader rdrDR = cmdDB.ExecuteReader())
                    {
                        UInt16 ui16Aux;

                        if (rdrDR.Read() && !rdrDR.IsDBNull(0)) ui16Aux = (UInt16)rdrDR.GetInt32(0);
                        else ui16Aux = 120; // Default value is 2hs.

                        // Stored at header bytes 5 and 6 as a UInt16 in BitConverter byte order.
                        Array.Copy(BitConverter.GetBytes(ui16Aux), 0, bytHeader, 5, 2);
                    }
                    conDB.Close();

                    // Get CCR2 channels. For each channel, there will be stored a 64 bytes long block
                    int iNSensorChannels = csSensorDef[iCategory].iNumberOfSensorChannels;
                    // Slots run over the category's sensor channel count; three slots land at 64,
                    // 128 and 192 and fill the 256-byte image exactly.
                    int iNChannelSlots = iNSensorChannels;

                    for (int i = 0; i < iNChannelSlots; i++)
                    {
                        string strChannel = (i + 1).ToString(CultureInfo.InvariantCulture);
                        bool bolChFound;
                        // Slot 0 starts right after the header at 64; slot 2 starts at 192.
                        int iOffset = CCR2CHANNELSIZE + CCR2CHANNELSIZE * i; // Offset within the packet

                        // Get current channel from sensor def dictionaty
                        bolChFound = false;
                        // The first channel whose OutChannelIndex equals the slot number is used;
                        // a later channel with the same index is ignored.
                        foreach (Channel c in csSensorDef[iCategory].Values)
                        {
                            if (c.OutChannelIndex == i)
                            {
                                csChannel = c;
                                bolChFound = true;
                                break;
                            }
                        }
                        // If there has not been found any channel with this n, go to next channel
                        if (!bolChFound) continue;
                        // Skip compensation channel
                        else if (csChannel.Compensation)
                        {
                            // Only compensation channels reduce the count written to header byte
                            // 9; a slot skipped for a missing channel or an unmapped type still
                            // counts, and its 64 bytes stay zero. Three slots with one
                            // compensation channel give 2.
                            iNSensorChannels--;
                            continue;
                        }

                        // Sensor type (this channels thrust the on that has outchannel = i)
                        CR2CHANNELTYPE eType;
                        // Review channels are sent as Linear; other types are matched by enum
                        // member name, and a type with no same-named CR2CHANNELTYPE member is
                        // skipped without writing a block.
                        if ((byte)csChannel.type == (byte)ZALVERO.SensorDefinitions.ChannelType.Review) eType = CR2CHANNELTYPE.Linear;
                        else if (Enum.IsDefined(typeof(CR2CHANNELTYPE), csChannel.type.ToString())) eType = (CR2CHANNELTYPE)Enum.Parse(typeof(CR2CHANNELTYPE), csChannel.type.ToString());
                        else continue;

                        csCCR2data.channelCalibration.CalData(X, csChannel.outChannelNo);
                        // Sensor type
                        bytHeader[iOffset] = (byte)eType;
                        // Sensor index
                        bytHeader[iOffset + 1] = (byte)i;
                        // Calibration offset and gain
                        cmdDB.CommandText = "SELECT CalOffset, CalGain FROM EM" + X.ToString(CultureInfo.InvariantCulture) + "Cal" + strChannel;
                        conDB.Open();
                        using (SqlDataReader rdrDB = cmdDB.ExecuteReader())
                        {
                            if (rdrDB.Read())
                            {
                                float flGain;
                                float fOffset;

                                // A NULL column becomes NaN, so it is later written as the
                                // not-present marker.
                                if (rdrDB.IsDBNull(0)) fOffset = float.NaN;
                                else fOffset = rdrDB.GetFloat(0);

                                if (rdrDB.IsDBNull(1)) flGain = float.NaN;
                                else flGain = rdrDB.GetFloat(1);

                                // Both values empty or zero: mark both as not present
                                if ((float.IsNaN(flGain) || (Math.Round(flGain, 6) == 0)))
                                {
                                    // Both values are dropped only when both are empty or round to
                                    // zero at six decimals. With gain 0 and offset 2.5 the gain is
                                    // encoded as a real zero and the offset kept; with a NULL gain
                                    // and offset 2.5 only the gain gets the marker.
                                    if ((float.IsNaN(fOffset) || (Math.Round(fOffset, 6) == 0)))
                                    {
                                        flGain = fOffset = float.NaN;
                                    }
                                }

                                // Gain goes to bytes 2 to 7 and offset to bytes 8 to 13 of the
                                // channel block.
                                if (float.IsNaN(flGain)) Array.Copy(bytNotPresentFloatMarker, 0, bytHeader, iOffset + 2, 6);
                                else Array.Copy(EncodeReal48(flGain), 0, bytHeader, iOffset + 2, 6);

                                if (float.IsNaN(fOffset)) Array.Copy(bytNotPresentFloatMarker, 0, bytHeader, iOffset + 8, 6);
                                else Array.Copy(EncodeReal48(fOffset), 0, bytHeader, iOffset + 8, 6);
                            }
                            else
                            {
                                // With no calibration row both reals get the marker.
                                Array.Copy(bytNotPresentFloatMarker, 0, bytHeader, iOffset + 2, 6);
                                Array.Copy(bytNotPresentFloatMarker, 0, bytHeader, iOffset + 8, 6);
                            }

                            // Byte 26 is 0 for digital inputs and 1 for every other channel type.
                            bytHeader[iOffset + 26] = (byte)((csChannel.type == ZALVERO.SensorDefinitions.ChannelType.DigitalInput) ? 0 : 1);
                        }
                        conDB.Close();

                        // Two points cal
                        cmdDB.CommandText = "SELECT DefaultCal, CalScale1, CalOffset1 FROM EM" + X.ToString(CultureInfo.InvariantCulture) + "Cal" + strChannel;
                        conDB.Open();
                        using (SqlDataReader rdrDB = cmdDB.ExecuteReader())
                        {
                            // The two-point values are sent only when DefaultCal is true, with
                            // CalOffset1 at 14 and CalScale1 at 20; otherwise, or with no row,
                            // both slots get the marker.
                            if (rdrDB.Read() && rdrDB.GetBoolean(0))
                            {
                                if (rdrDB.IsDBNull(2)) Array.Copy(bytNotPresentFloatMarker, 0, bytHeader, iOffset + 14, 6);
                                else Array.Copy(EncodeReal48(rdrDB.GetFloat(2)), 0, bytHeader, iOffset + 14, 6);
                                if (rdrDB.IsDBNull(1)) Array.Copy(bytNotPresentFloatMarker, 0, bytHeader, iOffset + 20, 6);
                                else Array.Copy(EncodeReal48(rdrDB.GetFloat(1)), 0, bytHeader, iOffset + 20, 6);
                            }
                            else
                            {
                                Array.Copy(bytNotPresentFloatMarker, 0, bytHeader, iOffset + 14, 6);
                                Array.Copy(bytNotPresentFloatMarker, 0, bytHeader, iOffset + 20, 6);
                            }
                        }
                        conDB.Close();

                        // Starting delay
                        bytHeader[iOffset + 33] = (byte)iStartingDelay;
                        // Bytes 27 to 32 hold 1.0 for category 27 and for slot 1 of category 45,
                        // and 10.0 for every other channel.
                        if ((iCategory == 27) || (iCategory == 45 && i == 1)) Array.Copy(EncodeReal48(1.0f), 0, bytHeader, iOffset + 27, 6);
                        else Array.Copy(EncodeReal48(10.0f), 0, bytHeader, iOffset + 27, 6);
                        
                        // The type-specific tail starts at byte 34, leaving 30 bytes; the longest
                        // writers, for thermistors and PT100, use 26.
                        fCCR2Channel(csChannel.type, X, csChannel.outChannelNo, ref bytHeader, iOffset + 34);
                    }

                    // Number of sensor channels, compensation channels excluded
                    bytHeader[9] = (byte)iNSensorChannels;

                } // Using..

                return bytHeader;
            }
            catch (ArgumentException e)
            {
                // On error the partly filled header is discarded and a fresh zeroed 256-byte block
                // is returned, so BuildDataBlocks can still copy a full slot.
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 14005);
                return new byte[CCR2SIZE];
            }
            catch (SqlException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 14005);
                return new byte[CCR2SIZE];
            }
        }

        // Converts a double into the recorder's 6 byte real:
        // byte 0    = exponent + 129
        // byte 5    = bit 7 sign (1 = negative), bits 0-6 most significant mantissa bits
        // bytes 1-4 = rest of the mantissa
        internal byte[] EncodeReal48(double pdblFloat)

        {

            byte[] bytRet = new byte[6] {0, 0, 0, 0, 0, 0 };

            // BitConverter gives the double's bytes in machine order; the code takes sign and
            // exponent from bytes 7 and 6, where they sit on little-endian platforms.
            byte[] bytFloat = BitConverter.GetBytes(pdblFloat);

            for (int i = 0; i < bytRet.Length; i++) bytRet[i] = 0;

            // update sign
            bytRet[ 5] |= (byte)(bytFloat[7] & 0x80);
            
            // The 11-bit exponent is rebuilt from the low 7 bits of byte 7 and the high nibble of
            // byte 6; for 1.0, with bytes 7 and 6 equal to 0x3F and 0xF0, it is 0x3FF = 1023.
            UInt16 ui16Exponent = (UInt16)((byte)(bytFloat[7] & 0x7f) << 4);

            byte bytLsn = (byte)(bytFloat[6] & 0xf0);
            bytLsn >>= 4;
            ui16Exponent |= bytLsn;           
            // An exponent of zero means zero or a subnormal; both encode as all-zero bytes apart
            // from the sign bit set above.
            if (ui16Exponent == 0)
                return bytRet;

            // The unbiased exponent plus 129 forms the output byte. For 1.0 this gives 1023 - 1023
            // + 129 = 129 (0x81); for 0.5 the UInt16 subtraction wraps to 65535, yet adding 129
            // and casting to byte still yields 128, because the result is taken modulo 256.
            ui16Exponent -= 1023;           
            bytRet[0] = (byte)(ui16Exponent + 129);

            // update floating point number with last 4 bits of 11th
            bytRet[5] |= (byte)((bytFloat[6] & 0xf) << 3);    
            // update floating point number 48 bits remaining
            bytRet[5] |= (byte)((bytFloat[5] & 0xe0) >> 5);
            // The top 39 of the double's 52 mantissa bits are shifted three bits across byte
            // boundaries: 7 bits into byte 5 below the sign, then 32 bits into bytes 4 down to 1.
            // The lowest 13 bits, all of byte 0 and the low five of byte 1, are dropped without
            // rounding, so 1.0 encodes as 81 00 00 00 00 00.
            bytRet[4] = (byte)((bytFloat[5] & 0x1f) << 3);
            bytRet[4] |= (byte)((bytFloat[4] & 0xe0) >> 5);
            bytRet[3] = (byte)((bytFloat[4] & 0x1f) << 3);
            bytRet[3] |= (byte)((bytFloat[3] & 0xe0) >> 5);
            bytRet[2] = (byte)((bytFloat[3] & 0x1f) << 3);
            bytRet[2] |= (byte)((bytFloat[2] & 0xe0) >> 5);
            bytRet[1] = (byte)((bytFloat[2] & 0x1f) << 3);
            bytRet[1] |= (byte)((bytFloat[1] & 0xe0) >> 5);
            return bytRet;
        }

        // Converts a recorder's 6 byte real back into a double.
        internal double DecodeReal48(byte[] pbytCCR2Float)
        {
            // The exponent byte minus 129 is the power of two; 0x81 gives 2^0.
            double dblExponentPart = pbytCCR2Float[0] - 129;
            double dblFactorPart = 0;

            try 
            {
                if (pbytCCR2Float.Length != 6) throw new ArgumentException("Input array should consist of exactly 6 bytes.");

                // Is there any data on the CCR2 float?
                int iSum = 0;
                // An all-zero array, the encoding of 0, returns 0 directly, since a zero exponent
                // byte would otherwise decode as 2^-129.
                for (int i = 0; i < 6; i++) iSum += pbytCCR2Float[i];
                if (iSum == 0) return 0;

                // Fraction is stored in the range [1,2[
                for (int i = 1; i <= 4; i++)
                {
                    // Horner scheme: dividing by 256 after each add leaves byte 4 weighted 2^-8
                    // down to byte 1 weighted 2^-32 before the final scaling.
                    dblFactorPart += pbytCCR2Float[i];
                    dblFactorPart *= 0.00390625;
                }

                // The seven high mantissa bits are added and the whole sum divided by 128, so byte
                // 5 weighs 2^-7 and byte 1 weighs 2^-39, then the implied leading 1 is added. For
                // 82 00 00 00 00 40 the factor is 1 + 64/128 = 1.5 and the value 1.5 * 2^1 = 3.
                dblFactorPart += (pbytCCR2Float[5] & 0x7f);
                dblFactorPart *= 0.0078125;
                dblFactorPart += 1;

                // Check for negative values
                if ((pbytCCR2Float[5] & 0x80) != 0) dblFactorPart = -dblFactorPart;
            }
            catch (ArgumentException e)
            {
                // A wrong length is logged and yields NaN.
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 14009);
                return Double.NaN;
            }

            return (dblFactorPart * Math.Pow(2, dblExponentPart));
        }

        /// <summary>
        /// Picks the writer for the type-specific tail at the given offset: Humidity and
        /// PressureTransducer share the linear layout, three types share the precision thermocouple
        /// layout, and the four types listed last write nothing, leaving zeros.
        /// </summary>
        private void fCCR2Channel(ZALVERO.SensorDefinitions.ChannelType penuSensor, int X, int plngPort, ref byte[] bytCCR2A, int plngCR2AOffset)
        {
            try
            {
                switch (penuSensor)
                {
                    case ZALVERO.SensorDefinitions.ChannelType.DigitalInput:
                        flngDigital(ref bytCCR2A, plngCR2AOffset);
                        break;

                    case ZALVERO.SensorDefinitions.ChannelType.DiffPressureInput: // Diff pressure
                        flngDifferentialPressure(X, plngPort, ref bytCCR2A, plngCR2AOffset);
                        break;

                    case ZALVERO.SensorDefinitions.ChannelType.Humidity: // Humidity
                        flngLinear(X, plngPort, ref bytCCR2A, plngCR2AOffset);
                        break;

                    case ZALVERO.SensorDefinitions.ChannelType.KThermocouplePrecision:
                    case ZALVERO.SensorDefinitions.ChannelType.KThermistorCS:
                    case ZALVERO.SensorDefinitions.ChannelType.Review:
                        flngPrecisionThermocouple(X, plngPort, ref bytCCR2A, plngCR2AOffset);
                        break;

                    case ZALVERO.SensorDefinitions.ChannelType.KThermocouple:  
                        flngThermocouple(SensorDecoder.THERMOCOUPLETYPE.TypeK, X, plngPort, ref bytCCR2A, plngCR2AOffset);
                        break;

                    case ZALVERO.SensorDefinitions.ChannelType.TThermocouple: // T thermocouple
                        flngThermocouple(SensorDecoder.THERMOCOUPLETYPE.TypeT, X, plngPort, ref bytCCR2A, plngCR2AOffset);
                        break;

                    case ZALVERO.SensorDefinitions.ChannelType.PT100: // PT100
                        flngPT100(X, plngPort, ref bytCCR2A, plngCR2AOffset);
                        break;

                    case ZALVERO.SensorDefinitions.ChannelType.KThermistor: // Kelvin thermistor
                        flngKelvinThermistor(X, plngPort, ref bytCCR2A, plngCR2AOffset);
                        break;

                    case ZALVERO.SensorDefinitions.ChannelType.Luxmeter: // Lux meter
                        flngLux(X, plngPort, ref bytCCR2A, plngCR2AOffset);
                        break;

                    case ZALVERO.SensorDefinitions.ChannelType.PressureTransducer: // Generic Linear Transducer
                        flngLinear(X, plngPort, ref bytCCR2A, plngCR2AOffset);
                        break;
                    // An unlisted type throws, is logged just below and leaves the tail zeroed;
                    // the rest of the channel block is already written by CCR2.
                    default:
                        throw new ArgumentException("Unknown sensor type: " + penuSensor.ToString());

                    case ZALVERO.SensorDefinitions.ChannelType.GasCO:
                    case ZALVERO.SensorDefinitions.ChannelType.CH2OSensor:
                    case ZALVERO.SensorDefinitions.ChannelType.TotalizedPulses:
                    case ZALVERO.SensorDefinitions.ChannelType.SystemPressureTransducer:
                        break;
                }
            }
            catch (ArgumentException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 14010);
            }

        }

        private void flngLinear(int X, int plngPort, ref byte[] bytCCR2A, int plngCR2AOffset)
        {
            double dblGain2 = double.NaN, dblOffset2 = double.NaN, dblVoltGain = double.NaN, dblOffset = double.NaN, dblGain3 = double.NaN, dblOffset3 = double.NaN;

            try
            {
                // Calibration data for this sensor
                Dictionary<int, double> dicCalData = csCCR2data.channelCalibration.CalData(X, plngPort);
                dblGain2 = dicCalData[csCCR2data.channelCalibration.CalDescs["Gain2"]];
                dblOffset2 = dicCalData[csCCR2data.channelCalibration.CalDescs["Offset2"]];
                dblVoltGain = dicCalData[csCCR2data.channelCalibration.CalDescs["VoltGain"]];
                dblOffset = dicCalData[csCCR2data.channelCalibration.CalDescs["Offset"]];
                dblGain3 = dicCalData[csCCR2data.channelCalibration.CalDescs["Gain3"]];
                dblOffset3 = dicCalData[csCCR2data.channelCalibration.CalDescs["Offset3"]];

                // The raw Offset is truncated toward zero to an Int16 for bytes 18 and 19.
                Int16 iOffset = (Int16)dblOffset;
                // Two slopes between calibration points: point 2 against the middle point, and the
                // middle point against point 3. With Offset2 4000, Offset 1000, Gain2 80 and
                // VoltGain 20 the first is 3000 / 60 = 50; with Offset3 0 and Gain3 0 the second
                // is 1000 / 20 = 50.
                double dblAux1 = (dblOffset2 - dblOffset) / (dblGain2 - dblVoltGain);
                double dblAux2 = (dblOffset - dblOffset3) / (dblVoltGain - dblGain3);

                // Layout: slopes at 0 and 6 and VoltGain at 12, each a 6-byte real, then the Int16
                // offset at 18, 20 bytes in all.
                Array.Copy(EncodeReal48(dblAux1), 0, bytCCR2A, plngCR2AOffset, 6);
                Array.Copy(EncodeReal48(dblAux2), 0, bytCCR2A, plngCR2AOffset + 6, 6);
                Array.Copy(EncodeReal48(dblVoltGain), 0, bytCCR2A, plngCR2AOffset + 12, 6);
                Array.Copy(BitConverter.GetBytes(iOffset), 0, bytCCR2A, plngCR2AOffset + 18, 2);
            }
            catch (ArgumentException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 14011);
            }
        }

        private void flngKelvinThermistor(int X, int plngPort, ref byte[] bytCCR2A, int plngCR2AOffset)
        {
            double dblGain2 = double.NaN, dblOffset2 = double.NaN, dblVoltGain = double.NaN, dblOffset = double.NaN, dblGain3 = double.NaN, dblOffset3 = double.NaN;
            // Default excitation
            double dblDefX = 30.9;
            try
            {
                // Calibration data for this sensor
                Dictionary<int, double> dicCalData = csCCR2data.channelCalibration.CalData(X, plngPort);
                dblGain2 = dicCalData[csCCR2data.channelCalibration.CalDescs["Gain2"]];
                dblOffset2 = dicCalData[csCCR2data.channelCalibration.CalDescs["Offset2"]];
                dblVoltGain = dicCalData[csCCR2data.channelCalibration.CalDescs["VoltGain"]];
                dblOffset = dicCalData[csCCR2data.channelCalibration.CalDescs["Offset"]];
                dblGain3 = dicCalData[csCCR2data.channelCalibration.CalDescs["Gain3"]];
                dblOffset3 = dicCalData[csCCR2data.channelCalibration.CalDescs["Offset3"]];
                if (dicCalData.ContainsKey(csCCR2data.channelCalibration.CalDescs["Excitation"]))
                {
                    dblDefX = dicCalData[csCCR2data.channelCalibration.CalDescs["Excitation"]];
                }

                // Each term is the thermistor value computed from a raw point minus the stored
                // value for that point, so the order is computed minus stored, the reverse of the
                // PT100 block.
                double dblAux1 = (((ChannelCalcs)csCCR2data.channelCalibration).CalcThermistor(12, dblOffset2, dblDefX, 0.95)) - dblGain2;
                double dblAux2 = (((ChannelCalcs)csCCR2data.channelCalibration).CalcThermistor(12, dblOffset, dblDefX, 0.95)) - dblVoltGain;
                double dblAux3 = (((ChannelCalcs)csCCR2data.channelCalibration).CalcThermistor(12, dblOffset3, dblDefX, 0.95)) - dblGain3;

                Array.Copy(EncodeReal48(dblAux1), 0, bytCCR2A, plngCR2AOffset, 6);
                Array.Copy(EncodeReal48(dblAux2), 0, bytCCR2A, plngCR2AOffset + 6, 6);
                Array.Copy(EncodeReal48(dblAux3), 0, bytCCR2A, plngCR2AOffset + 12, 6);
                // Bytes 18 to 23 hold the three raw points truncated to Int16, and bytes 24 and 25
                // the excitation times 1000 rounded, so the default 30.9 is stored as 30900.
                Array.Copy(BitConverter.GetBytes((short)dblOffset2), 0, bytCCR2A, plngCR2AOffset + 18, 2);
                Array.Copy(BitConverter.GetBytes((short)dblOffset), 0, bytCCR2A, plngCR2AOffset + 18 + 2, 2);
                Array.Copy(BitConverter.GetBytes((short)dblOffset3), 0, bytCCR2A, plngCR2AOffset + 18 + 4, 2);
                Array.Copy(BitConverter.GetBytes((short)Math.Round(dblDefX * 1000)), 0, bytCCR2A, plngCR2AOffset + 18 + 6, 2);
            }
            catch (ArgumentException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 14012);
            }
        }

        private void flngPT100(int X, int plngPort, ref byte[] bytCCR2A, int plngCR2AOffset)
        {
            // Default excitation and A, B, C coefficients, each replaced when the calibration data
            // has an entry for it.
            double dblGain2 = double.NaN, dblOffset2 = double.NaN, dblVoltGain = double.NaN, dblOffset = double.NaN, dblGain3 = double.NaN, dblOffset3 = double.NaN, dblExcit = 1.43, dblA = 0.00390803, dblB = -0.000000577500, dblC = -0.000000000004183;
            try
            {
                
                // Calibration data for this sensor
                Dictionary<int, double> dicCalData = csCCR2data.channelCalibration.CalData(X, plngPort);
                dblGain2 = dicCalData[csCCR2data.channelCalibration.CalDescs["Gain2"]];
                dblOffset2 = dicCalData[csCCR2data.channelCalibration.CalDescs["Offset2"]];
                dblVoltGain = dicCalData[csCCR2data.channelCalibration.CalDescs["VoltGain"]];
                dblOffset = dicCalData[csCCR2data.channelCalibration.CalDescs["Offset"]];
                dblGain3 = dicCalData[csCCR2data.channelCalibration.CalDescs["Gain3"]];
                dblOffset3 = dicCalData[csCCR2data.channelCalibration.CalDescs["Offset3"]];
                if (dicCalData.ContainsKey(csCCR2data.channelCalibration.CalDescs["Excitation"]))
                    dblExcit = dicCalData[csCCR2data.channelCalibration.CalDescs["Excitation"]];
                if (dicCalData.ContainsKey(csCCR2data.channelCalibration.CalDescs["A"]))
                    dblA = dicCalData[csCCR2data.channelCalibration.CalDescs["A"]];
                if (dicCalData.ContainsKey(csCCR2data.channelCalibration.CalDescs["B"]))
                    dblB = dicCalData[csCCR2data.channelCalibration.CalDescs["B"]];
                if (dicCalData.ContainsKey(csCCR2data.channelCalibration.CalDescs["C"]))
                    dblC = dicCalData[csCCR2data.channelCalibration.CalDescs["C"]];

                double dblResistor;
                // Each raw point is scaled to a resistance as raw / 4095 * excitation * 100; raw
                // 2048 with excitation 1.43 gives about 71.52.
                dblResistor = dblOffset2 / 4095 * (dblExcit  * 100);
                // Stored value minus the value CalcPT100 gives for that resistance.
                double dblAux1 = dblGain2 - ((ChannelCalcs)csCCR2data.channelCalibration).CalcPT100(dblResistor,dblA,dblB,dblC);
                dblResistor = dblOffset / 4095 * (dblExcit  * 100);
                double dblAux2 = dblVoltGain - ((ChannelCalcs)csCCR2data.channelCalibration).CalcPT100(dblResistor,dblA,dblB,dblC);
                dblResistor = dblOffset3 / 4095 * (dblExcit * 100);
                double dblAux3 = dblGain3 - ((ChannelCalcs)csCCR2data.channelCalibration).CalcPT100(dblResistor,dblA,dblB,dblC);

                Array.Copy(EncodeReal48(dblAux1), 0, bytCCR2A, plngCR2AOffset, 6);
                Array.Copy(EncodeReal48(dblAux2), 0, bytCCR2A, plngCR2AOffset + 6, 6);
                Array.Copy(EncodeReal48(dblAux3), 0, bytCCR2A, plngCR2AOffset + 12, 6);
                // Same 26-byte layout as the thermistor block, except that the excitation times
                // 1000 is truncated rather than rounded.
                Array.Copy(BitConverter.GetBytes((short)dblOffset2), 0, bytCCR2A, plngCR2AOffset + 18, 2);
                Array.Copy(BitConverter.GetBytes((short)dblOffset), 0, bytCCR2A, plngCR2AOffset + 18 + 2, 2);
                Array.Copy(BitConverter.GetBytes((short)dblOffset3), 0, bytCCR2A, plngCR2AOffset + 18 + 4, 2);
                Array.Copy(BitConverter.GetBytes((short)(dblExcit * 1000)), 0, bytCCR2A, plngCR2AOffset + 18 + 6, 2);
            }
            catch (ArgumentException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 14013);
            }
        }

        private void flngPrecisionThermocouple(int X, int plngPort, ref byte[] bytCCR2A, int plngCR2AOffset)
        {
            // Defaults used when entries are missing: gain adjust 0 and combined gain 1.0.
            double dblDefGain = 1.0f;
            Dictionary<int, double> dicCalData;
            Int16 iGain = 0;
            try 
            {
                dicCalData = csCCR2data.channelCalibration.CalData(X, plngPort);
                if (dicCalData.ContainsKey(csCCR2data.channelCalibration.CalDescs["GainAdj"]))
                    iGain = (short)dicCalData[csCCR2data.channelCalibration.CalDescs["GainAdj"]];
                if (dicCalData.ContainsKey(csCCR2data.channelCalibration.CalDescs["CombGain"]))
                    dblDefGain = dicCalData[csCCR2data.channelCalibration.CalDescs["CombGain"]];
                // Layout: GainAdj as an Int16 at 0 and 1 and CombGain as a 6-byte real at 2 to 7,
                // 8 bytes in all; the lux and differential pressure writers build on it.
                Array.Copy(BitConverter.GetBytes(iGain), 0, bytCCR2A, plngCR2AOffset, 2);
                Array.Copy(EncodeReal48(dblDefGain), 0, bytCCR2A, plngCR2AOffset + 2, 6);
            }
            catch (ArgumentException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 14014);
            }
        }

        private void flngLux(int X, int plngPort, ref byte[] bytCCR2A, int plngCR2AOffset)
        {
            try
            {
                // The CCR2a for the lux block is the same as for the precision thermocouple.
                flngPrecisionThermocouple(X, plngPort, ref bytCCR2A, plngCR2AOffset);
                // Adds a real zero, six zero bytes, at 8 to 13 after the shared 8 bytes.
                Array.Copy(EncodeReal48(0), 0, bytCCR2A, plngCR2AOffset + 2 + 6, 6);
            }
            catch (ArgumentException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 14015);
            }
        }

        private void flngThermocouple(SensorDecoder.THERMOCOUPLETYPE penuThermocoupleType, int iconnection, int plngChNo, ref byte[] bytCCR2A, int plngCR2AOffset)
        {
            // Defaults for Excitation and GainAdjust; with no entries at all the written gain is
            // 4000 / 2621, about 1.526.
            double dblCalExc = 2621d;
            double dblGainadj = 4000d;
            Dictionary<int, double> dicCalData;
            Int16 iReserved = 0;

            try 
            {
                dicCalData = csCCR2data.channelCalibration.CalData(iconnection, plngChNo);
                if (dicCalData.ContainsKey(csCCR2data.channelCalibration.CalDescs["Reserved"]))
                    iReserved = (Int16)dicCalData[csCCR2data.channelCalibration.CalDescs["Reserved"]];
                if (dicCalData.ContainsKey(csCCR2data.channelCalibration.CalDescs["Excitation"]))
                    dblCalExc = dicCalData[csCCR2data.channelCalibration.CalDescs["Excitation"]];
                if (dicCalData.ContainsKey(csCCR2data.channelCalibration.CalDescs["GainAdjust"]))
                    dblGainadj = dicCalData[csCCR2data.channelCalibration.CalDescs["GainAdjust"]];

                // Thermocouple letter
                bytCCR2A[plngCR2AOffset] = (byte)penuThermocoupleType.ToString().Last();
                // Byte 0 holds the last character of the type name, 'K' for TypeK; then the gain
                // GainAdjust / (Excitation - Reserved) fills bytes 1 to 6 and Reserved as an Int16
                // fills bytes 7 and 8.
                Array.Copy(EncodeReal48(dblGainadj / (dblCalExc - iReserved)), 0, bytCCR2A, plngCR2AOffset + 1, 6);
                Array.Copy(BitConverter.GetBytes(iReserved), 0, bytCCR2A, plngCR2AOffset + 7, 2);
            }
            catch (ArgumentException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 14016);
            }

        }

        private void flngDigital(ref byte[] bytRet, int plngCR2AOffset)
        {
            byte[] bytAux;


            try
            {
                // Fixed layout with no calibration lookup: a four-byte zero, the real 1.0 at 4 to
                // 9, and zero bytes at 10 and 11.
                int iX = 0;

                bytAux = System.BitConverter.GetBytes(iX);
                int s = 0;
                // Copy the bytes
                Array.Copy(bytAux, s, bytRet, plngCR2AOffset, 4);
                // Copy the float value
                Array.Copy(EncodeReal48(1), 0, bytRet, plngCR2AOffset + 4, 6);
                bytRet[ plngCR2AOffset + 4  + 6] = 0;
                bytRet[ plngCR2AOffset + 4  + 7] = 0;
            }
            catch (ArgumentException e)
              {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 14018);
            }

        }

        private void flngDifferentialPressure(int X, int plngPort, ref byte[] bytRet, int plngCR2AOffset)
        {
            try
            {
                // Starts from the precision thermocouple layout; a positive PressureRange then
                // overwrites the GainAdj Int16 at bytes 0 and 1, while a zero or negative range
                // keeps GainAdj.
                flngPrecisionThermocouple(X, plngPort, ref bytRet, plngCR2AOffset);

                Dictionary<int, double> dicAux = csCCR2data.channelCalibration.CalData(X, plngPort);

                if (dicAux.ContainsKey(csCCR2data.channelCalibration.CalDescs["PressureRange"]))
                {
                    Int16 iPressureRange = (Int16)dicAux[csCCR2data.channelCalibration.CalDescs["PressureRange"]];
                    if (iPressureRange > 0)
                    {
                        Array.Copy(BitConverter.GetBytes(iPressureRange), 0, bytRet, plngCR2AOffset, 2);
                    }
                }
            }
            catch (ArgumentException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 14017);
            }
        }

        #endregion

        #region Alarms

        // Helper function to calculate the alarm block designator of the CCR2 in the DB
        // with the given index. This designator is the sum of the block indexes and channel
        // profile IDs of all the blocks which are children of the CCR2, MOD 256.
        private string fstrAlarmDesignator(int X)
        {
            byte bytDesignator = 0;

            try 
            {
                SqlCommand cmdDB;
                using (SqlConnection conDB = new SqlConnection(strConnection))
                {
                    // Gets all the BlockIndex for the CCR2 in the DB with index X as owner
                    cmdDB = new SqlCommand("SELECT iBlockIndex, iChannelProfileID FROM CR2ALByCR2 WHERE iCR2Index = " + X.ToString(CultureInfo.InvariantCulture) + " ORDER BY iBlockIndex" , conDB);
                    conDB.Open();
                    using (SqlDataReader rdrDB = cmdDB.ExecuteReader())
                    {
                        while (rdrDB.Read())
                        {
                            // Each value is cut to its low byte before adding and the byte sum
                            // wraps; rows (3, 10) and (4, 250) give 267 mod 256 = 11, returned as
                            // "0B". Unlike LoadRecord's checksum, this adds the profile ID rather
                            // than the sensor type.
                            bytDesignator += (byte)rdrDB.GetInt32(0);
                            bytDesignator += (byte)rdrDB.GetInt32(1);
                        }
                    }
                }
                return (bytDesignator.ToString("x2")).ToUpper(CultureInfo.InvariantCulture);        
            }
            catch (ArgumentException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 14019);  
                // Errors yield "00", the same string an empty block list gives.
                return "00";
            }
            catch (SqlException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 14019);
                return "00";
            }          
        }

        internal byte[] BuildSensorFileBytes(int piScheduleIndex)
        {         
            // Schedule-wide fields are repeated in every record; ParseSensorFile reads them back
            // from the first record it accepts.
            DeviceDataAccess.ScheduleSettings csSchedule = DeviceDataAccess.LoadSchedule(strConnection, piScheduleIndex);

            // Allocate an array of bytes with room to allocate all the records
            // Each record occupies 64 bytes long
            byte[] bytRecords = new byte[csSchedule.Rules.Count * 64];
            // Each rule gets a 64-byte record in list order; bytes 50 to 63 stay zero, and an
            // empty rule list gives an empty array.
            int iPointer = 0;

            foreach (DeviceDataAccess.TimeWindowRule c in csSchedule.Rules)
            {
                bytRecords[iPointer + 0] = (byte)c.RuleId;
                bytRecords[iPointer + 1] = c.Month;
                // Day is stored zero-based, so day 1 is written as 0 and ParseSensorFile adds 1
                // back.
                bytRecords[iPointer + 2] = (byte)(c.Day - 1);
                bytRecords[iPointer + 3] = c.Hour;
                bytRecords[iPointer + 4] = c.Minute;
                bytRecords[iPointer + 5] = c.StartMinute;
                bytRecords[iPointer + 6] = c.Priority;
                bytRecords[iPointer + 7] = c.EndMinuteLimit;
                // ScheduleId and Limit are shifted left one bit, so only their low seven bits
                // survive; Limit 5 is stored as 10 and read back as 5.
                bytRecords[iPointer + 8] = (byte)(csSchedule.ScheduleId << 1);
                bytRecords[iPointer + 9] = (byte)(c.Limit << 1);
                // Times are stored as whole minutes and dates as day of year, each a UInt16 in
                // BitConverter order; 06:30 is stored as 390.
                Array.Copy(BitConverter.GetBytes((ushort)csSchedule.DailyStart.TotalMinutes), 0, bytRecords, iPointer + 10, 2);
                Array.Copy(BitConverter.GetBytes((ushort)csSchedule.DailyEnd.TotalMinutes), 0, bytRecords, iPointer + 12, 2);
                Array.Copy(BitConverter.GetBytes((ushort)csSchedule.ValidFrom.DayOfYear), 0, bytRecords, iPointer + 14, 2);
                Array.Copy(BitConverter.GetBytes((ushort)csSchedule.ValidUntil.DayOfYear), 0, bytRecords, iPointer + 16, 2);
                bytRecords[iPointer + 18] = c.Second;
                // Byte 19 flags the block at 20 to 28. The since and until days are written only
                // with a date range, while the offsets and StartSecond are written whenever the
                // flag is set; days left at 0 parse back as DateTime.MinValue.
                if (c.HasDateRange || c.UseLimit)
                {
                    bytRecords[iPointer + 19] = 0x01;
                    if (c.HasDateRange)
                    {
                        Array.Copy(BitConverter.GetBytes((ushort)(c.Since.DayOfYear)), 0, bytRecords, iPointer + 20, 2);
                        Array.Copy(BitConverter.GetBytes((ushort)(c.Until.DayOfYear)), 0, bytRecords, iPointer + 22, 2);
                    }
                    Array.Copy(BitConverter.GetBytes((ushort)(c.BeginOffset.TotalMinutes)), 0, bytRecords, iPointer + 24, 2);
                    Array.Copy(BitConverter.GetBytes((ushort)(c.EndOffset.TotalMinutes)), 0, bytRecords, iPointer + 26, 2);
                    bytRecords[iPointer + 28] = c.StartSecond;
                }
                else
                {
                    bytRecords[iPointer + 19] = 0x00;
                }
                bytRecords[iPointer + 41] = c.EndHour;

                bytRecords[iPointer + 42] = (byte)(c.UseEndHour ? 1 : 0);
                bytRecords[iPointer + 43] = (byte)(c.UseLimit ? 1 : 0);

                // The start hour goes to byte 45 only when the flag at 44 is set, which needs
                // UseStartHour and a non-zero StartHour. The flag also matters when parsing:
                // records with it set accept rule IDs only below 128.
                bytRecords[iPointer + 44] = (byte)((c.UseStartHour && c.StartHour > 0) ? 1 : 0);
                bytRecords[iPointer + 45] = (byte)(bytRecords[iPointer + 44] != 0x00 ? c.StartHour : 0x00);

                // Inactive rules clear the coordinates at 29 to 40 and bytes 46 to 48, which the
                // new array already holds at zero.
                if (c.IsActive)
                {
                    Array.Copy(EncodeReal48(c.Latitude), 0, bytRecords, iPointer + 29, 6);
                    Array.Copy(EncodeReal48(c.Longitude), 0, bytRecords, iPointer + 35, 6);
                    bytRecords[iPointer + 46] = 0x01;
                    bytRecords[iPointer + 47] = c.SecondaryStartHour;
                    bytRecords[iPointer + 48] = c.SecondaryEndHour;
                }
                else
                {
                    for (int j = 29; j <= 40; j++)
                        bytRecords[iPointer + j] = 0;
                    for (int j = 46; j <= 48; j++)
                        bytRecords[iPointer + j] = 0;
                }
                bytRecords[iPointer + 49] = c.IsLocked ? (byte)1 : (byte)0;

                iPointer += 64;
            }
            return bytRecords;
        }

        internal byte[] BuildConfigBytes(int piScheduleIndex)
        {
            DeviceDataAccess.RuleSchedule csSchedule = DeviceDataAccess.LoadRuleSchedule(strConnection, piScheduleIndex);
            // Fixed 256-byte image; bytes not set below stay zero.
            byte[] bytConfig = new byte[CCR2SIZE];

            bytConfig[2] = 0x04;

            // Block designator
            bytConfig[3] = 0x01;

            // Bytes 23 to 26 hold the start and end times, which ReadConfig reads back from the
            // same offsets.
            bytConfig[23] = csSchedule.StartHour;
            bytConfig[24] = csSchedule.StartMinute;
            bytConfig[25] = csSchedule.EndHour;
            bytConfig[26] = csSchedule.EndMinute;

            // Entries of 12 bytes each
            int iPointer = 45;
            // Entries are 12 bytes each from offset 45, and only bytes 0 to 8 of each are written.
            // The check stops at offset 237, so at most 16 entries (bytes 45 to 236) are sent and
            // the rest are logged as dropped.
            foreach (DeviceDataAccess.ActionRule c in csSchedule.Entries)
            {
                if (iPointer >= 237)
                {
                    CLogIF.WriteDebugLine(string.Format("Too many entries ({0}), the remaining ones are not sent.", csSchedule.Entries.Count.ToString(CultureInfo.InvariantCulture)));
                    break;
                }
                bytConfig[iPointer] = (byte)c.ActionId;
                bytConfig[iPointer + 1] = c.Kind;
                bytConfig[iPointer + 2] = (byte)c.ParentId;
                bytConfig[iPointer + 3] = c.RangeFrom;
                bytConfig[iPointer + 4] = c.RangeTo;
                bytConfig[iPointer + 5] = c.SecondaryFrom;
                bytConfig[iPointer + 6] = c.SecondaryTo;
                bytConfig[iPointer + 7] = c.Interval;
                bytConfig[iPointer + 8] = c.Step;
                iPointer += 12;
            }

            // Checksum in the first two bytes
            Array.Copy(BitConverter.GetBytes((ushort)iCCR2AFileSize(bytConfig)), bytConfig, 2);
            return bytConfig;
        }

        #endregion

        #region Methods for csCCR2data type server

        // Sum of all the bytes after the first two
        private int iCCR2AFileSize(byte[] pbytCCR2A)
        {
            // A tail of 4, 1 and 200 gives 205; callers store only the low 16 bits of the result.
            int iSum = 0;
            for (int i = 2; i < pbytCCR2A.Length; i++)
            {
                iSum += pbytCCR2A[i];
            }

            return iSum;
        }

        // The first two bytes must hold the sum of the rest
        private bool fbCCR2ACheckSizeIntegrity(byte[] pbytCCR2A)
        {
            // Bytes 0 and 1 are read as a little-endian 16-bit value, so a sum of 300 matches only
            // the bytes 2C 01; a sum above 65535 can never match.
            if (((pbytCCR2A[1] << 8) + pbytCCR2A[0]) == iCCR2AFileSize(pbytCCR2A)) return true;
            return false;
        }

        // Rebuilds the blocks from the image using the block indexes and compares them
        internal bool ValidateBlocks(byte[] pbytBlocks, byte[] pbytImage)
        {
            // Images under 8192 bytes are rejected before any comparison.
            if (pbytImage.Length < 8192)
                return false;

            byte[] bytAux = new byte[pbytBlocks.Length];

            for (int i = 0; i < pbytBlocks.Length; i += 64)
            {
                // Byte 0 of each 64-byte block names the image slot to compare with; a block
                // starting with 5 is matched to image bytes 320 to 383, and a slot past the end of
                // the image makes the result false.
                int iSource = pbytBlocks[i] * 64;
                if (iSource + 64 > pbytImage.Length) return false;
                Array.Copy(pbytImage, iSource, bytAux, i, 64);
            }

            // The rebuilt copy has the same length as the blocks, so every byte from 0 is
            // compared.
            return fbCompareBlocks(pbytBlocks, bytAux, 0);
        }

        internal bool ValidateStream(byte[] pbytReceived, byte[] pbytExpected)
        {
            // Offsets 54, 66, 78 and onward are bytes 9 to 11 of each 12-byte entry, which
            // BuildConfigBytes places from 45 and never fills. They are copied from the received
            // image into the expected one and so take no part in the comparison; the caller's
            // expected array is modified.
            for (int i = 54; i < pbytReceived.Length && i < pbytExpected.Length; i += 12)
            {
                pbytExpected[i] = pbytReceived[i];
                pbytExpected[i + 1] = pbytReceived[i + 1];
                pbytExpected[i + 2] = pbytReceived[i + 2];
            }

            // Comparison starts at 2 to skip the checksum bytes.
            return fbCompareBlocks(pbytReceived, pbytExpected, 2);
        }

        private bool fbCompareBlocks(byte[] pbytFirst, byte[] pbytSecond, int piStart = 0)
        {
            if (pbytFirst == null || pbytSecond == null) return false;
            // Lengths may differ by up to 16 bytes and only the common part from piStart is
            // compared, so a 256-byte array matches a 250-byte one whose 250 bytes agree.
            if (Math.Abs(pbytFirst.Length - pbytSecond.Length) > 16) return false;

            for (int i = piStart; i < pbytFirst.Length && i < pbytSecond.Length; i++)
            {
                if (pbytFirst[i] != pbytSecond[i]) return false;
            }
            return true;
        }

        internal DeviceDataAccess.RuleSchedule ReadConfig(byte[] pbytConfig)
        {
            // The image must carry a matching checksum, otherwise an IOException with a localized
            // message is thrown before any field is read.
            if (!fbCCR2ACheckSizeIntegrity(pbytConfig))
                throw new IOException(new ResourceManager("ObviVan.Properties.Resources", typeof(CCR2Data).Assembly).GetString("ErrConfigChecksum"));

            DeviceDataAccess.RuleSchedule csSchedule = default(DeviceDataAccess.RuleSchedule);
            // Images of 30 bytes or fewer return the default schedule with no entries parsed.
            if (pbytConfig.Length > 30)
            {
                csSchedule.StartHour = pbytConfig[23];
                csSchedule.StartMinute = pbytConfig[24];
                // An end hour above 61 clears both end hour and end minute to 0.
                csSchedule.EndHour = pbytConfig[25] <= 61 ? pbytConfig[25] : (byte)0;
                csSchedule.EndMinute = pbytConfig[25] <= 61 ? pbytConfig[26] : (byte)0;
                csSchedule.Entries = fParseEntries(pbytConfig);
            }
            return csSchedule;
        }

        internal DeviceDataAccess.ScheduleSettings ParseSensorFile(byte[] pbytFile)
        {
            DeviceDataAccess.ScheduleSettings csSchedule = new DeviceDataAccess.ScheduleSettings();
            csSchedule.Rules = new List<DeviceDataAccess.TimeWindowRule>();

            if (pbytFile.Length >= 64)
            {
                // Only whole 64-byte records are read; a trailing partial record is ignored.
                for (int iPointer = 0; iPointer <= pbytFile.Length - 64; iPointer += 64)
                {
                    // Empty record
                    if (pbytFile[iPointer] == 0) continue;

                    // Records with ID 0 are empty. When byte 44 is 0 or 255 the ID limit is 255,
                    // otherwise 128, so a record with the start-hour flag set and ID 130 is
                    // skipped.
                    int iMaxId = (pbytFile[iPointer + 44] == 0 || pbytFile[iPointer + 44] == 255) ? 255 : 128;
                    if (pbytFile[iPointer] >= iMaxId) continue;

                    // The first accepted record supplies the schedule-wide fields; the copies in
                    // later records are not read.
                    if (csSchedule.Rules.Count == 0)
                    {
                        csSchedule.ScheduleId = (byte)(pbytFile[iPointer + 8] >> 1);
                        csSchedule.DailyStart = fMinutesToTime(BitConverter.ToUInt16(pbytFile, iPointer + 10));
                        csSchedule.DailyEnd = fMinutesToTime(BitConverter.ToUInt16(pbytFile, iPointer + 12));
                        csSchedule.ValidFrom = fDayToDate(BitConverter.ToUInt16(pbytFile, iPointer + 14));
                        csSchedule.ValidUntil = fDayToDate(BitConverter.ToUInt16(pbytFile, iPointer + 16));
                    }

                    DeviceDataAccess.TimeWindowRule c = default(DeviceDataAccess.TimeWindowRule);
                    c.RuleId = pbytFile[iPointer];
                    c.Month = pbytFile[iPointer + 1];
                    // Stored days are zero-based, so a stored 0 reads as day 1.
                    c.Day = (byte)(pbytFile[iPointer + 2] + 1);
                    c.Hour = pbytFile[iPointer + 3];
                    c.Minute = pbytFile[iPointer + 4];
                    c.StartMinute = pbytFile[iPointer + 5];
                    c.Priority = pbytFile[iPointer + 6];
                    c.EndMinuteLimit = pbytFile[iPointer + 7];
                    c.Limit = (byte)(pbytFile[iPointer + 9] >> 1);
                    c.Second = pbytFile[iPointer + 18];
                    c.HasDateRange = pbytFile[iPointer + 19] > 0;
                    // Since and Until are read whatever the date-range flag says; zero days give
                    // DateTime.MinValue.
                    c.Since = fDayToDate(BitConverter.ToUInt16(pbytFile, iPointer + 20));
                    c.Until = fDayToDate(BitConverter.ToUInt16(pbytFile, iPointer + 22));
                    c.BeginOffset = fMinutesToTime(BitConverter.ToUInt16(pbytFile, iPointer + 24));
                    c.EndOffset = fMinutesToTime(BitConverter.ToUInt16(pbytFile, iPointer + 26));
                    c.StartSecond = pbytFile[iPointer + 28];
                    c.EndHour = pbytFile[iPointer + 41];
                    c.UseEndHour = pbytFile[iPointer + 42] > 0;
                    c.UseLimit = pbytFile[iPointer + 43] > 0;
                    c.UseStartHour = pbytFile[iPointer + 44] > 0;
                    // A start-hour byte of 255 reads as 0.
                    c.StartHour = pbytFile[iPointer + 45] != 255 ? pbytFile[iPointer + 45] : (byte)0;
                    c.IsActive = pbytFile[iPointer + 46] > 0;

                    // Coordinates are decoded from bytes 29 to 34 and 35 to 40 even for inactive
                    // rules; all-zero bytes give 0.
                    byte[] bytReal = new byte[6];
                    Array.Copy(pbytFile, iPointer + 29, bytReal, 0, bytReal.Length);
                    c.Latitude = DecodeReal48(bytReal);
                    Array.Copy(pbytFile, iPointer + 35, bytReal, 0, bytReal.Length);
                    c.Longitude = DecodeReal48(bytReal);

                    c.SecondaryStartHour = pbytFile[iPointer + 47];
                    c.SecondaryEndHour = pbytFile[iPointer + 48];
                    c.IsLocked = pbytFile[iPointer + 49] > 0;
                    csSchedule.Rules.Add(c);
                }
            }
            return csSchedule;
        }

        private DateTime fDayToDate(ushort piDay)
        {
            // 0 and 65535 are the "unset" values and map to DateTime.MinValue. Any other day N is
            // the day of the year written by BuildSensorFileBytes, added to 31 December of the
            // previous UTC year. For example, day 1 gives 1 January of the current year.
            if (piDay == 0 || piDay == 65535) return DateTime.MinValue;

            DateTime dtAux = DateTime.UtcNow;
            dtAux = new DateTime(dtAux.Year - 1, 12, 31);
            // Day 60 gives 29 February in a leap year and 1 March otherwise, because the year
            // comes from the current UTC date, not from the stored value.
            return dtAux.AddDays(piDay);
        }

        private TimeSpan fMinutesToTime(ushort piMinutes)
        {
            if (piMinutes == 0 || piMinutes == 65535) return TimeSpan.MinValue;

            // 0 and 65535 mean unset and give TimeSpan.MinValue; 390 gives 6:30, and larger values
            // can pass a day, as 1500 gives 1 day and 1 hour.
            return new TimeSpan(piMinutes / 60, piMinutes % 60, 0);
        }

        private List<DeviceDataAccess.ActionRule> fParseEntries(byte[] pbytConfig)
        {
            List<DeviceDataAccess.ActionRule> lstEntries = new List<DeviceDataAccess.ActionRule>();

            // Entries are read from 45 in 12-byte steps while a whole entry fits; a 256-byte image
            // has slots up to 237, one more than BuildConfigBytes fills.
            for (int iPointer = 45; iPointer <= pbytConfig.Length - 12; iPointer += 12)
            {
                // Empty entries
                if (pbytConfig[iPointer] == 0 || pbytConfig[iPointer] == 255) continue;

                DeviceDataAccess.ActionRule c = default(DeviceDataAccess.ActionRule);
                c.ActionId = pbytConfig[iPointer];
                c.Kind = pbytConfig[iPointer + 1];
                // A parent ID of 255 reads as 0; action IDs of 0 or 255 mark empty slots and are
                // skipped above.
                c.ParentId = pbytConfig[iPointer + 2] >= 255 ? 0 : pbytConfig[iPointer + 2];
                c.RangeFrom = pbytConfig[iPointer + 3];
                c.RangeTo = pbytConfig[iPointer + 4];
                c.SecondaryFrom = pbytConfig[iPointer + 5];
                c.SecondaryTo = pbytConfig[iPointer + 6];
                c.Interval = pbytConfig[iPointer + 7];
                c.Step = pbytConfig[iPointer + 8];
                lstEntries.Add(c);
            }
            return lstEntries;
        }

        #endregion
    }
}
