/*
 * Turns alarm enable flags on and off in dbo.alarm and dbo.advancealarmproperties, and marks the
 * matching dbo.alarmlog entries as reset whenever an alarm is re-enabled. Channel alarm types
 * (high/low alarm, high/low warning, rate of change) pass through thin overloads into one
 * SetAlarmEnable, which builds a batch of SQL statements and runs it in a single command. Digital,
 * elapsed-time and battery alarms take the same route into SetAdvanceAlarmEnable.
 * CheckResetChanAlarm compares a reading with a row's thresholds and re-enables the alarm once the
 * reading is back inside the limit, while the two IsNotPending methods only read a row's flags.
 * Wrong alarm types and SQL errors are written to the event log rather than thrown, except in the
 * IsNotPending methods, which throw to their caller.
 */
using System;
using System.Globalization;
using System.Data.SqlClient;
using ZALVERO.WebLogDatabaseTypes;
using WebLoggerDataService;
using ZALVERO.AlarmNotificationsHandlerLib;
using ServiceLogging;


namespace ZALVERO.AlarmsHandlerLib
{
    /// <summary>
    /// Stateless helpers; every method takes the connection string and opens its own connection, so
    /// calls share nothing between them.
    /// </summary>
    internal static class CAlarmEnables
    {
        /// <summary>
        /// Compares the reading with the row's threshold for the given type: alarms use
        /// highAlarm/lowAlarm and warnings use highRange/lowRange. Example: eHighAlarm with
        /// highAlarm 80 and a reading of 75 gives 75 &lt; 80, so the alarm is re-enabled; a reading
        /// of 80 or more leaves it alone. Re-enabling goes through the int overload, which keeps
        /// alarmReactivationTime as it is.
        /// </summary>
        internal static void CheckResetChanAlarm(double dChanData, DBAlarmlogAlarmType eAlarmType,
            WebLogger.alarmRow alarmRow, string sDBConnection)
        {
            //enable the alarm if the channel data is no longer
            //over the alarm threshold. Note, on the specific alarm handler knows for
            //sure if the alarm should be reset.
            //If the alarm is not actually set then this
            //function will have no effect, only logging an alarm reset if the
            //alarm was actually set to start with.
            try
            {
                switch (eAlarmType)
                {
                    case DBAlarmlogAlarmType.eHighAlarm:
                        // Strict comparison, so a reading exactly on the threshold does not
                        // re-enable the alarm.
                        if (dChanData < alarmRow.highAlarm)
                            EnableChanAlarm(eAlarmType, alarmRow.idAlarm, sDBConnection);
                        break;
                    case DBAlarmlogAlarmType.eLowAlarm:
                        if (dChanData > alarmRow.lowAlarm)
                            EnableChanAlarm(eAlarmType, alarmRow.idAlarm, sDBConnection);
                        break;
                    case DBAlarmlogAlarmType.eHighWarn:
                        if (dChanData < alarmRow.highRange)
                            EnableChanAlarm(eAlarmType, alarmRow.idAlarm, sDBConnection);
                        break;
                    case DBAlarmlogAlarmType.eLowWarn:
                        if (dChanData > alarmRow.lowRange)
                            EnableChanAlarm(eAlarmType, alarmRow.idAlarm, sDBConnection);
                        break;
                    default:
                        // eROC and the advanced types are rejected here even though SetAlarmEnable
                        // handles eROC; the exception is caught below and logged with event id
                        // 12006.
                        throw new ArgumentOutOfRangeException("Only alarm table level alarm types allowed, actual type: "
                            + eAlarmType.ToString());
                }
            }
            catch(ArgumentException except)
            {
                CLogIF.WriteEventLogEntry(except.Message, System.Diagnostics.EventLogEntryType.Error,
                    12006);
            }
        }

