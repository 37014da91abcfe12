/*
 * Backs up, archives and restores a SQL Server application database, and keeps schedule and
 * job-log rows in a separate archive database. Backup looks up a schedule and calls RunBackup,
 * which takes the shared CJobCount gate, raises the archiving flag, runs a server-side BACKUP
 * DATABASE, zips the image files the database points to and, for archive runs, deletes old rows.
 * Backup then writes the outcome to the job log and moves the schedule's next run time forward.
 * RestoreArchive restores a backup into a named database. RestoreBackup takes the gate exclusively
 * and restores over the application database itself, then unpacks the images. The gate lets any
 * number of backup-only jobs run together, while an archive or restore job waits until it can hold
 * it alone.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Security;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

using TELLERA.Encryption;
using Ionic.Zip;
using ZALVERO.ArchiveCommandInterface;
using ServiceLogging;
using System.Drawing;

namespace TELLERAArchiveService
{
    /// <summary>
    /// Holds two connection strings. The archive one serves the schedule and job-log tables and the
    /// server-level BACKUP and RESTORE commands; the other serves the application database's own
    /// tables. Every method opens its own connection in a using block, so no connection outlives a
    /// call.
    /// </summary>
    internal class CSQLProcessor
    {
        #region Private Classes
        /// <summary>
        /// Synchronizaton class.
        /// Only allow one process to occur at a time for safe database updating
        /// </summary>
        private class CJobCount
        {
            /// <summary>
            /// Inactive means no job is counted. ActiveJob means one or more backup-only jobs are
            /// counted. LockingJob means a single exclusive job holds the object, and Increment
            /// refuses new jobs.
            /// </summary>
            enum STATUS { Inactive, ActiveJob, LockingJob };
            STATUS eStatus;             // current state of the Job Count

            /// <summary>
            /// Number of jobs currently counted. GetLock sets it to 1 for the exclusive holder, and
            /// ReleaseLock resets it to 0.
            /// </summary>
            int iJobCount;

            /// <summary>
            /// Increment Operator
            /// </summary>
            /// <param name="jc"></param>
            /// <returns></returns>
            public static CJobCount operator ++(CJobCount jc)
            {
                // Locks the instance's own monitor, the same one GetLock uses. Unlike Increment,
                // this does not check IsLocked: if the status is LockingJob, the count rises and
                // the status stays LockingJob.
                lock (jc)
                {
                    ++jc.iJobCount;
                    if (jc.eStatus == STATUS.Inactive)
                    {
                        jc.eStatus = STATUS.ActiveJob;
                    }
                    // Returns the same instance, so ++JobCount leaves the field referring to the
                    // one shared object.
                    return jc;
                }
            }

            /// <summary>
            /// Decrement Operator
            /// </summary>
            /// <param name="jc"></param>
            /// <returns></returns>
            public static CJobCount operator --(CJobCount jc)
            {
                lock (jc)
                {
                    // The count never goes below zero: at 0 nothing changes. For example, with two
                    // backup-only jobs the count goes 2 to 1 (still ActiveJob), then 1 to 0, and
                    // the status returns to Inactive so GetLock can succeed.
                    if (jc.iJobCount > 0 && 0 == --jc.iJobCount)
                    {
                        jc.eStatus = STATUS.Inactive;
                    }
                    return jc;
                }
            }

            /// <summary>
            /// Greater than operator
            /// </summary>
            /// <param name="jc"></param>
            /// <param name="iCompare"></param>
            /// <returns></returns>
            public static bool operator >(CJobCount jc, int iCompare)
            {
                // The comparison operators compare the raw job count with an integer and ignore
                // the status.
                return jc.iJobCount > iCompare;
            }

            /// <summary>
            /// Less than operator
            /// </summary>
            /// <param name="jc"></param>
            /// <param name="iCompare"></param>
            /// <returns></returns>
            public static bool operator <(CJobCount jc, int iCompare)
            {
                return jc.iJobCount < iCompare;
            }

            /// <summary>
            /// Greater than or equal to operator
            /// </summary>
            /// <param name="jc"></param>
            /// <param name="iCompare"></param>
            /// <returns></returns>
            public static bool operator >=(CJobCount jc, int iCompare)
            {
                return jc.iJobCount >= iCompare;
            }

            /// <summary>
            /// Less than or equal to operator
            /// </summary>
            /// <param name="jc"></param>
            /// <param name="iCompare"></param>
            /// <returns></returns>
            public static bool operator <=(CJobCount jc, int iCompare)
            {
                return jc.iJobCount <= iCompare;
            }

            /// <summary>
            /// Try to increment a process.  If another Job has a lock on the process, return false.
            /// </summary>
            /// <returns>true if count is incremented (this feature is NOT locked), false if IsLocked is true</returns>
            public bool Increment()
            {
                // Refuses only while an exclusive job holds the lock; from Inactive or ActiveJob
                // it adds one. RunBackup uses this for backup-only runs, which fail at once
                // instead of waiting.
                if (IsLocked)
                {
                    return false;
                }
                else
                {
                    ++iJobCount;
                    eStatus = STATUS.ActiveJob;
                }
                return true;
            }

            /// <summary>
            /// Return true if process has a lock set by another Job.
            /// </summary>
            public bool IsLocked
            {
                // A positive count of backup-only jobs does not count as locked; only the
                // exclusive state does.
                get { return (eStatus == STATUS.LockingJob); }
            }

            /// <summary>
            /// Forceably release a lock on this object.
            /// </summary>
            public void ReleaseLock()
            {
                // Zeroes the count no matmatter how many jobs were counted. RunBackup calls this
                // only when IsLocked is true, and RestoreBackup calls it in its finally block.
                iJobCount = 0;
                eStatus = STATUS.Inactive;
            }

            /// <summary>
            /// Get a lock on this object.
            /// </summary>
            /// <returns>True if able to set lock, False if a lock is already set.</returns>
            public bool GetLock()
            {
                lock (this)
                {
                    // Succeeds only from Inactive. An exclusive job must therefore wait until
                    // every counted job has decremented the count to zero and no other exclusive
                    // job holds the lock. Callers poll this every 500 ms until their own timeout.
                    if (eStatus != STATUS.Inactive)
                    {
                        return false;
                    }
                    // The count of 1 stands for the one exclusive holder.
                    iJobCount = 1;
                    eStatus = STATUS.LockingJob;

                    return true;
                }
            }
        }
        #endregion

        /// <summary>
        /// Sortable date-time pattern with a literal 'T'. It formats date literals pasted into SQL
        /// text: the delete cutoff and the schedule's overlap, interval and next-run values.
        /// </summary>
        const string DATETIME_FORMAT = "yyyy-MM-ddTHH:mm:ss";
        /// <summary>
        /// Source of the localized status messages and of the archive user name.
        /// ResourceManager.GetString returns null for a key it cannot find.
        /// </summary>
        private ResourceManager LocRM = new ResourceManager("TELLERAArchiveService.TELLERAArchiveServiceStrings", Assembly.GetExecutingAssembly());

        private readonly string archiveConnectionString;
        private readonly string telleraConnectionString;

        /// <summary>
        /// The one gate shared by every call on this instance. Archive backups and RestoreBackup
        /// take it exclusively; backup-only runs only increment it.
        /// </summary>
        private CJobCount JobCount = new CJobCount();

        /// <summary>
        /// Uppercase folder segment with a trailing backslash. ZipImages finds it in image paths by
        /// uppercasing the path first, so the match ignores case; UnZipImages appends it to the
        /// all-users profile folder.
        /// </summary>
        private string productFldr = "TELLERA\\";

        #region Public Methods
        /// <summary>
        /// CSQLProcessor constructor
        /// </summary>
        /// <param name="archiveConnection">The connection string for the archive database.</param>
        /// <param name="telleraConnection">The connection string for the TELLERA database.</param>
        internal CSQLProcessor(string archiveConnection, string telleraConnection)
        {
            archiveConnectionString = archiveConnection;
            telleraConnectionString = telleraConnection;

            // Directory.CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(DataPaths.ImageBackup))
            {
                Directory.CreateDirectory(DataPaths.ImageBackup);
            }
        }

        /// <summary>
        /// An unknown name, or an SQL error while looking it up, makes GetSchedule return null. In
        /// that case this returns false without running a job or changing the schedule's next run
        /// time.
        /// </summary>
        internal async Task<bool> Backup(string scheduleName, CancellationToken token)
        {
            var schedule = await GetSchedule(scheduleName, token);
            return schedule == null ? false : await Backup(schedule, token);
        }

        /// <summary>
        /// Returns true only when the final status is Success. Exceptions from RunBackup or from
        /// logging still propagate, but only after the finally block has advanced the schedule.
        /// </summary>
        internal async Task<bool> Backup(CScheduleEntry schedule, CancellationToken token)
        {
            ZALVERO.ArchiveDatabaseTypes.BackupState result = null;
            try
            {
                // RunBackup reports most failures through the returned state rather than by
                // throwing, so the outcome is logged below.
                result = await RunBackup(schedule, token);
                // The merge matches on schedule ID and a time within one second of result.Time.
                // This write therefore updates the Active row RunBackup wrote mid-run, or inserts
                // a row when RunBackup returned before writing one.
                await SetArchiveStatusLog(result, token);
                return result.Status == ZALVERO.ArchiveDatabaseTypes.JOBSTATUS.Success;
            }
            finally
            {
                //set the next scheduled run time regardless of success/fail
                await UpdateScheduleTime(schedule.ID, token);
            }
        }

        /// <summary>
        /// Order: take the gate, read the server's backup folder and the database name, raise the
        /// archiving flag, ensure the archive user exists, back up, shrink the log, zip the images,
        /// prune the log rows, then delete old data for archive runs. The outer finally undoes the
        /// flag and the gate.
        /// </summary>
        private async Task<ZALVERO.ArchiveDatabaseTypes.BackupState> RunBackup(CScheduleEntry schedule, CancellationToken token)
        {
            // Time is fixed once, in UTC. It is the key used to find this run's job-log row and
            // the base for the delete cutoff.
            ZALVERO.ArchiveDatabaseTypes.BackupState result = new ZALVERO.ArchiveDatabaseTypes.BackupState
            {
                ScheduleId = schedule.ID,
                ScheduleName = schedule.ScheduleName,
                Status = ZALVERO.ArchiveDatabaseTypes.JOBSTATUS.Active,
                Time = DateTime.UtcNow
            };

            string sArchiveDir = string.Empty;
            string dbName = string.Empty;

            // get primary locks, deleting existing data if schedule requires it.
            if (schedule.Archive)
            {
                // Archive runs need exclusive use and poll GetLock every 500 ms for up to 15
                // minutes of local time. A timeout returns before the try block, so neither the
                // flag nor the gate is touched.
                DateTime dtTimeOut = DateTime.Now.AddMinutes(15);
                while (false == JobCount.GetLock())
                {
                    if (DateTime.Now > dtTimeOut)
                    {
                        result.Status = ZALVERO.ArchiveDatabaseTypes.JOBSTATUS.TimeOut;
                        result.Message = LocRM.GetString("TimeOut");
                        return result;
                    }
                    await Task.Delay(500);
                }
            }
            else      // Not deleting, so increment job count
            {
                // Backup-only runs do not wait. If an exclusive job holds the gate, they fail at
                // once with TimeOut status and the IncrementFailed message.
                if (!JobCount.Increment())
                {
                    result.Status = ZALVERO.ArchiveDatabaseTypes.JOBSTATUS.TimeOut;
                    result.Message = LocRM.GetString("IncrementFailed");
                    return result;
                }
            }

            // From here on, every exit runs the outer finally: an early return, a caught
            // SqlException, or any other exception. That finally clears the archiving flag and
            // gives back the gate.
            try
            {
                try
                {
                    // A backup-only schedule with OverwriteFile reuses "<ScheduleName>.bak" on
                    // every run. Otherwise a local-time stamp is appended: schedule "Nightly"
                    // gives "Nightly" + yyyyMMddHHmmss + ".bak". Archive runs always get the
                    // stamp, even with OverwriteFile set.
                    result.FileName = (!schedule.Archive && schedule.OverwriteFile) ? schedule.ScheduleName + ".bak" : schedule.ScheduleName + DateTime.Now.ToString("yyyyMMddHHmmss") + ".bak";
                    using (var connection = new SqlConnection(telleraConnectionString))
                    {
                        // Null means DefaultPaths.sql could not be read; the job ends with
                        // FileError.
                        string queryString = LoadDefaultPathQuery();
                        if (queryString == null)
                        {
                            result.Status = ZALVERO.ArchiveDatabaseTypes.JOBSTATUS.FileError;
                            result.Message = LocRM.GetString("CannotLoadQuery");
                            return result;
                        }
                        using (var command = new SqlCommand(queryString, connection))
                        {
                            await connection.OpenAsync(token);
                            using (var reader = await command.ExecuteReaderAsync(token))
                            {
                                // Only the first row is used. Column 2 is the backup folder;
                                // RestoreArchive reads column 0 of the same query as the data
                                // folder. If the query returns no row, GetString throws, which the
                                // SqlException handler below does not catch; the finally still
                                // runs.
                                await reader.ReadAsync(token);
                                sArchiveDir = reader.GetString(2) + "\\";
                            }

                            // The name comes from whatever catalog the application connection
                            // string selects, and is used as the BACKUP target.
                            command.CommandText = "SELECT db_name();";
                            object dbScalar = await command.ExecuteScalarAsync(token);
                            dbName = (string)dbScalar;

                            // Only Archiving backups need to have data deleted - "Backup Only" backups do not.
                            command.CommandText = "UPDATE dbo.databaseProperties SET archiving = 1;";
                            // This runs for both kinds of run; the outer finally sets the flag
                            // back to 0.
                            await command.ExecuteNonQueryAsync(token);

                            //attempt to add the archive user if it doesn't exist
                            command.CommandText = string.Format("SELECT idUser FROM dbo.users WHERE userName = '{0}'",
                                                                     LocRM.GetString("ArchiveUserName"));
                            // Convert.ToString gives an empty string both for no row (null) and
                            // for DBNull, so the insert runs only when no user has the name from
                            // the resources.
                            if (Convert.ToString(await command.ExecuteScalarAsync(token)).Equals(""))
                            {
                                var archiveUserName = LocRM.GetString("ArchiveUserName");

                                // One batch inserts the user and then grants it every permission
                                // except the two excluded keys.
                                command.CommandText = string.Format(
                                    @"INSERT INTO dbo.users (userName, userEmail, admin, passwordNeverExpires, firstTimeLogin) VALUES (N'{0}', N'NoAddress@a.com', N'A', 1, 0); INSERT INTO dbo.user_perms (userID, permID, addDate) SELECT US.idUser, PM.ID, GETDATE() FROM dbo.users US, dbo.permissions PM WHERE US.userName = '{0}' AND PM.permKey NOT IN ('activate_privileged_access', 'counter_signature');",
                                    archiveUserName);

                                // The count includes the rows from both INSERT statements, so it
                                // is positive once the user row exists. Only then are the salt and
                                // password hash set.
                                if (await command.ExecuteNonQueryAsync() > 0)
                                {
                                    var saltString = DataAccess.GetPasswordSalt(telleraConnectionString, archiveUserName);

                                    // Save the new Salt and newly encrypted password to the database
                                    var md5 = Encryption.GetPasswordHash(archiveUserName, saltString);
                                    DataAccess.UpdateSaltedPassword(telleraConnectionString, md5, archiveUserName);
                                    DataAccess.CopyAdminToArchive(telleraConnectionString, "Admin User", archiveUserName);
                                    // Only way to get permissions is to run the copy users to archive
                                    DataAccess.CopyUsersToArchive(telleraConnectionString, "Admin User", archiveUserName);
                                }
                            }

                            // ensure archive location is clear
                            if (schedule.Archive && File.Exists(sArchiveDir + result.FileName))
                            {
                                // Only archive runs refuse an existing file of the same name.
                                // Backup-only runs let BACKUP ... WITH FORMAT overwrite the media
                                // in the target file.
                                result.Status = ZALVERO.ArchiveDatabaseTypes.JOBSTATUS.FileError;
                                result.Message = LocRM.GetString("JBSFileError");
                                return result;
                            }
                        }
                    }

                    // First job-log write, while the status is still Active, so the log shows a
                    // running job. Backup later merges the final state into the same row, because
                    // Time does not change.
                    await SetArchiveStatusLog(result, token);
                    // Success is assumed from here; later steps overwrite it on failure.
                    result.Status = ZALVERO.ArchiveDatabaseTypes.JOBSTATUS.Success;

                    CLogIF.WriteDebugLine("Backing up database...");
                    // The BACKUP runs on the archive connection, and the target path is the
                    // server's default backup folder read above.
                    SqlConnectionStringBuilder connectionStringBuilder = new SqlConnectionStringBuilder(archiveConnectionString);
                    connectionStringBuilder.AsynchronousProcessing = true;
                    using (var connection = new SqlConnection(connectionStringBuilder.ConnectionString))
                    {
                        // The database name goes in brackets and the path in an N'' literal, both
                        // pasted into the command text.
                        using (var command = new SqlCommand("BACKUP DATABASE [" + dbName + "] TO DISK = N'" + sArchiveDir + result.FileName + "' WITH FORMAT;", connection))
                        {
                            command.CommandTimeout = 0;         // infinite
                            await connection.OpenAsync();
                            await command.ExecuteNonQueryAsync();

                            // Need to wait for the restore to finish. Otherwise we won't be able to connect to the resulting database.
                            command.CommandText = "SELECT database_id FROM sys.dm_exec_requests WHERE command = 'RESTORE DATABASE' AND database_id = DB_ID('" + dbName + "');";
                            // Polls every 250 ms until sys.dm_exec_requests has no RESTORE
                            // DATABASE request for this database, that is, until the scalar is
                            // null or DBNull. The query runs at least once.
                            bool bRestoring = false;
                            do
                            {
                                object check = await command.ExecuteScalarAsync();
                                bRestoring = !((check == null) || (check is DBNull));
                                await Task.Delay(250);
                            }
                            while (bRestoring);
                        }
                    }

                    // Runs on the application connection once the backup has finished.
                    await ShrinkDatabaseLog(dbName, token);

                    //  now archive the images
                    string sError;
                    // On a zip failure, its status and message become the job result, and the .bak
                    // file already written stays on disk.
                    var eZipStatus = ZipImages(result.ZipFileName, out sError);
                    if (eZipStatus != ZALVERO.ArchiveDatabaseTypes.JOBSTATUS.Success)
                    {
                        result.Status = eZipStatus;
                        result.Message = sError;
                        return result;
                    }
                    if (schedule.OverwriteFile)
                    {
                        // Deletes this schedule's job-log rows with this file name, including the
                        // row written above during this run. Backup's final SetArchiveStatusLog
                        // then finds no match and inserts a fresh row. For overwrite runs the name
                        // is fixed, so rows for earlier copies of the file are removed too.
                        await RemoveArchiveStatusLog(schedule.ScheduleName, result.FileName, token);
                    }
                    if (schedule.Archive)
                    {
                        // A null result (no overlap stored) skips deletion altogether.
                        TimeSpan? from = await GetArchiveOverlap(schedule.ID, token);
                        if (from.HasValue)
                        {
                            // The overlap span is negative, so the cutoff lies before the run
                            // time: an overlap stored 30 days after the base date gives
                            // result.Time minus 30 days. DeleteOldData blocks until the delete
                            // finishes and requires the exclusive lock, which archive runs hold.
                            if (!DeleteOldData(schedule.ScheduleName, result.Time.Add(from.Value)))
                            {
                                // The backup and the zip have already been written; only the
                                // delete step is reported as failed.
                                result.Message = LocRM.GetString("DeleteFailed");
                                result.Status = ZALVERO.ArchiveDatabaseTypes.JOBSTATUS.SQLError;
                            }
                        }
                    }
                    return result;
                }
                catch (SqlException jobSqlEx)           // Primary objective is to ensure archiving is set to 0.
                {
                    // Only SqlException is turned into a result; any other exception leaves
                    // through the outer finally to the caller.
                    CLogIF.WriteEventLogEntry(jobSqlEx.Message, EventLogEntryType.Error, 3003);
                    result.Status = ZALVERO.ArchiveDatabaseTypes.JOBSTATUS.SQLError;
                    result.Message = jobSqlEx.Message;
                    return result;
                }
            }
            finally
            {
                // Clears the flag on the application database. These steps run in order, so an
                // exception from this reset skips the gate release below.
                using (var connection = new SqlConnection(telleraConnectionString))
                {
                    using (var command = new SqlCommand("UPDATE dbo.databaseProperties SET archiving = 0;", connection))
                    {
                        await connection.OpenAsync(token);
                        await command.ExecuteNonQueryAsync(token);
                    }
                }

                // Releases the gate the same way it was taken: an exclusive holder drops the whole
                // lock, and a backup-only run removes its own count.
                if (JobCount.IsLocked)
                {
                    JobCount.ReleaseLock();
                }
                else
                {
                    --JobCount;
                }
            }
        }

        #endregion
        #region Private Methods
        /// <summary>
        /// Load "DefaultPaths.sql" file.
        /// </summary>
        /// <returns>The text of the file or null if an exception is thrown.</returns>
        private string LoadDefaultPathQuery()
        {
            try
            {
                // Reads DefaultPaths.sql beside the entry assembly's executable. A missing file or
                // folder raises an IOException subtype, so it also yields null.
                return File.ReadAllText(Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\DefaultPaths.sql");
            }
            catch (IOException ioe)
            {
                CLogIF.WriteEventLogEntry("ex: " + ioe.Message, EventLogEntryType.Error, 3003);
                return null;
            }
            catch (UnauthorizedAccessException uae)
            {
                CLogIF.WriteEventLogEntry("ex: " + uae.Message, EventLogEntryType.Error, 3003);
                return null;
            }
            catch (SecurityException se)
            {
                CLogIF.WriteEventLogEntry("ex: " + se.Message, EventLogEntryType.Error, 3003);
                return null;
            }
        }

        /// <summary>
        /// MERGE keyed on the schedule ID and an archiveTime within one second either side of
        /// status.Time, so the same run's row is still found if the stored time was rounded.
        /// Matches are updated, otherwise a row is inserted. Returns true when exactly one row is
        /// affected.
        /// </summary>
        private async Task<bool> SetArchiveStatusLog(ZALVERO.ArchiveDatabaseTypes.BackupState status, CancellationToken token)
        {
            using (var archiveConnection = new SqlConnection(archiveConnectionString))
            {
                const string sql = @"MERGE INTO [dbo].[archiveJoblog] AS J USING(SELECT @scheduleId AS scheduleId, @time as scheduleTime) AS S ON J.idArchiveSchedule = S.scheduleId" +
                                                    "    AND J.archiveTime >= DATEADD(second, -1, S.scheduleTime)" +
                                                    "    AND J.archiveTime <= DATEADD(second, 1, S.scheduleTime) WHEN MATCHED THEN" +
                                                    "    UPDATE SET archiveTime = @time, jobStatus = @status, jobResult = @result, archiveFileName = @filename WHEN NOT MATCHED THEN" +
                                                    "    INSERT(idArchiveSchedule, archiveTime, jobStatus, jobResult, archiveFileName)" +
                                                    "    VALUES(@scheduleId, @time, @status, @result, @filename);";
                using (var archiveCommand = new SqlCommand(sql, archiveConnection))
                {
                    archiveCommand.Parameters.AddRange(new SqlParameter[]{
                                                            new SqlParameter("@scheduleId", status.ScheduleId),
                                                            new SqlParameter("@status", (int)status.Status),
                                                            new SqlParameter("@result", status.Message ?? ""),
                                                            new SqlParameter("@filename", status.FileName),
                                                            new SqlParameter("@time", status.Time)});
                    await archiveConnection.OpenAsync(token);
                    return await archiveCommand.ExecuteNonQueryAsync(token) == 1;
                }
            }
        }

        /// <summary>
        /// Finds rows through the schedule's name rather than its ID, joining the log to
        /// archiveSchedule.
        /// </summary>
        private async Task RemoveArchiveStatusLog(string name, string filename, CancellationToken token)
        {
            using (var connection = new SqlConnection(archiveConnectionString))
            {
                const string sql = @"DELETE L FROM dbo.archiveJobLog L JOIN dbo.archiveSchedule S ON L.idArchiveSchedule = S.idArchiveSchedule WHERE scheduleName = @name AND archiveFileName = @filename;";
                using (var command = new SqlCommand(sql, connection))
                {
                    command.Parameters.Add(new SqlParameter("@name", name));
                    command.Parameters.Add(new SqlParameter("@filename", filename));
                    await connection.OpenAsync(token);
                    await command.ExecuteNonQueryAsync(token);
                }
            }
        }

        /// <summary>
        /// archiveOverlap is stored as a datetime offset from the base date. The span returned is
        /// the base date minus that value, so it is zero or negative for values on or after the
        /// base date. No row, or NULL, gives null.
        /// </summary>
        private async Task<TimeSpan?> GetArchiveOverlap(int id, CancellationToken token)
        {
            using (var connection = new SqlConnection(archiveConnectionString))
            {
                const string sql = @"SELECT archiveOverlap FROM dbo.archiveSchedule WHERE idArchiveSchedule = @id;";
                using (var command = new SqlCommand(sql, connection))
                {
                    command.Parameters.Add(new SqlParameter("@id", id));
                    await connection.OpenAsync(token);
                    var o = await command.ExecuteScalarAsync(token);
                    // Example: a stored value 30 days after the base date gives a span of minus 30
                    // days.
                    return o == null || o == DBNull.Value ? (TimeSpan?)null : new DateTime(1900, 1, 1) - (DateTime)o;
                }
            }
        }

        /// <summary>
        /// Switches to the given database and reads its Percent Log Used counter. Below 25, it runs
        /// a TRUNCATEONLY shrink on the file whose name matches '%_log'; in LIKE the underscore
        /// matches any single character. A missing counter row compares as NULL, so no shrink
        /// happens.
        /// </summary>
        private async Task ShrinkDatabaseLog(string database, CancellationToken token)
        {
            CLogIF.WriteDebugLine("Shrink Log file if required.");
            using (SqlConnection connection = new SqlConnection(telleraConnectionString))
            {
                string sql = "USE [" + database + "]; " +
                        "IF (SELECT cntr_value FROM sys.dm_os_performance_counters WHERE counter_name = 'Percent Log Used' AND instance_name = '" + database + "') < 25 " +
                        "BEGIN" +
                        "   DECLARE @fid INT;" +
                        "   SELECT @fid = file_id FROM sys.database_files WHERE name LIKE '%_log';" +
                        "   DBCC SHRINKFILE (@fid, TRUNCATEONLY); " +
                        "END";
                using (SqlCommand command = new SqlCommand(sql, connection))
                {
                    await connection.OpenAsync();
                    // Two-minute limit for the batch, set before it executes.
                    command.CommandTimeout = 120;
                    await command.ExecuteNonQueryAsync();
                }
            }
        }

        /// <summary>
        /// Delete data that was archived off
        /// </summary>
        /// <param name="sScheduleName">The name of the schedule used to perform the delete</param>
        /// <param name="dtDelete">Delete time</param>
        /// <returns>True on success, false on failure</returns>
        private bool DeleteOldData(string sScheduleName, DateTime dtDelete)
        {
            IAsyncResult results;
            string sql, deleteDate = dtDelete.ToString(DATETIME_FORMAT);
            // Callers must hold the exclusive lock; otherwise this returns false without touching
            // the database.
            if (!JobCount.IsLocked)
            {
                return false;
            }
            try
            {
                CLogIF.WriteDebugLine("Deleting archived off data older than " + dtDelete.ToString(CultureInfo.InvariantCulture));
                SqlConnectionStringBuilder connectionStringBuilder = new SqlConnectionStringBuilder(telleraConnectionString);
                // AsynchronousProcessing must be set for BeginExecuteNonQuery below to be allowed
                // on this connection.
                connectionStringBuilder.AsynchronousProcessing = true;

                using (var connection = new SqlConnection(connectionStringBuilder.ConnectionString))
                {
                    using (var command = new SqlCommand("SELECT db_name();", connection))
                    {
                        connection.Open();

                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            reader.Read();
                            String dbName = reader.GetString(0);
                        }

                        #region sql_command
                        // @time is a DATE, so the time part of deleteDate is dropped and rows are
                        // compared with the start of that day. Note rows go before their parent
                        // log rows, found through the join. sensordata is removed 100000 rows at a
                        // time with a one-second pause, until a batch deletes nothing.
                        sql =
                            $@"
                        SET NOCOUNT ON;
                        DECLARE @time AS DATE = '{deleteDate}'

                        DELETE an FROM [dbo].[activitylognotes] an
                        JOIN [dbo].[activitylog] al ON an.idactivitylog = al.idactivitylog
                        WHERE al.activityDateTime < @time

                        DELETE [dbo].[activitylog] WHERE activitydatetime < @time
                        DELETE [dbo].[calibrationhistory] WHERE calibration_date < @time
                        DELETE [dbo].[emaillog] WHERE emaildatetime < @time
                        DELETE [dbo].[smslog] WHERE smsdatetime < @time
                        DELETE [dbo].[passwordrecoveryemails] WHERE expdate < @time

                        DELETE an FROM [dbo].[alarmnotes] an
                        JOIN [dbo].[alarmlog] al ON an.idalarmlog = al.idalarmlog
                        WHERE al.alarmActivationDateTime < @time

                        DELETE [dbo].[alarmlog] WHERE alarmactivationdatetime < @time

                        DELETE TOP (100000) [dbo].[sensordata] WHERE captureTime < @time
                        WHILE @@ROWCOUNT > 0
                        BEGIN
                            WAITFOR DELAY '00:00:01';
                            DELETE TOP (100000) [dbo].[sensordata] WHERE captureTime < @time;
                        END

                        ";

                        command.CommandText = sql;
                        command.CommandTimeout = 0;         // infinite
                        #endregion

                        // Starts the batch asynchronously, then this thread polls for completion
                        // every 250 ms.
                        results = command.BeginExecuteNonQuery();

                        //block until it finishes
                        while (!results.IsCompleted)
                        {
                            Thread.Sleep(250);
                        }

                        //finalize it
                        command.EndExecuteNonQuery(results);
                        CLogIF.WriteDebugLine("Finished deleting Archived off data.");
                    }
                }

                return true;
            }
            catch (SqlException sqle)
            {
                CLogIF.WriteEventLogEntry("ex: " + sqle.Message, EventLogEntryType.Error, 3004);
                return false;
            }
        }

        /// <summary>
        /// use this method to check Admin logins to avoid a possible loop that occurrs using DataConnect.cs
        /// </summary>
        /// <param name="sUser">User name</param>
        /// <param name="sPassword">Password</param>
        /// <returns>True if sUser/sPassword pair are in database AND the user is an admin</returns>
        internal bool CheckAdminLogin(string sUser, string sPassword)
        {
            // The user name is passed as a parameter, with null sent as an empty string. Returns
            // false when there is no row, when admin is NULL, or on an SQL error.
            try
            {
                using (var connection = new SqlConnection(telleraConnectionString))
                {
                    using (var command = new SqlCommand("SELECT userPassword, admin, salt FROM dbo.users WHERE userName = @user;", connection))
                    {
                        command.Parameters.AddWithValue("@user", sUser ?? string.Empty);
                        connection.Open();

                        using (var reader = command.ExecuteReader())
                        {
                            if (!reader.Read() || reader.IsDBNull(1))
                            {
                                return false;
                            }
                            // The given password is hashed with the salt stored for this user,
                            // then compared with the stored hash.
                            string encryptedPassword = Encryption.GetPasswordHash(sPassword, reader.GetString(2));

                            // The admin value is trimmed and uppercased, so " y " passes. The
                            // archive user RunBackup inserts has admin 'A' and does not pass.
                            return reader.GetString(1).Trim().ToUpper() == "Y" && encryptedPassword.Equals(reader.GetString(0));
                        }
                    }
                }
            }
            catch (SqlException sqle)
            {
                CLogIF.WriteEventLogEntry(sqle.Message, EventLogEntryType.Error, 3006);
                return false;
            }
        }

        /// <summary>
        /// With pendingOnly, only schedules whose nextScheduledRun is at or before the server's
        /// GETDATE() are returned; a NULL next run never qualifies. Returns null on an SQL error.
        /// </summary>
        internal List<CScheduleEntry> CurrentSchedule(bool pendingOnly)
        {
            return GetScheduleEntries(pendingOnly);
        }

        /// <summary>
        /// Indicates that an action is currently being perform that should prevent other actions from being taken.
        /// </summary>
        internal bool IsLocked
        {
            // True only while an archive backup or RestoreBackup holds the gate exclusively.
            get { return JobCount.IsLocked; }
        }

        /// <summary>
        /// Fetch the list of job logs from the database.
        /// </summary>
        /// <returns>Returns a list containing all of the job logs, or null on a database error.</returns>
        internal List<CJobLogEntry> Joblog()
        {
            // First collects the name of every database on the archive server, then reads each
            // job-log row with its schedule and marks which archive files exist as databases.
            List<string> backups = new List<string>();
            List<CJobLogEntry> logs = new List<CJobLogEntry>();

            try
            {
                using (var connection = new SqlConnection(archiveConnectionString))
                {
                    using (var command = new SqlCommand("SELECT name FROM sys.databases;", connection))
                    {
                        connection.Open();

                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                string s = reader.GetString(0);
                                if (!backups.Contains(s))
                                {
                                    backups.Add(s);
                                }
                            }
                        }

                        command.CommandText = "SELECT scheduleName, archive, archiveOverlap, archiveTime, jobStatus, archiveFileName, jobResult FROM dbo.archiveJobLog AJL JOIN dbo.archiveSchedule ASD ON AJL.idArchiveSchedule = ASD.idArchiveSchedule;";

                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                bool bArchive = reader.GetBoolean(1);
                                bool bExists = false;
                                // The stored integer is cast straight to JOBSTATUS.
                                ZALVERO.ArchiveDatabaseTypes.JOBSTATUS js = (ZALVERO.ArchiveDatabaseTypes.JOBSTATUS)reader.GetInt32(4);
                                string sFile = String.Empty;
                                DateTime dtArchivedUpto;
                                // NULL overlap becomes DateTime.MinValue. Otherwise the raw stored
                                // archiveOverlap value is passed as-is, not converted to a span.
                                if (reader.IsDBNull(2))
                                {
                                    dtArchivedUpto = DateTime.MinValue;
                                }
                                else
                                {
                                    dtArchivedUpto = reader.GetDateTime(2);
                                }
                                // The file name is read only for successful jobs. Other rows get
                                // an empty name and bExists false.
                                if (js == ZALVERO.ArchiveDatabaseTypes.JOBSTATUS.Success)
                                {
                                    sFile = reader.GetString(5);
                                    // True only for archive jobs whose file name, minus ".bak",
                                    // matches a database name on the server. For example,
                                    // "Nightly" + stamp + ".bak" matches a database named
                                    // "Nightly" + stamp.
                                    bExists = bArchive && backups.Contains(sFile.Remove(sFile.Length - ".bak".Length));
                                }

                                CJobLogEntry jle = new CJobLogEntry(bArchive, js, sFile, reader.GetString(0), dtArchivedUpto, reader.GetDateTime(3), bExists);
                                logs.Add(jle);
                            }
                        }
                    }
                }
                return logs;
            }
            catch (SqlException sqle)
            {
                CLogIF.WriteEventLogEntry(sqle.Message, EventLogEntryType.Error, 3009);
                return null;
            }
        }

        /// <summary>
        /// Restores a backup of the archive database.
        /// </summary>
        /// <param name="sFileName">Name of the backup to restore</param>
        /// <param name="sDatabase">Name of the database to restore into</param>
        /// <returns>True if the database is online and its images were restored, false if otherwise.</returns>
        internal async Task<bool> RestoreArchive(string sFileName, string sDatabase)
        {
            // The image zip name comes from the backup file name: the extension becomes .zip and
            // any directory part is dropped, so "dir\\Nightly.bak" gives "Nightly.zip".
            var sZipName = sFileName.Remove(sFileName.LastIndexOf('.')) + ".zip";
            if (sZipName.Contains("\\"))
            {
                sZipName = sZipName.Remove(0, sZipName.LastIndexOf("\\") + 1);      // Remove directory path
            }
            var telleraBuilder = new SqlConnectionStringBuilder(telleraConnectionString);
            var sDBName = telleraBuilder.InitialCatalog;
            
            string backupDir;
            string dataDir;

            try
            {
                using (var connection = new SqlConnection(telleraConnectionString))
                {
                    // Same path query as RunBackup: column 0 is the server's data folder and
                    // column 2 its backup folder.
                    string queryString = LoadDefaultPathQuery();
                    if (queryString == null)
                    {
                        return false;
                    }
                    using (var command = new SqlCommand(queryString, connection))
                    {
                        await connection.OpenAsync();
                        using (var reader = await command.ExecuteReaderAsync())
                        {
                            await reader.ReadAsync();
                            dataDir = reader.GetString(0) + "\\";
                            backupDir = reader.GetString(2) + "\\";
                        }
                    }
                }

                var connectionStringBuilder = new SqlConnectionStringBuilder(archiveConnectionString);
                connectionStringBuilder.AsynchronousProcessing = true;

                using (var connection = new SqlConnection(connectionStringBuilder.ConnectionString))
                {
                    // RESTORE FILELISTONLY lists the logical files of the first backup set; type D
                    // is the data file and type L is the log file.
                    var results = await connection.QueryAsync<RestoreFile>($"RESTORE FILELISTONLY FROM DISK = @path WITH FILE = 1;", new SqlParameter("@path", backupDir + sFileName));
                    if (results != null)
                    {
                        var dataFile = results.FirstOrDefault(r => r.Type.ToUpperInvariant() == "D").LogicalName;
                        var logFile = results.FirstOrDefault(r => r.Type.ToUpperInvariant() == "L").LogicalName;

                        // MOVE places the files in the server's data folder under the target name,
                        // so database "Archive1" gets "Archive1.mdf" and "Archive1_Log.LDF".
                        // REPLACE overwrites a database of that name, and RECOVERY leaves it
                        // usable. This path does not take the JobCount gate.
                        await connection.NonQueryAsync("RESTORE DATABASE @database FROM DISK = @path WITH RECOVERY, REPLACE, MOVE @dataFile TO @dataPath, MOVE @logFile TO @logPath",
                            new SqlParameter[]
                            {
                                new SqlParameter("@database", sDatabase),
                                new SqlParameter("@path", backupDir + sFileName),
                                new SqlParameter("@dataFile", dataFile),
                                new SqlParameter("@dataPath", dataDir + sDatabase + ".mdf"),
                                new SqlParameter("@logFile", logFile),
                                new SqlParameter("@logPath", dataDir + sDatabase + "_Log.LDF")
                            });
                        // Without overwrite, image files that already exist on disk are kept and
                        // only missing ones are written.
                        var eZipStatus = UnZipImages(sZipName, false);

                        // True only when the restored database reports ONLINE and the images
                        // unpacked successfully.
                        return await connection.ScalarAsync("SELECT state_desc FROM sys.databases WHERE name = @name;", new SqlParameter("@name", sDatabase)) as string == "ONLINE" && eZipStatus == ZALVERO.ArchiveDatabaseTypes.JOBSTATUS.Success;
                    }
                }
            }
            catch (SqlException sqle)
            {
                // Only SqlException is logged and turned into false; other exceptions propagate.
                CLogIF.WriteEventLogEntry(sqle.Message, EventLogEntryType.Error, 3010);
            }

            return false;
        }

        /// <summary>
        /// Restores a backup of the TELLERA database.
        /// </summary>
        /// <param name="sFileName">Name of the backup to restore</param>
        /// <returns>True if the images were restored after the database restore, false if otherwise.</returns>
        internal bool RestoreBackup(string sFileName)
        {
            IAsyncResult results;
            bool bRestoring;
            // Same zip naming as RestoreArchive.
            string sZipName = sFileName.Remove(sFileName.LastIndexOf('.')) + ".zip";
            if (sZipName.Contains("\\"))
            {
                sZipName = sZipName.Remove(0, sZipName.LastIndexOf("\\") + 1);      // Remove directory path
            }

            // Blocks the calling thread, sleeping 500 ms before each timeout check, and gives up
            // after two minutes. The finally below runs only once the lock is held.
            DateTime dtTimeout = DateTime.Now.AddMinutes(2);
            while (false == JobCount.GetLock())
            {
                System.Threading.Thread.Sleep(500);
                if (DateTime.Now > dtTimeout)
                {
                    return false;
                }
            }

            try
            {
                string sDataDir;
                string sBackupDir;
                string sDBName;

                using (var connection = new SqlConnection(telleraConnectionString))
                {
                    // Reads the query file directly, so file errors here are not caught by the
                    // SqlException handler. They still pass through the finally that releases the
                    // lock.
                    string queryString = File.ReadAllText(Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\DefaultPaths.sql");

                    using (var command = new SqlCommand(queryString, connection))
                    {
                        connection.Open();
                        using (var reader = command.ExecuteReader())
                        {
                            reader.Read();
                            sDataDir = reader.GetString(0) + "\\";
                            sBackupDir = reader.GetString(2) + "\\";
                        }

                        command.CommandText = "SELECT db_name();";
                        // The target of the restore is the application database itself, named by
                        // its own connection.
                        sDBName = (string)command.ExecuteScalar();
                    }
                }

                SqlConnectionStringBuilder connectionStringBuilder = new SqlConnectionStringBuilder(archiveConnectionString);
                connectionStringBuilder.AsynchronousProcessing = true;

                using (var connection = new SqlConnection(connectionStringBuilder.ConnectionString))
                {
                    // Run from the archive connection. ROLLBACK IMMEDIATE rolls back open
                    // transactions and disconnects other sessions before the database goes
                    // offline.
                    using (var command = new SqlCommand("ALTER DATABASE [" + sDBName + "] SET offline with rollback immediate;", connection))
                    {
                        connection.Open();
                        command.ExecuteNonQuery();
                        // REPLACE overwrites the existing database. Without MOVE, the files go to
                        // the paths recorded in the backup.
                        command.CommandText = $"RESTORE DATABASE [{sDBName}] FROM DISK = @path WITH REPLACE;";
                        command.CommandTimeout = 0;         // infinite
                        command.Parameters.AddWithValue("@path", sBackupDir + sFileName);

                        //RESTORE NEEDS TO KNOW WHERE TO RESTORE. Using DISK move has resulted in failures

                        results = command.BeginExecuteNonQuery();

                        //block until it finishes
                        while (!results.IsCompleted)
                        {
                            // Blocks the thread with 250 ms sleeps while the restore runs.
                            System.Threading.Thread.Sleep(250);
                        }
                        command.EndExecuteNonQuery(results);

                        // With overwrite, existing image files are deleted and replaced from the
                        // zip.
                        ZALVERO.ArchiveDatabaseTypes.JOBSTATUS eZipStatus = UnZipImages(sZipName, true);

                        command.CommandText = "select database_id FROM sys.dm_exec_requests WHERE command = 'RESTORE DATABASE' AND database_id = DB_ID('" + sDBName + "');";
                        do
                        {
                            System.Threading.Thread.Sleep(250);
                            object check = command.ExecuteScalar();
                            // The sense is reversed from RunBackup: bRestoring becomes true once
                            // no RESTORE DATABASE request is found, and the loop repeats while the
                            // request is still running.
                            bRestoring = ((check == null) || (check is DBNull));
                        }
                        while (!bRestoring);

                        // The result reflects only the image unpack; the database's state is not
                        // queried.
                        return (eZipStatus == ZALVERO.ArchiveDatabaseTypes.JOBSTATUS.Success);
                    }
                }
            }
            catch (SqlException sqle)
            {
                CLogIF.WriteEventLogEntry(sqle.Message, EventLogEntryType.Error, 3011);
                return false;
            }
            finally
            {
                // Runs on every path after the lock was taken, including exceptions that are not
                // caught.
                JobCount.ReleaseLock();
            }
        }

        /// <summary>
        /// Fetch a list of the current schedules.
        /// </summary>
        /// <returns>Returns a list containing all of the schedules, or null on a database error.</returns>
        internal List<CScheduleEntry> Schedule()
        {
            // retrieves all schedule IDs
            return GetScheduleEntries(false);
        }

        /// <summary>
        /// Returns an empty list when no rows match, and null on an SQL error.
        /// </summary>
        private List<CScheduleEntry> GetScheduleEntries(bool pendingOnly)
        {
            List<CScheduleEntry> list = new List<CScheduleEntry>();
            try
            {
                using (var connection = new SqlConnection(archiveConnectionString))
                {
                    using (var command = new SqlCommand(ScheduleEntrySql(pendingOnly), connection))
                    {
                        connection.Open();
                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                list.Add(ReadSchedule(reader));
                            }
                        }
                    }
                }
                return list;
            }

            catch (SqlException sqle)
            {
                CLogIF.WriteEventLogEntry(sqle.Message, EventLogEntryType.Error, 3010);
                return null;
            }
        }

        // retrieves schedule data for a particular schedule name
        private async Task<CScheduleEntry> GetSchedule(string name, CancellationToken token)
        {
            // Returns the first row for the name (the query has no ORDER BY), or null when none
            // matches or the query fails.
            try
            {
                using (var connection = new SqlConnection(archiveConnectionString))
                {
                    using (var command = new SqlCommand(ScheduleEntrySql(false, true), connection))
                    {
                        command.Parameters.Add(new SqlParameter("@name", name));
                        await connection.OpenAsync(token);
                        using (var reader = await command.ExecuteReaderAsync(token))
                        {
                            if (await reader.ReadAsync())
                            {
                                return ReadSchedule(reader);
                            }
                        }
                    }
                }
            }
            catch (SqlException sql)
            {
                CLogIF.WriteEventLogEntry(sql.Message, EventLogEntryType.Error, 3012);
            }
            return null;
        }

        /// <summary>
        /// Column indexes follow the SELECT list in ScheduleEntrySql, so the two must change
        /// together. NULL columns leave whatever the new entry already holds, and the overlap is
        /// read only for archive schedules.
        /// </summary>
        private CScheduleEntry ReadSchedule(SqlDataReader reader)
        {
            CScheduleEntry entry = new CScheduleEntry();
            entry.ID = reader.GetInt32(0);
            entry.ScheduleName = reader.GetString(1);
            entry.Archive = reader.GetBoolean(2);
            if (entry.Archive && !reader.IsDBNull(3))
            {
                entry.ArchiveOverlap = reader.GetDateTime(3);
            }
            if (!reader.IsDBNull(4))
            {
                entry.NextScheduledRun = reader.GetDateTime(4);
            }
            if (!reader.IsDBNull(5))
            {
                entry.ScheduleInterval = reader.GetDateTime(5);
            }
            entry.OverwriteFile = reader.GetBoolean(6);
            return entry;
        }

        private string ScheduleEntrySql(bool pendingOnly, bool scheduleName = false)
        {
            string sql = @"SELECT idArchiveSchedule, scheduleName, archive, archiveOverlap, nextScheduledRun, scheduleInterval, overwriteFile FROM dbo.archiveSchedule";
            if (pendingOnly)
            {
                sql += " WHERE nextScheduledRun <= GETDATE()";
            }
            if (scheduleName)
            {
                sql += pendingOnly ? " " : " WHERE ";
                sql += " scheduleName = @name";
            }
            return sql + ";";
        }

        /// <summary>
        /// Creates a new or modifies an existing schedule record.
        /// </summary>
        /// <param name="ScheduleEntry">A schedule returned from the database.</param>
        /// <returns>True if the schedule is successfully created or updated, false if otherwise.</returns>
        internal bool UpdateSchedule(CScheduleEntry ScheduleEntry)
        {
            string interval = String.Empty;
            string overlapDate = String.Empty;
            try
            {
                // DateTime.MinValue means "not set". An unset value, or any overlap on a
                // non-archive schedule, is written as NULL on update and left out of the column
                // list on insert.
                if (ScheduleEntry.Archive && ScheduleEntry.ArchiveOverlap != DateTime.MinValue)
                {
                    overlapDate = ScheduleEntry.ArchiveOverlap.ToString(DATETIME_FORMAT);
                }
                if (ScheduleEntry.ScheduleInterval != DateTime.MinValue)
                {
                    interval = ScheduleEntry.ScheduleInterval.ToString(CSQLProcessor.DATETIME_FORMAT);
                }

                using (var connection = new SqlConnection(archiveConnectionString))
                {
                    string str;
                    // A positive ID updates that row; zero or a negative ID inserts a new
                    // schedule.
                    if (ScheduleEntry.ID > 0)
                    {
                        // Only the name is a parameter. The flags and dates are pasted into the
                        // text as '1'/'0' and DATETIME_FORMAT literals.
                        str = "UPDATE dbo.archiveSchedule SET scheduleName = @name, archive = " + (ScheduleEntry.Archive ? '1' : '0') + ",  archiveOverlap = ";
                        if (String.IsNullOrEmpty(overlapDate))
                        {
                            str += "NULL";
                        }
                        else
                        {
                            str += "'" + overlapDate + "'";
                        }
                        str += ", nextScheduledRun = '" + ScheduleEntry.NextScheduledRun.ToString(DATETIME_FORMAT) + "', scheduleInterval = ";

                        if (ScheduleEntry.ScheduleInterval == DateTime.MinValue)
                        {
                            str += "NULL";
                        }
                        else
                        {
                            str += "'" + interval + "'";
                        }
                        str += ", overwriteFile = " + (ScheduleEntry.OverwriteFile ? '1' : '0');
                        str += " WHERE idArchiveSchedule = " + ScheduleEntry.ID.ToString() + ";";
                    }
                    else
                    {
                        string values;
                        // Columns for unset values are omitted, so the table supplies their
                        // values.
                        str = "INSERT INTO dbo.archiveSchedule (scheduleName, archive";
                        values = ") VALUES (@name," + (ScheduleEntry.Archive ? '1' : '0');
                        if (!String.IsNullOrEmpty(overlapDate))
                        {
                            str += ", archiveoverlap";
                            values += ", '" + overlapDate + "'";
                        }
                        str += ", nextScheduledRun";
                        values += ", '" + ScheduleEntry.NextScheduledRun.ToString(DATETIME_FORMAT) + "'";
                        if (!String.IsNullOrEmpty(interval))
                        {
                            str += ", scheduleInterval";
                            values += ", '" + interval + "'";
                        }
                        str += ", overwriteFile";
                        values += ", " + (ScheduleEntry.OverwriteFile ? "1" : "0");

                        // Example: an archive schedule with an overlap but no interval gives
                        // "INSERT INTO dbo.archiveSchedule (scheduleName, archive, archiveoverlap,
                        // nextScheduledRun, overwriteFile) VALUES (@name,1, '<overlap>', '<next>',
                        // 0);".
                        str += values + ");";
                    }

                    using (var command = new SqlCommand(str, connection))
                    {
                        command.Parameters.AddWithValue("@name", ScheduleEntry.ScheduleName ?? string.Empty);
                        connection.Open();
                        command.ExecuteNonQuery();
                    }
                }
                return true;
            }
            catch (SqlException sqle)
            {
                CLogIF.WriteEventLogEntry(sqle.Message, EventLogEntryType.Error, 3020);
                return false;
            }
        }

        internal async Task<bool> UpdateScheduleTime(int idArchiveSchedule, CancellationToken token)
        {
            try
            {
                using (var connection = new SqlConnection(archiveConnectionString))
                {
                    // The interval is stored as a datetime offset from the base date. An interval
                    // one day after the base date puts the next run 24 hours after the server's
                    // current time. A NULL interval clears the next run, so pending lookups skip
                    // the schedule from then on.
                    string sql = "UPDATE dbo.archiveSchedule SET nextScheduledRun = CASE WHEN scheduleInterval IS NULL THEN NULL ELSE GETDATE() + (scheduleInterval - '1900-01-01 00:00:00') END WHERE idArchiveSchedule = @id";
                    using (var command = new SqlCommand(sql, connection))
                    {
                        command.Parameters.Add(new SqlParameter("@id", idArchiveSchedule));
                        await connection.OpenAsync(token);
                        // True when the row exists and was updated; false for an unknown ID or on
                        // an SQL error.
                        return await command.ExecuteNonQueryAsync(token) > 0;
                    }
                }
            }
            catch (SqlException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 3021);
                return false;
            }
        }

        private ZALVERO.ArchiveDatabaseTypes.JOBSTATUS ZipImages(string sZipName, out string sError)
        {
            string name;
            string tblSite = string.Empty;
            string tblGroup = string.Empty;
            string tblGrid = string.Empty;
            try
            {
                // See if Zip already exists
                if (File.Exists(DataPaths.AppData + "ImageBackup\\" + sZipName))
                {
                    // Any earlier zip with this name is deleted, so the archive holds only this
                    // run's images.
                    File.Delete(DataPaths.AppData + "ImageBackup\\" + sZipName);
                }

                // Reads the image paths of three tables. Only files present on disk are added, and
                // each table's files go into one folder inside the zip.
                using (ZipFile zip = new ZipFile(DataPaths.AppData + "ImageBackup\\" + sZipName))
                {
                    using (var connection = new SqlConnection(telleraConnectionString))
                    {
                        using (var command = new SqlCommand("SELECT siteImagePath FROM dbo.sites WHERE siteImagePath IS NOT NULL;", connection))
                        {
                            connection.Open();
                            using (var reader = command.ExecuteReader())             // Fill Site Image files
                            {
                                while (reader.Read())
                                {
                                    name = reader.GetString(0);
                                    // The first existing path of each table fixes that table's
                                    // folder: the part after productFldr, up to the last
                                    // backslash. For "...\\" + productFldr +
                                    // "Images\\Sites\\a.png" this gives "Images\\Sites". Later
                                    // files of the same table reuse it, whatever their own path.
                                    if (File.Exists(name))
                                    {
                                        if (tblSite == string.Empty)
                                        {
                                            tblSite = name;     // Only need one file name from each table
                                            if (tblSite.ToUpper(CultureInfo.InvariantCulture).Contains(productFldr))
                                            {
                                                tblSite = tblSite.Substring(tblSite.ToUpper(CultureInfo.InvariantCulture).IndexOf(productFldr) + productFldr.Length);
                                                tblSite = tblSite.Remove(tblSite.LastIndexOf("\\"));
                                            }
                                            else
                                            {
                                                // The ArgumentException is caught below and turns
                                                // the job into a FileError.
                                                throw new ArgumentException("Unexpected Site image path pattern. Web code and Config Utility code are out of sync; contact ZALVERO Support.");
                                            }
                                        }
                                        zip.AddFile(name, tblSite);
                                    }
                                }
                            }
                            command.CommandText = "SELECT mapImagePath FROM dbo.grid WHERE mapImagePath IS NOT NULL;";
                            using (var reader = command.ExecuteReader())             // Fill Map Image files
                            {
                                while (reader.Read())
                                {
                                    name = reader.GetString(0);
                                    if (File.Exists(name))
                                    {
                                        if (tblGrid == string.Empty)
                                        {
                                            tblGrid = name;     // Only need one file name from each table
                                            if (tblGrid.ToUpper(CultureInfo.InvariantCulture).Contains(productFldr))
                                            {
                                                tblGrid = tblGrid.Substring(tblGrid.ToUpper(CultureInfo.InvariantCulture).IndexOf(productFldr) + productFldr.Length);
                                                tblGrid = tblGrid.Remove(tblGrid.LastIndexOf("\\"));
                                            }
                                            else
                                            {
                                                throw new ArgumentException("Unexpected Grid image path pattern. Web code and Config Utility code are out of sync; contact ZALVERO Support.");
                                            }
                                        }
                                        zip.AddFile(name, tblGrid);
                                    }
                                }
                            }
                            command.CommandText = "SELECT logicalGroupImagePath FROM dbo.logicalgroups WHERE logicalGroupImagePath IS NOT NULL;";
                            using (var reader = command.ExecuteReader())             // Fill Sensor Group Image files
                            {
                                while (reader.Read())
                                {
                                    name = reader.GetString(0);
                                    if (File.Exists(name))
                                    {
                                        if (tblGroup == string.Empty)
                                        {
                                            tblGroup = name;     // Only need one file name from each table
                                            if (tblGroup.ToUpper(CultureInfo.InvariantCulture).Contains(productFldr))
                                            {
                                                tblGroup = tblGroup.Substring(tblGroup.ToUpper(CultureInfo.InvariantCulture).IndexOf(productFldr) + productFldr.Length);
                                                tblGroup = tblGroup.Remove(tblGroup.LastIndexOf("\\"));
                                            }
                                            else
                                            {
                                                throw new ArgumentException("Unexpected Sensor Group image path pattern. Web code and Config Utility code are out of sync; contact ZALVERO Support.");
                                            }
                                        }
                                        zip.AddFile(name, tblGroup);
                                    }
                                }
                            }
                        }
                    }
                    // Saved once, after all three tables; an exception before this point leaves no
                    // new zip written.
                    zip.Save();
                }
                sError = string.Empty;
                return ZALVERO.ArchiveDatabaseTypes.JOBSTATUS.Success;
            }
            catch (System.ArgumentException ae)
            {
                CLogIF.WriteEventLogEntry(ae.Message, EventLogEntryType.Error, 3022);
                sError = String.Format(LocRM.GetString("ZipImageFail"), ae.Message);
                return ZALVERO.ArchiveDatabaseTypes.JOBSTATUS.FileError;
            }
            catch (System.IO.DirectoryNotFoundException dnfe)
            {
                CLogIF.WriteEventLogEntry(dnfe.Message, EventLogEntryType.Error, 3022);
                sError = String.Format(LocRM.GetString("ZipImageFail"), dnfe.Message);
                return ZALVERO.ArchiveDatabaseTypes.JOBSTATUS.FileError;
            }
            catch (System.IO.IOException ioe)
            {
                CLogIF.WriteEventLogEntry(ioe.Message, EventLogEntryType.Error, 3022);
                sError = String.Format(LocRM.GetString("ZipImageFail"), ioe.Message);
                return ZALVERO.ArchiveDatabaseTypes.JOBSTATUS.FileError;
            }
            catch (SqlException sqle)
            {
                CLogIF.WriteEventLogEntry(sqle.Message, EventLogEntryType.Error, 3022);
                sError = String.Format(LocRM.GetString("ZipImageFail"), sqle.Message);
                return ZALVERO.ArchiveDatabaseTypes.JOBSTATUS.SQLError;
            }
            catch (UnauthorizedAccessException uae)
            {
                CLogIF.WriteEventLogEntry(uae.Message, EventLogEntryType.Error, 3022);
                sError = String.Format(LocRM.GetString("ZipImageFail"), uae.Message);
                return ZALVERO.ArchiveDatabaseTypes.JOBSTATUS.FileError;
            }
        }

        private ZALVERO.ArchiveDatabaseTypes.JOBSTATUS UnZipImages(string sZipName, bool bOverwrite)
        {
            // Entries are extracted under productFldr in the all-users profile folder, keeping the
            // folder names ZipImages gave them.
            string sFolder = Environment.ExpandEnvironmentVariables("%AllUsersProfile%") + "\\" + productFldr;          // Where to store files
            try
            {
                using (ZipFile zip = new ZipFile(DataPaths.AppData + "ImageBackup\\" + sZipName))      // Zip file to read
                {
                    // An entry whose file is missing on disk is always written. An existing file
                    // is replaced only when bOverwrite is set; otherwise it is left alone.
                    foreach (string tmp in zip.EntryFileNames)
                    {
                        // See if Image file already exists overwrite it.
                        if (File.Exists(sFolder + tmp))
                        {
                            // Replace image file with same name
                            if (bOverwrite)
                            {
                                // The existing file is deleted first, so the extract does not run
                                // into it.
                                File.Delete(sFolder + tmp);
                                zip[tmp].Extract(sFolder);      // extract it
                            }
                        }
                        else
                        {
                            zip[tmp].Extract(sFolder);      // Write file.  Image did not exist before
                        }
                    }
                }
                // Success also covers a zip in which every entry was skipped.
                return ZALVERO.ArchiveDatabaseTypes.JOBSTATUS.Success;
            }
            catch (System.ArgumentException ae)
            {
                CLogIF.WriteEventLogEntry(ae.Message, EventLogEntryType.Error, 3023);
                return ZALVERO.ArchiveDatabaseTypes.JOBSTATUS.FileError;
            }

            catch (System.IO.DirectoryNotFoundException dnfe)
            {
                CLogIF.WriteEventLogEntry(dnfe.Message, EventLogEntryType.Error, 3023);
                return ZALVERO.ArchiveDatabaseTypes.JOBSTATUS.FileError;
            }

            catch (System.IO.IOException ioe)
            {
                CLogIF.WriteEventLogEntry(ioe.Message, EventLogEntryType.Error, 3023);
                return ZALVERO.ArchiveDatabaseTypes.JOBSTATUS.FileError;
            }

            catch (UnauthorizedAccessException uae)
            {
                CLogIF.WriteEventLogEntry(uae.Message, EventLogEntryType.Error, 3023);
                return ZALVERO.ArchiveDatabaseTypes.JOBSTATUS.FileError;
            }
        }
        #endregion
    }
}
