/*
 * Looks up, per channel of one sensor, the measured property name, default units and the units
 * selected for the sensor's site, and turns them into channel descriptions whose unit text comes
 * from CReport.GetUnits. GetSensorUnitParameters builds on GetChannelUnits, so both run the same
 * query.
 */
using static ZALVERO.WebLogDatabaseTypes.CommonDataAccess;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace ZALVERO.ReportInterface
{
    public static class DataReportHelper
    {
        /// <summary>
        /// Returns one entry per non-compensation channel of the sensor with serial number
        /// sensorId; no matching rows give an empty dictionary. Database exceptions are not caught
        /// here and reach the caller.
        /// </summary>
        public static Dictionary<int, ParameterUnits> GetChannelUnits(string sdbConnection, int sensorId)
        {
            Dictionary<int, ParameterUnits> dChannelUnits = new Dictionary<int, ParameterUnits>();

            using (SqlConnection sqlConnection = new SqlConnection(sdbConnection))
            {
                // GROUP BY collapses join rows to one per channel; if the sensor appears in
                // several grid rows, MAX picks each column independently, so name and units may
                // come from different rows. The LEFT JOINs leave units null when the site has no
                // selection.
                string commandText = @"SELECT
                                            channelNumber,
                                            MAX(SP.propertyName) AS 'propertyName',
                                            MAX(SP.defaultUnits) AS 'defaultUnits',
                                            MAX(SGU.availableGlobalUnits) AS 'availableGlobalUnits'
                                        FROM sensor S
                                        JOIN dbo.gridsensor GS ON S.sensorSerialNo = GS.sensorSerialNo
                                        JOIN dbo.sensortypeproperties STP ON S.idSensorType = STP.sensorType_idSensorType
                                        JOIN dbo.channelType CT ON STP.idChannelType = CT.idChannelType
                                        JOIN dbo.sensorproperties SP ON STP.sensorProperties_idSensorProperties = SP.idSensorProperties
                                        LEFT JOIN dbo.senPropSelectedGlobalUnits SSU ON SP.idSensorProperties = SSU.idSensorProperties AND SSU.idSites = GS.idSites
                                        LEFT JOIN dbo.senPropAvailableGlobalUnits SGU ON SSU.idAvailableGlobalUnits = SGU.idAvailableGlobalUnits
                                        WHERE S.sensorSerialNo = @id AND STP.compensationChannel = 0 
                                        GROUP BY channelNumber
                                        ORDER BY channelNumber;";

                sqlConnection.Open();

                using (SqlCommand sqlCommand = new SqlCommand(commandText, sqlConnection))
                {
                    sqlCommand.Parameters.Add(new SqlParameter("@id", sensorId));

                    using SqlDataReader reader = sqlCommand.ExecuteReader();
                    while (reader.Read())
                    {
                        // Channel numbers are unique after grouping, so Add meets no duplicate
                        // key; propertyName must not be null, while missing units become null.
                        dChannelUnits.Add(reader.GetInt32(0), new ParameterUnits
                        {
                            propertyName = reader.GetString(1),
                            defaultUnits = reader.IsDBNull(2) ? null : reader.GetString(2),
                            availableGlobalUnits = reader.IsDBNull(3) ? null : reader.GetString(3),
                        });
                    }
                }
            }

            return dChannelUnits;
        }

        /// <summary>
        /// Maps each channel to a CHANNELDESC carrying the property name and display unit text;
        /// channel keys are kept.
        /// </summary>
        public static Dictionary<int, CHANNELDESC> GetSensorUnitParameters(string sdbConnection, int sensorId)
        {
            return GetChannelUnits(sdbConnection, sensorId)
                        .Select(c => new KeyValuePair<int, CHANNELDESC>(c.Key, new CHANNELDESC
                        {
                            SParametre = c.Value.propertyName,
                            sUnits = CReport.GetUnits(c.Value)
                        }))
                        .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
        }
    }
}