        /// <summary>
        /// Returns the row's enable flag for the type, so true means the alarm is enabled and not
        /// waiting to be reset. Types outside battery, digital and elapsed time throw to the
        /// caller, since nothing here catches the exception.
        /// </summary>
        internal static bool IsNotPendingResetAdvAlarm(DBAlarmlogAlarmType eAlarmType, WebLogger.advancealarmpropertiesRow advancealarmpropertiesRow)
        {
            switch (eAlarmType)
            {
                case DBAlarmlogAlarmType.eBattery:
                    return advancealarmpropertiesRow.batteryWarnEnable;
                case DBAlarmlogAlarmType.eDigital:
                    return advancealarmpropertiesRow.digitalEnable;
                case DBAlarmlogAlarmType.eElapsedTime:
                    // Also true when no elapsed-time warning is configured (null or 0). Example:
                    // elapsedTimeEnable false and elapsedTimeWarning 0 still gives true.
                    return advancealarmpropertiesRow.elapsedTimeEnable || 
                        (advancealarmpropertiesRow.IselapsedTimeWarningNull() || advancealarmpropertiesRow.elapsedTimeWarning == 0);
                default:
                    throw new ArgumentOutOfRangeException("Tested Alarm type must be type referenced in the advancealarmproperties table.");
            }
        }

        /// <summary>
        /// Same idea for alarm-table rows. Types other than the four level types and eROC throw to
        /// the caller uncaught.
        /// </summary>
        internal static bool IsNotPendingResetChanAlarm(DBAlarmlogAlarmType eAlarmType, WebLogger.alarmRow alarmRow)
        {
            switch (eAlarmType)
            {
                case DBAlarmlogAlarmType.eHighAlarm:
                    return alarmRow.highAlarmEnable;
                case DBAlarmlogAlarmType.eLowAlarm:
                    return alarmRow.lowAlarmEnable;
                case DBAlarmlogAlarmType.eHighWarn:
                    return alarmRow.highRangeEnable;
                case DBAlarmlogAlarmType.eLowWarn:
                    return alarmRow.lowRangeEnable;
                case DBAlarmlogAlarmType.eROC:
                    // Rate of change also counts as not pending when either the rate or its period
                    // is null or 0, i.e. the check is not set up.
                    return alarmRow.rateOfChangeEnable || (alarmRow.IsrateOfChangeNull() ||
                        alarmRow.IsrateOfChangePeriodNull()
                        || alarmRow.rateOfChange == 0 || alarmRow.rateOfChangePeriod == 0);
                default:
                    throw new ArgumentOutOfRangeException("Tested Alarm type must be type referenced in the alarm table.");
            }
        }

        /// <summary>
        /// Overloads that fix bState and the reactivation-time flag before reaching the
        /// five-argument SetAlarmEnable.
        /// </summary>
        internal static void EnableChanAlarm(DBAlarmlogAlarmType eAlarmType, WebLogger.alarmRow alarmRow, string sDBConnection)
        {
            SetAlarmEnable(eAlarmType, alarmRow.idAlarm, sDBConnection, true);
        }

        /// <summary>
        /// Passes false, so enabling by id leaves alarmReactivationTime unchanged.
        /// </summary>
        internal static void EnableChanAlarm(DBAlarmlogAlarmType eAlarmType, int iIdAlarm, string sDBConnection)
        {
            EnableChanAlarm(eAlarmType, iIdAlarm, sDBConnection, false);
        }
        
        internal static void EnableChanAlarm(DBAlarmlogAlarmType eAlarmType, int iIdAlarm, string sDBConnection, 
            bool bClralarmReactivationTime)
        {
            SetAlarmEnable(eAlarmType, iIdAlarm, sDBConnection, true, bClralarmReactivationTime);
        }

        internal static void DisableChanAlarm(DBAlarmlogAlarmType eAlarmType, int iIdAlarm, string sDBConnection)
        {
            SetAlarmEnable(eAlarmType, iIdAlarm, sDBConnection, false);
        }

