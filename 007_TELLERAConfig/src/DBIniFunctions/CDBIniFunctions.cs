/*
 * Syncs sensor definitions from SensorDefs.XML, validated against SensorDefs.xsd, into SQL Server
 * tables. SensorModels reads the XML three times with the same validating settings: first Sensor
 * elements, then ChannelCal blocks, then Unit elements. Id dictionaries built in earlier steps
 * (channel types, properties, calibration descriptions) feed the inserts of later ones, and one
 * connection and command carry every statement, so parameters are cleared before each
 * parameterized query. RunScript sends a T-SQL script batch by batch, TestSQLConnection probes a
 * connection string, and UpdateUserGroupGrids reassigns grids a user group holds at a site where
 * they no longer belong. XMLValidationCallBack matches ValidationEventHandler, the delegate
 * SensorModels takes, and logs and shows each message.
 */
using System.Globalization;
using System.Xml;
using System.IO;
using System.Collections.Generic;
using System.Data.SqlClient;
using System;
using System.Windows.Forms;
using System.Linq;
using TELLERAConfig;


namespace DBIniFunctions
{
    /// <summary>
    /// Commonly used database functions and members
    /// </summary>
    public static class CDBIniFunctions
    {
        /// <summary>
        /// Writes the channel list in the Sensors and exports them to the database.
        /// </summary>
        /// <param name="sDBConnection">A string containing the Database Path.</param>
        /// <param name="sAppData">A string containing the folder from where to get the xml files.</param>
        /// <param name="delXMLValidation">The method to call back when validating the xml.</param>
        public static void SensorModels(string sDBConnection, string sAppData, System.Xml.Schema.ValidationEventHandler delXMLValidation)
        {
            // Set from dbRd.Read() on the sensortype lookup, so it is true when the TypeCode
            // already has a row and the sensor takes the update branch instead of the insert
            // branch.
            bool manualRecord;
            // Upper-cased ChannelCal type name mapped to its calibration fields in document order;
            // filled in the second XML pass and matched against each channel's override or type.
            Dictionary<string, List<CCalibration>> dictCalDetails = new Dictionary<string, List<CCalibration>>();
            // Upper-cased channel type name mapped to idChannelType; upper-casing on both load and
            // lookup makes the match case-insensitive.
            Dictionary<string, int> dictSensorTypes = new Dictionary<string, int>();
            // Calibration description text mapped to idCalibrationDescription; keys are compared
            // exactly as stored, with case kept.
            Dictionary<string, int> dictCalDesc = new Dictionary<string, int>();
            IEnumerable<string> typeValues;
            int iType, iChannel;
            // Reset to 0 before use, then raised to the highest existing id plus one; new
            // calibration descriptions get explicit ids counted up from it rather than identity
            // values.
            int maxCalDesc = -1;
            int iCounter;
            string sCalType;
            // Per sensor, OutputChannel number mapped to its channel definition; SortedList keeps
            // channels in ascending number order for the later inserts.
            SortedList<int, CHANNELDEF> rawChannels;
            // propertyName mapped to idSensorProperties, covering both rows loaded from the table
            // and rows inserted during this run.
            Dictionary<string, int> newSensorProperty = new Dictionary<string, int>();
            // TypeCode mapped to that sensor's channels; kept after the first pass so the
            // calibration steps can walk every sensor again without rereading the XML.
            SortedDictionary<int, SortedList<int, CHANNELDEF>> dictSensorDefinition = new SortedDictionary<int, SortedList<int, CHANNELDEF>>();

            string sUnitParameter, sQuery;
            SqlConnection dbConn;
            SqlCommand dbCmd;
            SqlDataReader dbRd;
            string sValidate, sSensorName;
            string sSenType = string.Empty; //Then existing serial number's sensortype name.

            try
            {
                // Only the XML file is checked up front; this exception, and one from opening the
                // xsd on the next line, are not among the types caught at the end of the method
                // and so reach the caller.
                if (!File.Exists(sAppData + "SensorDefs.XML")) throw new FileNotFoundException("Cannot find file SensorDefs.XML");
                using (FileStream xmlSchema = File.Open(sAppData + "SensorDefs.xsd", System.IO.FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                // With a handler passed, schema read errors are sent to delXMLValidation instead
                // of being thrown.
                System.Xml.Schema.XmlSchema schema = System.Xml.Schema.XmlSchema.Read(System.Xml.XmlReader.Create(xmlSchema), delXMLValidation);
                System.Xml.Schema.XmlSchemaSet schemas = new System.Xml.Schema.XmlSchemaSet();
                System.Xml.XmlReaderSettings settings = new XmlReaderSettings();
                schemas.Add(schema);
                // Every reader created later from these settings validates against the schema and
                // sends errors and warnings to the same callback; because a handler is attached,
                // validation errors do not throw and reading carries on.
                settings.ValidationType = System.Xml.ValidationType.Schema;
                settings.ValidationFlags |= System.Xml.Schema.XmlSchemaValidationFlags.ReportValidationWarnings;
                settings.ValidationEventHandler += delXMLValidation;
                settings.Schemas = schemas;

                using (dbConn = new SqlConnection(sDBConnection))
                using (XmlReader xmlConfigSensor = XmlReader.Create(sAppData + "SensorDefs.XML", settings))
                {
                    // Adds the validated bit column, default 0, when the table lacks it, so the
                    // SELECT and INSERT of validated below work on tables created without that
                    // column.
                    sValidate = "IF  NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'validated' AND Object_ID = Object_ID(N'dbo.sensortype')) ALTER TABLE dbo.sensortype ADD validated bit NOT NULL DEFAULT(0);";
                    using (dbCmd = new SqlCommand(sValidate, dbConn))
                    {
                        dbConn.Open();
                        dbCmd.ExecuteNonQuery();

                        dbCmd.CommandText = "SELECT idChannelType, channelTypeName FROM dbo.channeltype";
                        // Existing channel type names are upper-cased before Add, so two rows
                        // differing only in case would make Add throw ArgumentException.
                        using (dbRd = dbCmd.ExecuteReader()) while (dbRd.Read()) dictSensorTypes.Add(dbRd.GetString(1).ToUpper(CultureInfo.InvariantCulture), dbRd.GetInt32(0));
                        schemas.Compile();
                        // Deferred LINQ query, run by the foreach below: it takes the enumeration
                        // facet values of the top-level simple type named ChannelTypeBase; if no
                        // such restriction type exists it yields nothing and no channel types are
                        // added.
                        typeValues = schema.Items.OfType<System.Xml.Schema.XmlSchemaSimpleType>()
                            .Where(s => s.Content is System.Xml.Schema.XmlSchemaSimpleTypeRestriction && s.Name == "ChannelTypeBase")
                            .SelectMany(c => ((System.Xml.Schema.XmlSchemaSimpleTypeRestriction)c.Content).Facets.OfType<System.Xml.Schema.XmlSchemaEnumerationFacet>().Select(d => d.Value));

                        foreach (string sType in typeValues)
                        {
                            // Inserts schema enumeration values the table lacks, so every value a
                            // channel Type element may hold has an id for the sensortypeproperties
                            // insert. Example: the schema lists temp and the table holds TEMP, so
                            // nothing is inserted.
                            if (!dictSensorTypes.ContainsKey(sType.ToUpper(CultureInfo.InvariantCulture)))
                            {
                                dbCmd.CommandText = "INSERT INTO dbo.channeltype (channelTypeName) VALUES (@name); SELECT CAST(scope_identity() AS int)";
                                dbCmd.Parameters.Clear();
                                dbCmd.Parameters.AddWithValue("@name", sType.ToUpper(CultureInfo.InvariantCulture));
                                // The batch returns scope_identity() cast to int, so ExecuteScalar
                                // yields the new idChannelType directly.
                                dictSensorTypes.Add(sType.ToUpper(CultureInfo.InvariantCulture), (int)dbCmd.ExecuteScalar());
                            }
                        }

                        dbCmd.CommandText = "SELECT idSensorProperties, propertyName FROM dbo.sensorproperties"; //Does not handle changes to type. However, then it's not new.
                        // Property names are keyed exactly as read, unlike channel types, so the
                        // XML Parameter text must match the stored name including case.
                        using (dbRd = dbCmd.ExecuteReader()) while (dbRd.Read()) newSensorProperty.Add(dbRd.GetString(1), dbRd.GetInt32(0));

                        // Positions the reader on the first Sensor element; each pass of the
                        // do/while reads one sensor, and ReadToFollowing at its end moves to the
                        // next one or ends the loop.
                        xmlConfigSensor.ReadToDescendant("Sensor");
                        do
                        {
                            //xmlConfigSensor must start at tag 2 in SensorDefs.XML.

                            sQuery = "0";
                            // Reset for each sensor, since the flag and validated values from the
                            // previous sensor must not leak into this one.
                            manualRecord = false;
                            bool validated = false;
                            bool dbValidated = false;
                            xmlConfigSensor.MoveToAttribute("Name");
                            // Name feeds SensorTypeDescription for both the insert and the rename
                            // check.
                            sSensorName = xmlConfigSensor.ReadContentAsString();
                            // Validated is optional; without it validated stays false and sQuery
                            // stays "0", so the row is written as not validated.
                            if (xmlConfigSensor.MoveToAttribute("Validated"))
                            {
                                validated = xmlConfigSensor.ReadContentAsBoolean();
                                sQuery = validated ? "1" : "0";
                            }
                            // Returns from the attribute to the Sensor element so ReadToDescendant
                            // searches its children.
                            xmlConfigSensor.MoveToElement();

                            xmlConfigSensor.ReadToDescendant("TypeCode");
                            iType = xmlConfigSensor.ReadElementContentAsInt(); // Now stands at first Channel.
                            // ReadElementContentAsInt has consumed TypeCode and left the reader on
                            // the node after it; this Read moves one node further, and the while
                            // test then checks whether that node is a Channel element.
                            xmlConfigSensor.Read();

                            rawChannels = new SortedList<int, CHANNELDEF>();

                            // Walks sibling Channel elements; the first node with any other name
                            // ends this sensor's channel list.
                            while (xmlConfigSensor.Name == "Channel")
                            {
                                //Xml and table are now aligned.
                                xmlConfigSensor.MoveToAttribute("ControlChannel");
                                // Control channels store nothing, but the reader still advances
                                // past them at the SensorChannel step below, so the walk stays
                                // aligned.
                                if (!xmlConfigSensor.ReadContentAsBoolean())
                                {
                                    CHANNELDEF con = new CHANNELDEF();
                                    xmlConfigSensor.MoveToAttribute("Compensation");
                                    con.bCompensation = xmlConfigSensor.ReadContentAsBoolean();
                                    xmlConfigSensor.MoveToAttribute("Parameter");
                                    con.sParameter = xmlConfigSensor.ReadContentAsString();
                                    xmlConfigSensor.MoveToElement();

                                    // OutputChannel, not SensorChannel, is the key under which the
                                    // channel is stored and later written as channelNo.
                                    xmlConfigSensor.ReadToDescendant("OutputChannel");
                                    iChannel = xmlConfigSensor.ReadElementContentAsInt();
                                    xmlConfigSensor.ReadToFollowing("Type");
                                    // ChanCalOverride is upper-cased so it can match
                                    // dictCalDetails keys; empty string means the channel type
                                    // chooses the calibration set.
                                    if (xmlConfigSensor.MoveToAttribute("ChanCalOverride")) con.calOverride = xmlConfigSensor.ReadContentAsString().ToUpper(CultureInfo.InvariantCulture);
                                    else con.calOverride = string.Empty;
                                    // Moves from the attribute back to the Type element so its
                                    // text can be read.
                                    xmlConfigSensor.MoveToContent();
                                    // Upper-cased so the type matches dictSensorTypes and
                                    // dictCalDetails keys.
                                    con.sType = xmlConfigSensor.ReadElementContentAsString().ToUpper(CultureInfo.InvariantCulture);

                                    // When two channels share an OutputChannel, a non-compensation
                                    // one replaces the stored entry and a compensation one never
                                    // does. Example: channel 3 as compensation then as plain keeps
                                    // the plain one; plain then compensation keeps the first.
                                    if (!rawChannels.ContainsKey(iChannel)) rawChannels.Add(iChannel, con);
                                    else if (!con.bCompensation) rawChannels[iChannel] = con;
                                }

                                // SensorChannel is read only to move past it; its value is
                                // discarded. ReadEndElement closes the Channel element and Read
                                // steps to the next sibling for the while test.
                                xmlConfigSensor.ReadToFollowing("SensorChannel");
                                xmlConfigSensor.ReadElementContentAsInt();
                                xmlConfigSensor.ReadEndElement();
                                xmlConfigSensor.Read();
                            } //outer while

                            // A TypeCode repeated in the XML makes Add throw ArgumentException,
                            // which the catch blocks of this method do not handle.
                            dictSensorDefinition.Add(iType, rawChannels);

                            //Sensor properties
                            foreach (CHANNELDEF con in rawChannels.Values)
                            {
                                // Properties are inserted as soon as a sensor uses them, so the
                                // newSensorProperty lookups in the sensortypeproperties and
                                // defaultCalibrationData inserts always find an id.
                                if (!newSensorProperty.Keys.Contains(con.sParameter))
                                {
                                    dbCmd.CommandText = "INSERT INTO dbo.sensorproperties (propertyName) VALUES (@name); SELECT CAST(scope_identity() AS int)";
                                    dbCmd.Parameters.Clear();
                                    dbCmd.Parameters.AddWithValue("@name", con.sParameter);
                                    newSensorProperty.Add(con.sParameter, (int)dbCmd.ExecuteScalar());
                                }
                            }

                            // Sensortype

                            dbCmd.CommandText = "SELECT TOP 1 SensorTypeDescription, validated  FROM dbo.sensortype WHERE idSensorType = " + iType.ToString(CultureInfo.InvariantCulture);
                            // Fetches the stored description and validated flag so the else branch
                            // can tell whether an update is needed.
                            using (dbRd = dbCmd.ExecuteReader())
                            {
                                //No need to check for duplicate SensorType descriptions, since this is a primary key.
                                if (manualRecord = dbRd.Read())
                                {
                                    // Kept for comparison with the XML Name.
                                    sSenType = dbRd.GetString(0);
                                    dbValidated = dbRd.GetBoolean(1);
                                }
                            }

                            // Only a new TypeCode gets the sensortype row, one sensormodel row and
                            // one sensortypeproperties row per stored channel; for an existing
                            // type, only its name and validated flag can change and its channel
                            // rows are left as they are.
                            if (!manualRecord)  //Create new record.
                            {
                                // The type id and validated flag are formatted into the text; the
                                // name goes in as a parameter, which the Clear before it keeps
                                // from clashing with an earlier @name.
                                dbCmd.CommandText = string.Format("INSERT INTO dbo.sensortype (idSensorType, SensorTypeDescription, validated) VALUES ({0}, @name, {1})", iType.ToString(CultureInfo.InvariantCulture), sQuery);
                                dbCmd.Parameters.Clear();
                                dbCmd.Parameters.AddWithValue("@name", sSensorName);
                                dbCmd.ExecuteNonQuery();

                                // Every new type gets one model row with the same fixed code and
                                // name.
                                dbCmd.CommandText = string.Format("INSERT INTO dbo.sensormodel (ModelCode, ModelName, SensorType_idSensorType) VALUES ('RL4/5xxx', 'RL4/5xxx', {0})", iType.ToString(CultureInfo.InvariantCulture));
                                dbCmd.ExecuteNonQuery();

                                //Sensor definiton
                                foreach (KeyValuePair<int, CHANNELDEF> ChannelData in rawChannels)
                                {
                                    // compensationChannel receives the text TRUE or FALSE from
                                    // bool.ToString upper-cased. The dictSensorTypes lookup needs
                                    // the channel Type to exist in the table or the schema
                                    // enumeration, or it throws KeyNotFoundException.
                                    dbCmd.CommandText = string.Format("INSERT INTO dbo.sensortypeproperties (sensorProperties_idSensorProperties, sensorType_idSensorType, channelNumber, idchannelType, compensationChannel) VALUES ({0}, {1}, {2}, {3}, '{4}')",
                                        newSensorProperty[ChannelData.Value.sParameter].ToString(CultureInfo.InstalledUICulture),
                                        iType.ToString(CultureInfo.InstalledUICulture),
                                        ChannelData.Key.ToString(CultureInfo.InstalledUICulture),
                                        dictSensorTypes[ChannelData.Value.sType].ToString(CultureInfo.InvariantCulture),
                                        ChannelData.Value.bCompensation.ToString().ToUpper(CultureInfo.InvariantCulture));
                                    dbCmd.ExecuteNonQuery();
                                }
                            }
                            else
                            {
                                // Writes only when the flag or the name differs from the stored
                                // row.
                                if (dbValidated != validated || sSenType != sSensorName)
                                {
                                    dbCmd.CommandText = "UPDATE dbo.sensortype SET validated = " + sQuery + ", SensorTypeDescription = @name WHERE idSensorType = " + iType.ToString(CultureInfo.InvariantCulture) + ";";
                                    dbCmd.Parameters.Clear();
                                    dbCmd.Parameters.AddWithValue("@name", sSensorName);
                                    dbCmd.ExecuteNonQuery();
                                }
                            }
                        } while (xmlConfigSensor.ReadToFollowing("Sensor"));

                        //Sensor calibration descriptions.
                        maxCalDesc = 0;
                        // Loads every description to find the highest id and to tell which XML
                        // field names are new.
                        dbCmd.CommandText = "SELECT idCalibrationDescription, description FROM dbo.calibrationdescription";
                        using (dbRd = dbCmd.ExecuteReader())
                        {
                            while (dbRd.Read())
                            {
                                iCounter = dbRd.GetInt32(0);
                                // An empty table leaves the maximum at 0, so the first inserted id
                                // is 1.
                                if (iCounter > maxCalDesc) maxCalDesc = iCounter;
                                // Two rows with the same description text would make Add throw
                                // ArgumentException.
                                dictCalDesc.Add(dbRd.GetString(1), iCounter);
                            }
                        }

                        // Example: existing ids 1, 2 and 7 give maxCalDesc 8, the id of the first
                        // new description.
                        maxCalDesc++;

                        // Second pass over the same file, with the same validation settings and
                        // callback.
                        using (XmlReader xmlConfigCalFields = XmlReader.Create(sAppData + "SensorDefs.XML", settings))
                        {
                            // The do/while body expects to start on a ChannelCal element and reads
                            // one block per pass.
                            xmlConfigCalFields.ReadToDescendant("ChannelCal");
                            do
                            {
                                //XmlConfigCalFields should use moveToAttribute("Type"), but this is a safer approach.
                                List<CCalibration> calibrations = new List<CCalibration>();
                                xmlConfigCalFields.MoveToFirstAttribute();

                                // This value, upper-cased, becomes the dictCalDetails key that
                                // channel types and overrides are matched against.
                                sCalType = xmlConfigCalFields.ReadContentAsString();
                                xmlConfigCalFields.MoveToElement();

                                // Always start on <CalField>.
                                xmlConfigCalFields.ReadToFollowing("CalField");
                                while (xmlConfigCalFields.Name == "CalField") //CalField
                                {
                                    CCalibration newCallData = new CCalibration();

                                    // Attributes are recognised by name in any order; others are
                                    // skipped. Without DefaultValue or DefaultAltValue, eDefCal
                                    // stays None and neither value column is set.
                                    if (xmlConfigCalFields.HasAttributes)
                                    {
                                        while (xmlConfigCalFields.MoveToNextAttribute())
                                        {
                                            if (xmlConfigCalFields.Name == "DefaultValue")
                                            {
                                                // If both DefaultValue and DefaultAltValue are
                                                // present, whichever comes later sets eDefCal,
                                                // though both values are stored.
                                                newCallData.eDefCal = DEFAULTCAL.Value;
                                                newCallData.fValue = xmlConfigCalFields.ReadContentAsFloat();
                                            }
                                            else if (xmlConfigCalFields.Name == "DefaultAltValue")
                                            {
                                                newCallData.eDefCal = DEFAULTCAL.AltValue;
                                                newCallData.sAltValue = xmlConfigCalFields.ReadContentAsString();
                                            }
                                            else if (xmlConfigCalFields.Name == "DisplayOrder")
                                            {
                                                // Without this attribute displayOrder stays 0.
                                                newCallData.displayOrder = xmlConfigCalFields.ReadContentAsInt();
                                            }
                                            else if (xmlConfigCalFields.Name == "AlternateValue")
                                            {
                                                newCallData.isAltValueField = xmlConfigCalFields.ReadContentAsBoolean();
                                            }
                                        }
                                        xmlConfigCalFields.MoveToElement();
                                    }

                                    // Returns the field name text and moves the reader past the
                                    // CalField end tag.
                                    newCallData.sName = xmlConfigCalFields.ReadElementContentAsString();
                                    calibrations.Add(newCallData);
                                    // Skips whitespace and other non-element nodes until the next
                                    // start or end tag; an end tag, such as the closing
                                    // ChannelCal, fails the while test and ends this block.
                                    xmlConfigCalFields.Read();
                                    while (xmlConfigCalFields.NodeType != XmlNodeType.Element && !(xmlConfigCalFields.NodeType == XmlNodeType.EndElement)) xmlConfigCalFields.Read();
                                }

                                // A ChannelCal type repeated in the file, ignoring case, makes Add
                                // throw ArgumentException.
                                dictCalDetails.Add(sCalType.ToUpper(CultureInfo.InvariantCulture), calibrations);
                            } while (xmlConfigCalFields.ReadToFollowing("ChannelCal"));
                            settings.CloseInput = true;
                        } // XMLCalFields

                        //Add new calibrations descriptions.
                        foreach (KeyValuePair<string, List<CCalibration>> entry in dictCalDetails)
                        {
                            // The same field name can occur in several ChannelCal blocks as
                            // separate objects; the first gets the new id and the later ones reach
                            // the else branch, which gives them the same id.
                            foreach (CCalibration calData in entry.Value)
                            {
                                // New description: inserted with the next free id, then added to
                                // the map. Example: maxCalDesc 8 and two new names give ids 8 and
                                // 9, and maxCalDesc ends at 10.
                                if (!dictCalDesc.Keys.Contains(calData.sName))
                                {
                                    dbCmd.CommandText = string.Format("INSERT INTO dbo.calibrationdescription (idCalibrationDescription, description, isAltValueField) VALUES ({0}, @name, {1})",
                                        maxCalDesc.ToString(CultureInfo.InvariantCulture), (Convert.ToInt32(calData.isAltValueField)));
                                    dbCmd.Parameters.Clear();
                                    dbCmd.Parameters.AddWithValue("@name", calData.sName);
                                    dbCmd.ExecuteNonQuery();
                                    calData.iIdCalDesc = maxCalDesc;
                                    // Post-increment records the id just used and moves the
                                    // counter to the next free one.
                                    dictCalDesc.Add(calData.sName, maxCalDesc++);
                                }
                                else if (calData.iIdCalDesc == -1)
                                {
                                    calData.iIdCalDesc = dictCalDesc[calData.sName];
                                    // Convert.ToInt32 on the bool gives 0 or 1 for the bit column.
                                    dbCmd.CommandText = "UPDATE dbo.calibrationdescription SET isAltValueField = " + Convert.ToInt32(calData.isAltValueField).ToString() + " WHERE idCalibrationDescription = " + calData.iIdCalDesc.ToString(CultureInfo.InvariantCulture);
                                    dbCmd.ExecuteNonQuery();
                                }
                            } //CalField
                        } //Default calibrations

                        //Sensor calibration fields
                        foreach (KeyValuePair<int, SortedList<int, CHANNELDEF>> dict in dictSensorDefinition)
                        {
                            //outer dict Type vs channels.
                            //inner list channel to properties.
                            //iType, iChannel
                            foreach (KeyValuePair<int, CHANNELDEF> chanDef in dict.Value)
                            {
                                // A channel takes the calibration set named by its override when
                                // it has one, otherwise the set named by its type; sets that match
                                // neither are skipped with continue.
                                foreach (KeyValuePair<string, List<CCalibration>> calDef in dictCalDetails)
                                {
                                    //check overriding type vs type.
                                    if (chanDef.Value.calOverride != string.Empty)
                                    {
                                        if (chanDef.Value.calOverride != calDef.Key) continue;
                                    }
                                    else
                                    {
                                        if (chanDef.Value.sType != calDef.Key) continue;
                                    }

                                    // For each field of the matching set, one existence check and
                                    // then one insert or update keyed by type, channel and
                                    // description id.
                                    foreach (CCalibration calData in calDef.Value)
                                    {
                                        //check if row exists already and create insert if needed.
                                        dbCmd.CommandText = "SELECT COUNT (0) FROM dbo.defaultCalibrationData WHERE idSensorType = '" + dict.Key.ToString(CultureInfo.InvariantCulture) +
                                       "' AND channelNo = '" + chanDef.Key.ToString(CultureInfo.InvariantCulture) +
                                       "' AND idCalibrationDescription = '" + calData.iIdCalDesc.ToString(CultureInfo.InvariantCulture) + "'";

                                        // COUNT of 0 means no default row yet for this type,
                                        // channel and field, so an insert is built.
                                        if ((int)dbCmd.ExecuteScalar() == 0)
                                        {
                                            //Insert
                                            dbCmd.CommandText = "INSERT INTO dbo.defaultCalibrationData (idSensorType, idCalibrationDescription, idSensorProperties, channelNo, displayOrder";
                                            // sCalType is reused here as scratch for the VALUES
                                            // part, so the value column name can be appended to
                                            // the column list before it.
                                            sCalType = ") VALUES (" + dict.Key.ToString(CultureInfo.InvariantCulture) +
                                                    ", " + calData.iIdCalDesc.ToString(CultureInfo.InvariantCulture) +
                                                    ", " + newSensorProperty[chanDef.Value.sParameter].ToString(CultureInfo.InvariantCulture) +
                                                    ", " + chanDef.Key.ToString(CultureInfo.InvariantCulture) +
                                                    ", " + calData.displayOrder.ToString(CultureInfo.InvariantCulture);

                                            if (calData.eDefCal == DEFAULTCAL.Value)
                                            {
                                                // Column list and VALUES line up. Example: "...
                                                // displayOrder, value) VALUES (5, 8, 3, 2, 1, 0.5)"
                                                // for type 5, description 8, property 3, channel 2,
                                                // display order 1, value 0.5.
                                                dbCmd.CommandText += ", value" + sCalType + ", " + calData.fValue.ToString(CultureInfo.InvariantCulture) + ")";
                                            }
                                            else if (calData.eDefCal == DEFAULTCAL.AltValue)
                                            {
                                                // The alternate value is passed as a parameter; the
                                                // Clear first drops any parameter left from earlier
                                                // statements.
                                                dbCmd.CommandText += ", alternateValue" + sCalType + ", @altValue)";
                                                dbCmd.Parameters.Clear();
                                                dbCmd.Parameters.AddWithValue("@altValue", calData.sAltValue);
                                            }
                                            else dbCmd.CommandText += sCalType + ")";
                                        }
                                        else
                                        {
                                            //Update
                                            dbCmd.CommandText = "UPDATE dbo.defaultCalibrationData SET displayOrder = " + calData.displayOrder.ToString(CultureInfo.InvariantCulture) + ", value = ";
                                            sCalType = " WHERE idSensorType = " + dict.Key.ToString(CultureInfo.InvariantCulture) +
                                                     " AND channelNo = " + chanDef.Key.ToString(CultureInfo.InvariantCulture) +
                                                     " AND idCalibrationDescription = " + calData.iIdCalDesc.ToString(CultureInfo.InvariantCulture);
                                            // A numeric default clears alternateValue, an
                                            // alternate default clears value, and a field with
                                            // neither clears both, so each row keeps at most one
                                            // of the two.
                                            if (calData.eDefCal == DEFAULTCAL.Value) dbCmd.CommandText += calData.fValue.ToString(CultureInfo.InvariantCulture) + ", alternateValue = NULL" + sCalType;
                                            else if (calData.eDefCal == DEFAULTCAL.AltValue)
                                            {
                                                dbCmd.CommandText += "NULL, alternateValue = @altValue" + sCalType;
                                                dbCmd.Parameters.Clear();
                                                dbCmd.Parameters.AddWithValue("@altValue", calData.sAltValue);
                                            }
                                            else dbCmd.CommandText += "NULL, alternateValue = NULL" + sCalType;
                                        }
                                        // Runs whichever insert or update was built above.
                                        dbCmd.ExecuteNonQuery();
                                    }
                                }
                            }
                        }


                        //Update sensor calibration fields
                        Dictionary<int, int> sensorList = new Dictionary<int, int>();
                        // Existing sensors by serial number and type, so their per-sensor
                        // calibration rows can follow display order changes.
                        dbCmd.CommandText = "SELECT sensorSerialNo, idSensorType FROM dbo.sensor";
                        using (dbRd = dbCmd.ExecuteReader())
                        {
                            while (dbRd.Read())
                            {
                                sensorList.Add(dbRd.GetInt32(0), dbRd.GetInt32(1));
                            }
                        }


                        if (sensorList.Count > 0)
                        {
                            foreach (KeyValuePair<int, int> sensor in sensorList)
                            {
                                // Sensors whose type is absent from the XML are left unchanged.
                                if (dictSensorDefinition.ContainsKey(sensor.Value))
                                {
                                    SortedList<int, CHANNELDEF> channels = dictSensorDefinition[sensor.Value];

                                    foreach (KeyValuePair<int, CHANNELDEF> chanDef in channels)
                                    {
                                        // Here the set is chosen by ChanCalOverride when given,
                                        // else by channel Type. The indexer needs a ChannelCal
                                        // entry for that name, or it throws
                                        // KeyNotFoundException.
                                        List<CCalibration> cals = dictCalDetails[chanDef.Value.calOverride != string.Empty ? chanDef.Value.calOverride : chanDef.Value.sType.ToUpper(CultureInfo.InvariantCulture)];

                                        foreach (CCalibration calField in cals)
                                        {
                                            // Only displayOrder is refreshed for existing sensors;
                                            // their calibration values are left as they are.
                                            dbCmd.CommandText = "UPDATE dbo.calibrationdata SET displayOrder = " + calField.displayOrder.ToString(CultureInfo.InvariantCulture) +
                                            " WHERE channelNo = " + chanDef.Key.ToString(CultureInfo.InvariantCulture) +
                                            " AND idCalibrationDescription = " + calField.iIdCalDesc.ToString(CultureInfo.InvariantCulture) +
                                            " AND Sensor_sensorSerialNo = " + sensor.Key.ToString(CultureInfo.InvariantCulture);
                                            dbCmd.ExecuteNonQuery();
                                        }
                                    }
                                }
                            }
                        }

                        //Sensor UNIT.
                        using (XmlReader xmlConfigUnits = XmlReader.Create(sAppData + "SensorDefs.XML", settings))
                        {
                            // Third pass over the file; Unit elements are optional and with none
                            // this step does nothing.
                            if (xmlConfigUnits.ReadToDescendant("Unit"))
                            {
                                // Walks consecutive Unit nodes; the first node with another name
                                // ends the loop.
                                while (xmlConfigUnits.Name == "Unit")
                                {
                                    xmlConfigUnits.MoveToAttribute("Parameter");
                                    sUnitParameter = xmlConfigUnits.ReadContentAsString();
                                    xmlConfigUnits.MoveToElement();

                                    // Sets defaultUnits on the property whose propertyName equals
                                    // the Parameter attribute; if no name matches, no row changes.
                                    dbCmd.CommandText = "UPDATE dbo.sensorproperties SET defaultUnits = '" + DataAccess.EscapeQuotationMarks(xmlConfigUnits.ReadElementContentAsString()) + "' WHERE propertyName = '" + DataAccess.EscapeQuotationMarks(sUnitParameter) + "'";
                                    dbCmd.ExecuteNonQuery();

                                    xmlConfigUnits.Read();
                                }
                            }
                        }

                        //A little dirty, but we don't want a whole new table in config.xml.
                        dbCmd.CommandText = "IF NOT EXISTS (SELECT idSensorProperties FROM dbo.senPropAvailableGlobalUnits WHERE availableGlobalUnits = 'F') " +
                            "begin INSERT INTO dbo.senPropAvailableGlobalUnits ( idSensorProperties, availableGlobalUnits ) SELECT idSensorProperties, 'F' FROM dbo.sensorproperties WHERE defaultUnits = 'C'; end " +
                            "IF NOT EXISTS (SELECT idSensorProperties FROM dbo.senPropAvailableGlobalUnits WHERE availableGlobalUnits = 'K') " +
                            "begin INSERT INTO dbo.senPropAvailableGlobalUnits ( idSensorProperties, availableGlobalUnits ) SELECT idSensorProperties, 'K' FROM dbo.sensorproperties WHERE defaultUnits = 'C'; end ";


                        // Each block runs only while dbo.senPropAvailableGlobalUnits has no row at
                        // all for that unit, then adds one for every property whose defaultUnits
                        // is C; once such rows exist, the block adds nothing on later runs.
                        dbCmd.ExecuteNonQuery();
                    }
                }
                }
            }
            catch (SqlException sqlEx)
            {
                // SQL and XML errors stop the sync partway and are only shown; the method returns
                // normally, and statements already run stay in the database, since no transaction
                // wraps them.
                System.Windows.Forms.MessageBox.Show(sqlEx.Message, "SensorModels", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (XmlException xmlEx)
            {
                System.Windows.Forms.MessageBox.Show(xmlEx.Message, "SensorModels", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        internal static bool RunScriptFile(string sDBConnection, string sScriptFile)
        {
            // File read errors are not caught here or in RunScript and reach the caller.
            return RunScript(sDBConnection, File.ReadAllLines(sScriptFile));
        }

        /// <summary>
        /// Splits the script into batches at lines reading exactly GO, after trimming and
        /// case-sensitively. Text after the last GO is sent as the last batch.
        /// </summary>
        internal static bool RunScript(string sDBConnection, string[] sScript)
        {
            // Carries across lines: true while inside a block comment opened on an earlier line,
            // so those lines are left out of the batch.
            bool skipMultiCommentRow = false;
            try
            {
                string sQuery;
                using (SqlConnection dbConn = new SqlConnection(sDBConnection))
                using (SqlCommand dbCmd = new SqlCommand("", dbConn))
                {
                    dbConn.Open();
                    // Each batch may run up to 120 seconds before timing out.
                    dbCmd.CommandTimeout = 120;
                    string querySegment = string.Empty;

                    foreach (string sEntry in sScript)
                    {
                        sQuery = sEntry.Trim();

                        if (sQuery == "GO")
                        {
                            // Consecutive GO lines or a GO after only comments send nothing.
                            if (querySegment != string.Empty)
                            {
                                dbCmd.CommandText = querySegment;
                                dbCmd.ExecuteNonQuery();
                                querySegment = string.Empty;
                            }
                        }
                        else if (!skipMultiCommentRow && !sQuery.StartsWith("/*") && !sQuery.StartsWith("--") && !sQuery.Contains("CREATE USER"))
                        {
                            querySegment += sQuery + Environment.NewLine;
                        }

                        // Comment tracking runs after the line is kept or dropped, so it only
                        // affects the following lines.
                        if (sQuery.Contains("/*"))
                        {
                            int cPos = sQuery.IndexOf("/*");
                            //Check if comment char is within a string (quotation marks).
                            int quotS = sQuery.Substring(0, cPos).Split('\'').Length - 1;
                            int quotD = sQuery.Substring(0, cPos).Split('"').Length - 1;

                            if (quotS % 2 == 0 && quotD % 2 == 0) // Even number == end quotation exists, odd == opened but not closed.
                            {
                                if (!sQuery.Contains("*/")) skipMultiCommentRow = true;
                                else if (sQuery.LastIndexOf("/*") > sQuery.LastIndexOf("*/")) skipMultiCommentRow = true;
                            }
                        }
                        else if (sQuery.Contains("*/")) skipMultiCommentRow = false;
                    }

                    // Text after the last GO, or a whole script without GO, is sent as the final
                    // batch.
                    if (querySegment.Trim() != string.Empty)
                    {
                        dbCmd.CommandText = querySegment;
                        dbCmd.ExecuteNonQuery();
                    }
                }

                // True only when every batch ran; on a SqlException the message is shown, false is
                // returned, and batches already run stay applied.
                return true;
            }
            catch (SqlException Sqlcatch)
            {
                System.Windows.Forms.MessageBox.Show(Sqlcatch.Message, "RunScript", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
        }

        internal static bool TestSQLConnection(string sDBConnection)
        {
            try
            {
                using (SqlConnection dbConn = new SqlConnection(sDBConnection))
                {
                    // Any reachable server accepts this query against master, so it tests login
                    // and connectivity without needing the configured database.
                    using (SqlCommand dbCmd = new SqlCommand("USE master; SELECT 1;", dbConn))
                    {
                        dbConn.Open();
                        dbCmd.ExecuteScalar();
                    }
                }
                return true;
            }
            catch (ArgumentException)
            {
                // Each of these three exception types gives false; any other exception reaches the
                // caller.
                return false;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
            catch (SqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Value type, so a stored channel copies its fields into the SortedList entry.
        /// </summary>
        private struct CHANNELDEF
        {
            /// <summary>
            /// Used both to settle duplicate OutputChannels and as the compensationChannel column
            /// value.
            /// </summary>
            public bool bCompensation;
            public string sParameter;
            /// <summary>
            /// Upper-cased ChanCalOverride, or empty string when the channel has none.
            /// </summary>
            public string calOverride;
            public string sType;
        }


        /// <summary>
        /// Which default a calibration field carries: none, a numeric value, or an alternate text
        /// value.
        /// </summary>
        private enum DEFAULTCAL
        {
            None,
            Value,
            AltValue
        }

        private class CCalibration
        {
            public DEFAULTCAL eDefCal = DEFAULTCAL.None;
            /// <summary>
            /// -1 means the field has not yet been given an idCalibrationDescription.
            /// </summary>
            public int iIdCalDesc = -1; // Index.
            public float fValue;
            public string sAltValue;
            public string sName;
            public int displayOrder;
            public bool isAltValueField;
        }

        /// <summary>
        /// For each userGroupGrids row whose grid is not in the site's grids, deletes that group's
        /// rows at the site and records the group. After reading, adds one row per recorded group
        /// pointing at the site's lowest idGrid. The check runs on a second connection because the
        /// first is still busy with the open reader.
        /// </summary>
        public static void UpdateUserGroupGrids(string dbConnection)
        {
            using (SqlConnection dbConn = new SqlConnection(dbConnection))
            using (SqlCommand dbCmd = new SqlCommand("SELECT idUserGroup, idSite, idGrid FROM dbo.userGroupGrids", dbConn))
            {
                // Keyed by user group only, so if one group had stale grids at two sites, only the
                // first site found is recorded for the new row.
                Dictionary<int, int> grids = new Dictionary<int, int>();
                dbConn.Open();
                using (SqlDataReader dr = dbCmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        int idUserGroup = dr.GetInt32(0);
                        int idSite = dr.GetInt32(1);
                        int idGrid = dr.GetInt32(2);
                        using (SqlConnection dbConn2 = new SqlConnection(dbConnection))
                        {
                            // The DELETE removes every row for that group and site, not only the
                            // stale grid, and the batch returns 0; a grid that still belongs to
                            // the site returns 1 and changes nothing.
                            string sQuery = string.Format("IF NOT EXISTS(SELECT 1 FROM dbo.grid WHERE idGrid = {0} AND grid_idSites = {1}) BEGIN DELETE FROM userGroupGrids where idUserGroup = {2} AND idSite = {1} SELECT CAST(0 AS bit) END ELSE SELECT CAST(1 AS bit)", idGrid, idSite, idUserGroup);
                            using (SqlCommand dbCmd2 = new SqlCommand(sQuery, dbConn2))
                            {
                                dbConn2.Open();
                                using (SqlDataReader dr2 = dbCmd2.ExecuteReader())
                                {
                                    dr2.Read();
                                    // False means rows were deleted, so the group needs a
                                    // replacement row.
                                    if (!dr2.GetBoolean(0))
                                    {
                                        if (!grids.ContainsKey(idUserGroup))
                                        {
                                            grids.Add(idUserGroup, idSite);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                if (grids.Count > 0)
                {
                    using (SqlConnection dbConn2 = new SqlConnection(dbConnection))
                    {
                        dbConn2.Open();
                        foreach (KeyValuePair<int, int> pair in grids)
                        {
                            // Values are positional, in table column order; MIN(idGrid) is NULL
                            // when the site has no grids.
                            string sQuery = string.Format("INSERT INTO dbo.userGroupGrids VALUES({0}, {1}, (SELECT MIN(idGrid) FROM grid WHERE grid_idSites = {1})) ", pair.Key, pair.Value);
                            using (SqlCommand dbCmd2 = new SqlCommand(sQuery, dbConn2))
                            {
                                dbCmd2.ExecuteNonQuery();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Errors and warnings are both written through WriteError and shown with a stop icon; only
        /// the message prefix differs, and validation carries on after the box is closed.
        /// </summary>
        public static void XMLValidationCallBack(object sender, System.Xml.Schema.ValidationEventArgs args)
        {
            if (args.Severity == System.Xml.Schema.XmlSeverityType.Error)
            {
                LogFile.CLogFile.WriteError("Settings XML validation Error: " + args.Message);
                MessageBox.Show("Settings XML validation Error: " + args.Message, "XML Validation", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                LogFile.CLogFile.WriteError("Settings XML validation Warning: " + args.Message);
                MessageBox.Show("Settings XML validation Warning: " + args.Message, "XML Validation", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
    }
}
