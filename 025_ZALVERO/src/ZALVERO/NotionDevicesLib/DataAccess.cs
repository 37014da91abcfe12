/*
 * Looks up two device-group values through the inherited GetObject helper: a group's interval by
 * group id, and a control device's group id by its serial number. An empty result or a database
 * NULL becomes null or -1, so callers must check for these.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using ZALVERO.WebLogDatabaseTypes;

using Newtonsoft.Json.Linq;

namespace ZALVERO.NotionDevicesLib
{
    class DataAccess : CommonDataAccess
    {
        internal static int? GetControlDeviceGroupInterval(string dbConnection, int idGroup)
        {
            string sqlSelect = "SELECT interval FROM dbo.controlDeviceGroups WHERE idGroup =  " + idGroup + ";";
            object retVal = GetObject(dbConnection, sqlSelect);
            if ((retVal == null) || (retVal is System.DBNull))
                return null;
            // The cast assumes the column comes back as a boxed int.
            return (int)retVal;
        }

        internal static int GetDeviceGroupID (string dbConnection, string baseSerialNumber)
        {
            string sqlSelect = "SELECT idGroup FROM dbo.controldevice WHERE controlDeviceSerialNo = @serialNo;";
            var parameters = new List<SqlParameter>
            {
                new SqlParameter("@serialNo", (object)baseSerialNumber ?? string.Empty)
            };
            object retVal = GetObject(dbConnection, sqlSelect, parameters, false);
            if ((retVal == null) || (retVal is System.DBNull))
                return -1;
            return (int)retVal;
        }
    }
}