        internal static void SetAlarmEnable(ZALVERO.WebLogDatabaseTypes.DBAlarmlogAlarmType eAlarmType, WebLogger.alarmRow alarmRow, string sDBConnection, bool bState)
        {
            SetAlarmEnable(eAlarmType, alarmRow.idAlarm, sDBConnection, bState);
        }
        /// <summary>
        /// Private overload that never clears alarmReactivationTime.
        /// </summary>
        private static void SetAlarmEnable(ZALVERO.WebLogDatabaseTypes.DBAlarmlogAlarmType eAlarmType, int iIdAlarm, string sDBConnection, bool bState)
        {
            SetAlarmEnable(eAlarmType, iIdAlarm, sDBConnection, bState, false);
        }
        /// <summary>
        /// Builds one batch: the enable-flag update, an optional autoReset update when enabling a
        /// level type, and, when enabling, an alarmlog update. Example: eHighAlarm, id 5, bState
        /// true, no clear gives "UPDATE dbo.alarm SET highAlarmEnable = 'TRUE' WHERE idAlarm = 5;
        /// UPDATE dbo.alarm SET autoReset = 0 WHERE idAlarm = 5 AND (...); UPDATE dbo.alarmlog SET
        /// alarmStatus = &lt;Reset&gt; WHERE ...".
        /// </summary>
        internal static void SetAlarmEnable(ZALVERO.WebLogDatabaseTypes.DBAlarmlogAlarmType eAlarmType, int iIdAlarm, string sDBConnection, bool bState, bool bClralarmReactivationTime)
        {
            // Each case leaves this ending in an open quote after the flag value; the code after
            // the switch closes it, so the two parts must stay in step.
            string sSqlCmd = string.Empty;
            string sEnableQuery = string.Empty;
            //Note that we do not Clr(null) alarmPendingCountDown as there is no setting of
            //the countdown count value.
            try
            {
                switch (eAlarmType)
                {
                    case DBAlarmlogAlarmType.eHighAlarm:
                        // bool.ToString gives "True"/"False", uppercased to 'TRUE'/'FALSE', which
                        // SQL Server converts to a bit value.
                        sSqlCmd = "UPDATE dbo.alarm SET highAlarmEnable = '" + 
                            bState.ToString().ToUpper(CultureInfo.InvariantCulture);
                        if (bState)
                        {
                            // Runs only on enable. It clears autoReset only if the row has global
                            // range off, the high warning enabled, or no high warning threshold
                            // set.
                            sEnableQuery = "; UPDATE dbo.alarm SET autoReset = 0 WHERE idAlarm = " + iIdAlarm.ToString(CultureInfo.InvariantCulture) +
                                " AND (globalRangeEnable = 0 OR highRangeEnable = 1 OR highRange IS NULL)";
                        }
                        break;
                    case DBAlarmlogAlarmType.eLowAlarm:
                        sSqlCmd = "UPDATE dbo.alarm SET lowAlarmEnable = '" + 
                            bState.ToString().ToUpper(CultureInfo.InvariantCulture);
                        if (bState)
                        {
                            sEnableQuery = "; UPDATE dbo.alarm SET autoReset = 0 WHERE idAlarm = " + iIdAlarm.ToString(CultureInfo.InvariantCulture) +
                                "AND (globalRangeEnable = 0 OR lowRangeEnable = 1 OR lowRange IS NULL)";
                        }
                        break;
                    case DBAlarmlogAlarmType.eHighWarn:
                        sSqlCmd = "UPDATE dbo.alarm SET highRangeEnable = '" +
                            bState.ToString().ToUpper(CultureInfo.InvariantCulture);
                        if (bState)
                        {
                            // For a warning, autoReset is cleared only when the matching alarm is
                            // also enabled or has no threshold.
                            sEnableQuery = "; UPDATE dbo.alarm SET autoReset = 0 WHERE idAlarm = " + iIdAlarm.ToString(CultureInfo.InvariantCulture) +
                                " AND (highAlarmEnable = 1 OR highAlarm IS NULL)";
                        }
                        break;
                    case DBAlarmlogAlarmType.eLowWarn:
                        sSqlCmd = "UPDATE dbo.alarm SET lowRangeEnable = '" + 
                            bState.ToString().ToUpper(CultureInfo.InvariantCulture);
                        if (bState)
                        {
                            sEnableQuery = "; UPDATE dbo.alarm SET autoReset = 0 WHERE idAlarm = " + iIdAlarm.ToString(CultureInfo.InvariantCulture) +
                                " AND (lowAlarmEnable = 1 OR lowAlarm IS NULL)";
                        }
                        break;
                    // Rate of change has no autoReset step, so only its flag and the alarmlog
                    // entries change.
                    case DBAlarmlogAlarmType.eROC:
                        sSqlCmd = "UPDATE dbo.alarm SET rateOfChangeEnable = '" + 
                            bState.ToString().ToUpper(CultureInfo.InvariantCulture);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Only alarm table alarm types allowed, actual type: "
                            + eAlarmType.ToString());
                }

                if (sSqlCmd != String.Empty)
                {
                    // When clearing, the quote is closed and alarmReactivationTime is set to NULL
                    // in the same SET list.
                    if (bClralarmReactivationTime)
                    {
                        sSqlCmd += "', alarmReactivationTime = NULL";
                    }
                    else
                    {
                        sSqlCmd += "'";
                    }
                    // The WHERE clause is added after the SET list is finished, so the optional
                    // column has to come before it.
                    sSqlCmd += " WHERE idAlarm = " + iIdAlarm.ToString(CultureInfo.InvariantCulture);

                    if (sEnableQuery != String.Empty)
                    {
                        sSqlCmd += sEnableQuery;
                    }

                    // Only enabling touches alarmlog. Entries for this alarm and type are set to
                    // the Reset status, and ones already in that status are skipped.
                    if (bState)
                    {
                        string sStatusClear = ((int)ZALVERO.WebLogDatabaseTypes.ALARMSTATUS.Reset).ToString(CultureInfo.InvariantCulture);
                        sSqlCmd += "; UPDATE dbo.alarmlog SET alarmStatus = " + sStatusClear +
                            " WHERE Alarm_idAlarm = " + iIdAlarm.ToString(CultureInfo.InvariantCulture) +
                            " AND alarmType = " + ((int)eAlarmType).ToString(CultureInfo.InvariantCulture) +
                            " AND alarmStatus <> " + sStatusClear;
                    }

                    // The whole batch goes out as one command on a new connection. A SqlException
                    // from any statement is caught below.
                    using (SqlConnection sqlConn = new SqlConnection(sDBConnection))
                    using (SqlCommand cmd = new SqlCommand(sSqlCmd, sqlConn))
                    {
                        sqlConn.Open();
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (ArgumentException except)
            {
                // ArgumentOutOfRangeException from the default case is an ArgumentException, so an
                // unknown type is logged with event id 12008 and no SQL is sent.
                CLogIF.WriteEventLogEntry(except.Message, System.Diagnostics.EventLogEntryType.Error,
                    12008);
            }
            catch (SqlException except)
            {
                CLogIF.WriteEventLogEntry(except.Message, System.Diagnostics.EventLogEntryType.Error,
                    12008);
            }

        }

        /// <summary>
        /// Unlike the channel-alarm int overload, this one defaults to clearing
        /// alarmReactivationTimeOverride.
        /// </summary>
        internal static void EnableAdvanceAlarm(DBAlarmlogAlarmType eAlarmType, int iIDAdvanceAlarmProperty, string sDBConnection)
        {
            EnableAdvanceAlarm(eAlarmType, iIDAdvanceAlarmProperty, sDBConnection, true);
        }

        internal static void EnableAdvanceAlarm(DBAlarmlogAlarmType eAlarmType, int iIDAdvanceAlarmProperty, string sDBConnection, 
            bool bClrReactivationTimeOverride)
        {
            SetAdvanceAlarmEnable(eAlarmType, iIDAdvanceAlarmProperty, sDBConnection, true, bClrReactivationTimeOverride);
        }

        internal static void SetAdvanceAlarmEnable(DBAlarmlogAlarmType eAlarmType, int iIDAdvanceAlarmProperty, 
            string sDBConnection, bool bState)
        {
            SetAdvanceAlarmEnable(eAlarmType, iIDAdvanceAlarmProperty, sDBConnection, bState, false);
        }

        /// <summary>
        /// Example: eDigital, id 7, bState true, clear true gives "UPDATE
        /// dbo.advancealarmproperties SET digitalEnable = 'TRUE', autoResetOverride = 0,
        /// alarmReactivationTimeOverride = NULL WHERE idAdvanceAlarmProperty = 7", followed by the
        /// alarmlog reset for that property and type.
        /// </summary>
        internal static void SetAdvanceAlarmEnable(DBAlarmlogAlarmType eAlarmType, int iIDAdvanceAlarmProperty,
            string sDBConnection, bool bState, bool bClrReactivationTimeOverride)
        {
            string sSqlCmd = string.Empty;
            //Note that we do not Clr(null) alarmPendingCountDown as there is no setting of
            //the countdown count value.
            try
            {
                switch (eAlarmType)
                {
                    case DBAlarmlogAlarmType.eDigital:
                        sSqlCmd = "UPDATE dbo.advancealarmproperties SET digitalEnable = '" +
                            bState.ToString().ToUpper(CultureInfo.InvariantCulture);
                        break;
                    case DBAlarmlogAlarmType.eElapsedTime:
                        sSqlCmd = "UPDATE dbo.advancealarmproperties SET elapsedTimeEnable = '" +
                            bState.ToString().ToUpper(CultureInfo.InvariantCulture);
                        break;
                    case DBAlarmlogAlarmType.eBattery:
                        sSqlCmd = "UPDATE dbo.advancealarmproperties SET batteryWarnEnable = '" +
                            bState.ToString().ToUpper(CultureInfo.InvariantCulture);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Only advancealarmproperties table defined alarm enable types allowed; actual type passed: "
                            + eAlarmType.ToString());
                }

                // autoResetOverride is cleared only when enabling a digital or elapsed-time alarm;
                // battery alarms and any disable just close the quote.
                if (bState && (eAlarmType != DBAlarmlogAlarmType.eBattery))
                {
                    sSqlCmd += "', autoResetOverride = 0";
                }
                else
                {
                    sSqlCmd += "'";
                }
                if (bClrReactivationTimeOverride)
                {
                    sSqlCmd += ", alarmReactivationTimeOverride = NULL";
                }

                sSqlCmd += " WHERE idAdvanceAlarmProperty = " + iIDAdvanceAlarmProperty.ToString(CultureInfo.InvariantCulture);

                using (SqlConnection sqlConn = new SqlConnection(sDBConnection))
                using (SqlCommand cmd = new SqlCommand(sSqlCmd, sqlConn))
                {
                    if (bState)
                    {
                        string sStatusClear = ((int)ZALVERO.WebLogDatabaseTypes.ALARMSTATUS.Reset).ToString(CultureInfo.InvariantCulture);
                        // Added to CommandText after the command is built; this is fine because
                        // the text is read only when ExecuteNonQuery runs. It matches alarmlog
                        // rows by advanced-property id rather than alarm id.
                        cmd.CommandText +=  "; UPDATE dbo.alarmlog SET alarmStatus = " + sStatusClear +
                            " WHERE AdvanceAlarmProperties_idAdvanceAlarmProperty = " + iIDAdvanceAlarmProperty.ToString(CultureInfo.InvariantCulture) +
                            " AND alarmType = " + ((int)eAlarmType).ToString(CultureInfo.InvariantCulture) +
                            " AND alarmStatus <> " + sStatusClear;
                    }
                    sqlConn.Open();
                    cmd.ExecuteNonQuery();
                }
            }
            catch (ArgumentException except)
            {
                // Unknown types and SQL errors are logged with event id 12009 and not rethrown.
                CLogIF.WriteEventLogEntry(except.Message, System.Diagnostics.EventLogEntryType.Error,
                    12009);
            }
            catch (SqlException except)
            {
                CLogIF.WriteEventLogEntry(except.Message, System.Diagnostics.EventLogEntryType.Error,
                    12009);
            }

        }
    }

}
