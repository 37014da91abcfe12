/*
 * Runs a background polling loop that sets up a middleware updater from licence and database data,
 * then periodically checks for changes, pushes sensor data and resyncs. Initialize reads the
 * connection string and arms a one-shot timer whose callback, DoWork, opens a fresh database
 * context on each tick and rearms the timer only once its work has finished, so ticks never
 * overlap. Until setup succeeds, each tick retries GetMiddlewareUpdaterConfig, which validates
 * licences, tests the database, loads or registers the app status and builds MwUpdater. After
 * that, ticks run the check, update and sync steps on a counter schedule. The wrapper methods log
 * and swallow a fixed set of database and network exceptions and return false instead, which
 * raises ErrorCounter and lengthens the delay before the next tick.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;

using Selmetra.Diagnostics;

using TELLERA.MobileApp.DataAccess;
using TELLERA.MobileApp.Logic;
using TELLERA.MobileApp.WebAccess;
using TELLERA.MobileApp.PPS;


internal class MiddlewareSyncWorker : IDisposable
{
    /// <summary>
    /// Timer due times in milliseconds: the next tick waits one minute while ErrorCounter is below
    /// 3, and ten minutes otherwise.
    /// </summary>
    private const int OneMinute = 60000;
    private const int TenMinutes = 600000;

    /// <summary>
    /// Null until GetMiddlewareUpdaterConfig succeeds in building it; CheckChangesAsync and
    /// MiddlewareSyncAsync dereference it without a check, so they must only run after setup.
    /// </summary>
    private MiddlewareUpdater MwUpdater { get; set; }
    private Timer Timer { get; set; }
    /// <summary>
    /// Only ticks after setup increment it, and its multiples of 10, 240 and 1440 decide which
    /// extra steps a tick runs.
    /// </summary>
    private int Counter { get; set; }    // Timer counter.
    private int ErrorCounter { get; set; }    // Timer errors counter. Resets on successful iteration.
    /// <summary>
    /// It becomes true only when the whole setup chain, including the first sync, returns true;
    /// Stop clears it.
    /// </summary>
    private bool InProgress { get; set; } // Denotes whether the middleware updater has been initialised.
    private string DbConnStr { get; set; }    // Db connection string.
    private bool disposedValue = false;   // To detect redundant calls

    /// <summary>
    /// Initialises the counters and starts the polling timer.
    /// </summary>
    public void Initialize()
    {
        Counter = 0;
        ErrorCounter = 0;
        InProgress = false;
        DbConnStr = ConfigurationManager.ConnectionStrings["TelleraAppContext"].ConnectionString;

        // Due time 1000 ms with an infinite period fires DoWork exactly once; DoWork rearms the
        // timer itself at its end.
        Timer = new Timer(new TimerCallback(DoWork), null, 1000, Timeout.Infinite);
    }


    /// <summary>
    /// Stops the polling timer.
    /// </summary>
    public void Stop()
    {
        if (this.Timer != null)
        {
            // Parking the timer before disposing it keeps it from firing again; setting the field
            // to null makes the rearm call at the end of DoWork do nothing if an iteration is
            // still running.
            this.Timer.Change(Timeout.Infinite, Timeout.Infinite);
            this.Timer.Dispose();
            this.Timer = null;
        }

        InProgress = false;
        SelmetraDiagnostics.Write("Service stopped.", EventLogEntryType.Information);
    }


    /// <summary>
    /// Queries the database to get the middleware configuration and uses it to instantiate the middleware updater object.
    /// </summary>
    /// <param name="ansaDbContext"></param>
    /// <returns></returns>
    private async Task<bool> GetMiddlewareUpdaterConfig(TelleraAppContext ansaDbContext)
    {
        SelmetraDiagnostics.Information("Retrieving middleware configuration from database.", false);

        try
        {
            // The steps run in order (licence, database connection, stored or newly registered
            // status, enabled flag), and any failed step logs an error and falls through to return
            // false.
            if (await ValidateLicences(ansaDbContext))
            {
                SelmetraDiagnostics.Information("Service Validation Success", false);

                if (ansaDbContext.TestConnection())
                {
                    SelmetraDiagnostics.Information("Testing Database Connection...Success", false);
                    SystemAppStatus systemAppStatus = MiddlewareUpdater.GetMiddlewareConfiguration(ansaDbContext);

                    if (systemAppStatus == null)
                    {
                        // When no status is stored, registration is attempted; a null result here
                        // leads to the error branch below.
                        systemAppStatus = await RegisterSystem(ansaDbContext);
                    }

                    if (systemAppStatus != null)
                    {
                        SelmetraDiagnostics.Information("Start up registered.", false);
                        SelmetraDiagnostics.Information("APP Id: " + systemAppStatus.TargetUrl, false);
                        SelmetraDiagnostics.Information("Client Id: " + systemAppStatus.AppId, false);

                        if (systemAppStatus.Enabled)
                        {
                            // Basic authentication is built from the status's AppId and AppKey,
                            // the same key pair that RegisterSystem generates and stores.
                            var middlewareApiSettings = new HttpRest(AuthenticationType.Basic)
                            {
                                Authentication = AuthenticationType.Basic,
                                AuthDetail = HttpRest.GetBasicAuthKey(systemAppStatus.AppId, systemAppStatus.AppKey),
                                ApiVersion = "1.0.0a",
                                IsApiVersionDefined = false
                            };
                            var middlewareApi = new MiddlewareApi(systemAppStatus.AppId, systemAppStatus.TargetUrl, middlewareApiSettings);
                            MwUpdater = new MiddlewareUpdater(middlewareApi);

                            SelmetraDiagnostics.Information("Status: Correctly Initialized.", false);
                            // Setup is reported as successful only if this first full sync also
                            // succeeds; otherwise the next tick repeats the entire setup.
                            return await MiddlewareSyncAsync(ansaDbContext);
                        }
                        else
                        {
                            SelmetraDiagnostics.Error("Middleware Updater not enabled in Database. Updates will be ignored.", true);
                        }
                    }
                    else
                    {
                        SelmetraDiagnostics.Error("Unable to initialise the middleware updater from the Middleware API. Updates will be ignored.", true);
                    }
                }
                else
                {
                    // The connection string is masked first, so no password reaches the log.
                    SelmetraDiagnostics.Error(string.Format("Unable To Connect to the Database. Configuration attempted on: {0}", MaskConnectionString(DbConnStr)), true);
                }
            }
            else
            {
                SelmetraDiagnostics.Error("Service validation failed. Updates will be ignored.", true);
            }
        }
        catch (System.Data.Entity.Core.EntityException ex)
        {
            SelmetraDiagnostics.Error("Unable to retrieve the middleware configuration: " + ex.Message, true);
        }
        catch (System.Net.WebException ex) // Catches middleware unavailability conditions
        {
            SelmetraDiagnostics.Error("Unable to update sensor polling check for changes: " + ex.Message, true);
        }
        catch (InvalidOperationException ex) // Reliability: Catches accessing db when a connection exists
        {
            SelmetraDiagnostics.Error("Unable to update middleware: " + ex.Message, true);
        }
        catch (System.Data.SqlClient.SqlException ex) // Catches actual unavailability conditions
        {
            SelmetraDiagnostics.Error("Unable to connect to the database: " + ex.Message, true);
        }

        return false;
    }


    /// <summary>
    /// Removes passwords from a connection string before it is logged.
    /// </summary>
    /// <param name="connectionString"></param>
    /// <returns></returns>
    private static string MaskConnectionString(string connectionString)
    {
        try
        {
            // DbConnectionStringBuilder parses key=value pairs. An Entity Framework string nests
            // the ADO.NET string under "provider connection string", so that value is masked
            // recursively before the outer keys are cleaned.
            var builder = new System.Data.Common.DbConnectionStringBuilder { ConnectionString = connectionString };
            if (builder.ContainsKey("provider connection string"))
            {
                builder["provider connection string"] = MaskConnectionString(builder["provider connection string"] as string);
            }

            // Both the long and the short password keys are removed; the builder matches keys
            // without regard to case. For example, "Server=s;Pwd=p" comes back holding only the
            // server entry.
            builder.Remove("password");
            builder.Remove("pwd");
            return builder.ConnectionString;
        }
        catch (ArgumentException)
        {
            // An unparseable string yields an empty string, so none of it is logged.
            return string.Empty;
        }
    }


    /// <summary>
    /// Validates the licence against the number of active sensors.
    /// </summary>
    /// <param name="ansaDbContext"></param>
    /// <returns></returns>
    private async Task<bool> ValidateLicences(TelleraAppContext ansaDbContext)
    {
        // The active sensor count is read from the database first and then checked against the
        // licence off the calling thread.
        var activeSensorCount = await ansaDbContext.GetActiveSensorCount();
        return await Task.Run(() => new LicenseManager().Validate(activeSensorCount));
    }

    private async Task<SystemAppStatus> RegisterSystem(TelleraAppContext ansaDbContext)
    {
        // The registration settings come from the licence manager; null means nothing can be
        // registered, and the method returns null.
        var config = await Task.Run(() => new LicenseManager().GetRegistrationConfig());
        if (config != null)
        {
            string appId = config.CurrentLicenseId;
            // A fresh random GUID serves as the app key on each registration attempt.
            string appKey = Guid.NewGuid().ToString();

            var systemAppStatus = new SystemAppStatus
            {
                AppId = appId,
                Enabled = true,
                TargetUrl = config.Credentials.Domain.Trim().TrimEnd('/') + "/middleware/api/",
                AppKey = appKey
            };

            // The status is returned only if the updater reports that registration succeeded;
            // otherwise the caller receives null.
            bool registerResult = await MiddlewareUpdater.RegisterSystem(ansaDbContext, config, systemAppStatus);
            if (registerResult)
            {
                return systemAppStatus;
            }
        }

        return null;
    }


    /// <summary>
    /// Checks for Db changes.
    /// </summary>
    /// <param name="ansaDbContext"></param>
    /// <returns></returns>
    public async Task<bool> CheckChangesAsync(TelleraAppContext ansaDbContext)
    {
        SelmetraDiagnostics.Information("Sensor polling check for changes start: " + DateTime.UtcNow.ToString("o"), false);
        var result = false;

        try
        {
            // A caught exception leaves result false, which DoWork treats as a failed tick.
            result = await this.MwUpdater.CheckChanges(ansaDbContext);
        }
        catch (System.Data.Entity.Core.EntityException ex)
        {
            LogErrors("Unable to complete the sensor polling check for changes: ", ex);
        }
        catch (System.Data.SqlClient.SqlException ex) // Catches actual unavailability conditions
        {
            LogErrors("Unable to complete the sensor polling check for changes: ", ex);
        }
        catch (System.Net.WebException ex) // Catches middleware unavailability conditions
        {
            LogErrors("Unable to update sensor polling check for changes: ", ex);
        }
        catch (InvalidOperationException ex) // Reliability: Catches accessing db when a connection exists
        {
            LogErrors("Unable to update middleware: ", ex);
        }

        SelmetraDiagnostics.Information("Sensor polling check for changes end: " + DateTime.UtcNow.ToString("o"), false);
        return result;
    }


    /// <summary>
    /// Runs the middleware sync, including exception handling.
    /// </summary>
    /// <returns></returns>
    public async Task<bool> MiddlewareSyncAsync(TelleraAppContext ansaDbContext)
    {
        SelmetraDiagnostics.Information("Middleware updater start: " + DateTime.UtcNow.ToString("o"), false);
        // Starts as false, so an exception caught below returns false. Caught sync errors add to
        // ErrorCounter and block setup.
        var result = false;

        try
        {
            result = await this.MwUpdater.MiddlewareSync(ansaDbContext);
        }
        catch (System.Data.Entity.Core.EntityException ex)
        {
            LogErrors("Unable to complete the sensor polling check for changes: ", ex);
        }
        catch (System.Data.SqlClient.SqlException ex) // Catches actual unavailability conditions
        {
            LogErrors("Unable to complete the sensor polling check for changes: ", ex);
        }
        catch (System.Net.WebException ex) // Catches middleware unavailability conditions
        {
            LogErrors("Unable to update sensor polling check for changes: ", ex);
        }
        catch (InvalidOperationException ex) // Reliability: Catches accessing db when a connection exists
        {
            LogErrors("Unable to update middleware: ", ex);
        }

        SelmetraDiagnostics.Information("Middleware updater end: " + DateTime.UtcNow.ToString("o"), false);
        return result;
    }


    /// <summary>
    /// Runs the periodic update routine, including exception handling.
    /// </summary>
    /// <param name="func"></param>
    /// <returns></returns>
    public async Task<bool> RunLoggedAsync(TelleraAppContext ansaDbContext, Func<TelleraAppContext, Task<bool>> func)
    {
        SelmetraDiagnostics.Information("Update routine start: " + DateTime.UtcNow.ToString("o"), false);
        var result = false;

        try
        {
            // DoWork passes MwUpdater.UpdateSensorData here, so it gets the same logging and
            // exception handling as the other steps.
            result = await func(ansaDbContext);
        }
        catch (System.Data.Entity.Core.EntityException ex)
        {
            LogErrors("Unable to complete the sensor polling check for changes: ", ex);
        }
        catch (System.Data.SqlClient.SqlException ex) // Catches actual unavailability conditions
        {
            LogErrors("Unable to complete the sensor polling check for changes: ", ex);
        }
        catch (System.Net.WebException ex) // Catches middleware unavailability conditions
        {
            LogErrors("Unable to update sensor polling check for changes: ", ex);
        }
        catch (InvalidOperationException ex) // Reliability: Catches accessing db when a connection exists
        {
            LogErrors("Unable to update middleware: ", ex);
        }

        SelmetraDiagnostics.Information("Update routine end: " + DateTime.UtcNow.ToString("o"), false);
        return result;
    }


    /// <summary>
    /// Logs exceptions.
    /// </summary>
    /// <param name="msg"></param>
    /// <param name="ex"></param>
    private void LogErrors(string msg, Exception ex)
    {
        SelmetraDiagnostics.Error(msg + ex.Message, true);
        // Walks the whole inner-exception chain and logs one line per level; for example, a
        // wrapper around a SQL error produces two error entries.
        while (ex.InnerException != null)
        {
            ex = ex.InnerException;
            SelmetraDiagnostics.Error("Inner Exception: " + ex.Message, true);
        }
    }


    /// <summary>
    /// Timer callback.
    /// </summary>
    /// <param name="state"></param>
    private async void DoWork(object state)
    {
        // A new context is created on each tick and disposed before the timer is rearmed.
        using (var ansaDbContext = new TelleraAppContext(DbConnStr))
        {
            if (!this.InProgress)
            {
                this.InProgress = await GetMiddlewareUpdaterConfig(ansaDbContext);
                // A failed setup counts as an error, so after three failed attempts setup is
                // retried every ten minutes.
                this.ErrorCounter = this.InProgress ? 0 : this.ErrorCounter + 1;
            }
            else
            {
                this.Counter++;
                // Each step is gated on the previous one's result. At Counter 240, for example,
                // the sensor update runs only if the change check succeeded, and the sync runs
                // only if the update succeeded, because 240 is also a multiple of 10.
                var result = await CheckChangesAsync(ansaDbContext);

                if (this.Counter % 10 == 0 && result)
                {
                    result = await RunLoggedAsync(ansaDbContext, this.MwUpdater.UpdateSensorData);
                }

                if (this.Counter % 240 == 0 && result)
                {
                    result = await MiddlewareSyncAsync(ansaDbContext);
                }

                // Validate licences
                if (this.Counter % 1440 == 0)
                {
                    // A failed licence check returns before the rearm at the end, so the one-shot
                    // timer is not rescheduled and polling stops.
                    if (!await ValidateLicences(ansaDbContext))
                    {
                        return;
                    }

                    SelmetraDiagnostics.Information("Service Validation Success", false);
                }

                // result holds the last step that ran; the licence check does not affect it.
                this.ErrorCounter = result ? 0 : this.ErrorCounter + 1;
            }
        }

        // Schedule the next iteration.
        this.Timer?.Change(ErrorCounter < 3 ? OneMinute : TenMinutes, Timeout.Infinite);
    }


    /// <summary>
    /// Dispose pattern.
    /// </summary>
    /// <param name="disposing"></param>
    protected virtual void Dispose(bool disposing)
    {
        // disposedValue makes repeated Dispose calls harmless; unlike Stop, this path leaves
        // InProgress unchanged and writes no log entry.
        if (!this.disposedValue)
        {
            if (disposing)
            {
                if (this.Timer != null)
                {
                    this.Timer.Change(Timeout.Infinite, Timeout.Infinite);
                    this.Timer.Dispose();
                    this.Timer = null;
                }
            }

            disposedValue = true;
        }
    }


    /// <summary>
    /// Dispose pattern.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
    }
}
