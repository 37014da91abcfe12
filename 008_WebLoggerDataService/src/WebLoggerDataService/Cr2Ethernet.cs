using System;
using System.IO;
using System.Threading;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Resources;
using System.Xml;
using System.Globalization;

using ZALVERO.WebLogDatabaseTypes;
using ServiceLogging;
using TELLERA.FeatureService;

namespace WebLoggerDataService
{
    /// <summary>
    /// Ethernet device poller
    /// public for interface dll
    /// </summary>
    public class Cr2Ethernet : IDisposable
    {
        /// <summary>
        /// Is the license enabled
        /// True if enabled
        /// False if not
        /// </summary>
        private bool _license;

        /// <summary>
        /// Collections of Monitors
        /// DeviceState is the internal class defined below
        /// Int specifies the index of the control device
        /// DeviceState is the data for that control device
        /// </summary>
        private ConcurrentDictionary<int, Cr2Ethernet.DeviceState> _monitors;

        /// <summary>
        /// This keeps a copy of the current system culture so that the
        /// culture can be set to that, rather than the default to the service.
        /// </summary>
        private CultureInfo _systemCulture;

        /// <summary>
        /// Handler for forwarding data messages
        /// </summary>
        private DataHandler _reporter;

        /// <summary>
        /// Database table prefix info used for this instance of parallel data acquisition.
        /// </summary>
        private string _tablePrifix;

        /// <summary>
        /// Disposed objects cannot be reused how ever every method can be called.
        /// This is to prevent calling Dispose twice and causing problems.  It also
        /// keeps code from using a disposed object resulting in a crash.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Sized to 64 KiB plus 16 bytes of headroom; nothing in this class reads or writes it.
        /// </summary>
        private byte[] _buffer = new byte[65536 + 16];

        /// <summary>
        /// Historical reference for comms failure logging
        /// </summary>
        private int _cCommsFailureThreshold = 5;

        /// <summary>
        /// Historical reference for deadDevice logging
        /// </summary>
        private int _cDeadDeviceThreshold = 7;

        /// <summary>
        /// only allow one thread to actually run at a time for the monitors 
        /// </summary>
        private AutoResetEvent _autoMonitorRunning = new AutoResetEvent(true);

        /// <summary>
        /// Collection of threads to be run
        /// Int is the device key and Thread is what it will run
        /// </summary>
        private ConcurrentDictionary<int, Thread> _monitorThreads = new ConcurrentDictionary<int, Thread>();

        /// <summary>
        /// this local is the time slot timer, and how often we check the devices for due actions
        /// </summary>
        private System.Timers.Timer _timerTimeslot = new System.Timers.Timer();

        /// <summary>
        /// This is the daily timer which flags every monitor for a refresh
        /// </summary>
        private Timer _timerDst;

        /// <summary>
        /// Resource manager for this file
        /// </summary>
        private ResourceManager _resourceManager;

        /// <summary>
        /// Number of consecutive errors before the connection is verified again.
        /// </summary>
        private int RetryCount = 10;

        /// <summary>
        /// public constructor for the server interface
        /// </summary>
        /// <param name="reporter">handler for forwarding data messages</param>
        /// <param name="tableprefix">database table prefix</param>
        internal Cr2Ethernet(DataHandler reporter, string tableprefix)
        {
            // Resource names are looked up through ResourceStrings by number, so the numbers here
            // must match the entries it holds.
            this._resourceManager = new ResourceManager(ResourceStrings.Get(29438), typeof(Cr2Ethernet).Assembly);

            // The file checked for existence and the file opened are fetched by different resource
            // numbers, so the check only guards the open if both resolve to the same name.
            if (File.Exists(AppPaths.ReportFolderPath + ResourceStrings.Get(29208)) == true)
            {
                using (FileStream file = File.Open(AppPaths.ReportFolderPath + ResourceStrings.Get(29198), FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using (XmlReader r = XmlReader.Create(file))
                    {
                        // If the element is missing, RetryCount stays at 10. If it is present but
                        // not an integer, ReadElementContentAsInt throws and construction fails.
                        if (r.ReadToDescendant(ResourceStrings.Get(29188)) == true)
                        {
                            this.RetryCount = r.ReadElementContentAsInt();
                        }
                        else
                        {
                            this.RetryCount = 10;
                        }
                    }
                }
            }

            // The reporter is only stored here. Each worker passes it to its own ChangeNotifier,
            // which relays checksum messages through it.
            this._reporter = reporter;
            this._tablePrifix = tableprefix;

            this._monitors = new ConcurrentDictionary<int, Cr2Ethernet.DeviceState>();
            // Captured on the constructing thread so that timer and worker threads, which start
            // with the service default culture, format text the same way.
            this._systemCulture = Thread.CurrentThread.CurrentCulture;

            // Read once, so a licence change only takes effect when a new instance is created.
            this._license = FeatureAuthorisation.HasConset;

            // Next(500, 1500) returns 500 to 1499, so the interval is 9500 to 10499 ms. The random
            // offset keeps several instances from firing in step.
            this._timerTimeslot.Interval = 9000 + new Random().Next(500, 1500);    // 9.5 to 10.5 second timer timeslots.
            // System.Timers.Timer raises Elapsed on pool threads and does not wait for the
            // previous handler, so MonitorHeartBeat guards against overlapping ticks itself.
            this._timerTimeslot.Elapsed += new System.Timers.ElapsedEventHandler(this.MonitorHeartBeat);
            this._timerTimeslot.Enabled = true;

            // Get initial time
            TimeSpan midnight = TimeSpan.FromHours(24) - DateTime.Now.TimeOfDay;

            // Create timer and start it at midnight, set to run daily
            this._timerDst = new Timer(this.OnDailyTimerTick, null, midnight, TimeSpan.FromHours(24));
        }

        /// <summary>
        /// Main timer body.  Wakes up at a certain time, adds the monitors that need
        /// to be collected and starts the threads for each stack.
        /// </summary>
        /// <param name="obj">timer object</param>
        /// <param name="e">event arguments</param>
        private void MonitorHeartBeat(object obj, System.Timers.ElapsedEventArgs e)
        {
            // A tick that was already queued can still arrive after Dispose. Returning here keeps
            // it away from the disposed event.
            if (this._disposed)
            {
                return;
            }
            // WaitOne(0) does not block. A tick that finds a pass still running is simply dropped,
            // so at most one MonitorBody runs at a time.
            if (this._autoMonitorRunning.WaitOne(0))
            {
                try
                {
                    // Pool threads are reused, so the culture is set again on every tick.
                    Thread.CurrentThread.CurrentCulture = this._systemCulture;
                    this.MonitorBody();
                }
                finally
                {
                    // Dispose sets this field to null, and this check avoids dereferencing it. A
                    // Set on an already disposed handle can still throw if Dispose runs in
                    // between.
                    if (this._autoMonitorRunning != null)
                    {
                        //Reset the event so the next time the timer fires off the op will run
                        this._autoMonitorRunning.Set();
                    }
                }
            }
        }

        /// <summary>
        /// Flags every monitor for a refresh every 12am
        /// </summary>
        /// <param name="state">State</param>
        internal void OnDailyTimerTick(object state)
        {
            // The threading timer can still fire while Dispose is in progress, so this flag is
            // checked first.
            if (this._disposed)
            {
                return;
            }

            // Both cultures are set so that any text produced on this pool thread matches the
            // service culture.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = this._systemCulture;

            // This only sets flags. The refresh itself happens on each device's next worker run,
            // in MonitorThread.
            foreach (Cr2Ethernet.DeviceState monitor in this._monitors.Values)
            {
                monitor.needsRefresh = true;
            }
        }

        /// <summary>
        /// Main body.  Wakes up at a certain time, adds the monitors that need
        /// to be collected and starts the threads for each stack.
        /// </summary>
        private void MonitorBody()
        {
            // Every configured endpoint gets a new worker on each pass, whether it is new, enabled
            // or disabled. The only exception is a disabled device whose previous run is still
            // within its retry window.
            foreach (KeyValuePair<int, DeviceDataAccess.DeviceEndpoint> controlDevice in DeviceDataAccess.LoadEndpoints(this._tablePrifix))
            {
                // A new device is added and then falls through, so it gets its first worker on
                // this same pass.
                if (this._monitors.Keys.Contains(controlDevice.Key) == false)
                {
                    this.AddMonitor(controlDevice.Value, controlDevice.Key);
                }
                else
                {
                    // For enabled devices the staleness flag is read again from the database on
                    // every pass. A refresh already flagged stays set until a worker performs it.
                    if (controlDevice.Value.IsEnabled == true)
                    {
                        this.UpdateMonitor(controlDevice.Value, controlDevice.Key);
                        // This indexer throws KeyNotFoundException if the key has been removed
                        // since the Contains check. Only this method removes keys, and only one
                        // MonitorBody runs at a time.
                        this._monitors[controlDevice.Key].needsRefresh = this._monitors[controlDevice.Key].needsRefresh || DeviceDataAccess.IsStale(this._tablePrifix, controlDevice.Key);
                    }
                    // Monitor is still being accessed by a previous thread
                    else if (this._monitors[controlDevice.Key].inProgress == true)
                    {
                        // Determine if time exceeded and reset flag
                        if (this._monitors[controlDevice.Key].retryAfter > DateTime.Now)
                        {
                            // This device is skipped for this pass. No thread is removed and none
                            // is started.
                            CLogIF.WriteDebugLine(ResourceStrings.Get(29241) + this._monitors[controlDevice.Key].deviceName + ResourceStrings.Get(29230));
                            continue;
                        }
                        else
                        {
                            this._monitors[controlDevice.Key].inProgress = false;
                        }
                    }
                    else
                    {
                        this.UpdateMonitor(controlDevice.Value, controlDevice.Key);
                    }
                }

                // removedThread is declared here because the TryRemove below needs an out
                // variable.
                Thread thread, removedThread;

                // Remove thread from dictionary if it previously existed
                if (this._monitorThreads.ContainsKey(controlDevice.Key) && this._monitorThreads.TryRemove(controlDevice.Key, out removedThread))
                {
                    // Thread.Abort raises ThreadAbortException in the worker. Its finally block
                    // still runs and clears inProgress unless a replacement is already registered,
                    // and the removal there finds no entry of its own, so a debug line is logged.
                    removedThread.Abort();

                    // Yield to OS so that thread abortion flow can be taken by the abortee.
                    Thread.Sleep(0);
                }

                // Delay to try and prevent threads from running at around the same time, max of 50 threads
                while (this._monitorThreads.Count >= 50)
                {
                    Thread.Sleep(200);
                }

                // The lambda captures the loop variable. In C# 5 and later each foreach iteration
                // has its own copy, so each thread receives its own key.
                thread = new Thread(() => this.MonitorThread(controlDevice.Key))
                {
                    CurrentCulture = this._systemCulture,
                    CurrentUICulture = this._systemCulture
                };

                // Add thread to dictionary
                if (this._monitorThreads.TryAdd(controlDevice.Key, thread) == false)
                {
                    CLogIF.WriteDebugLine(ResourceStrings.Get(29273));
                    continue;
                }

                // Each worker is a foreground thread by default, so a worker still running can
                // keep the process alive after Dispose.
                thread.Start();
            }

            // Removal uses a separate active-id query rather than the endpoint list above, so a
            // device can be polled on this pass and then dropped on the same pass.
            List<int> currentDeviceInstances = DeviceDataAccess.LoadActiveIds(this._tablePrifix);

            // Get all keys to remove
            List<int> monitorInstancesToRemove = new List<int>();
            foreach (int key in this._monitors.Keys)
            {
                // List.Contains is a linear scan. With n monitors and m active ids this loop costs
                // O(n·m).
                if (currentDeviceInstances.Contains(key) == false)
                {
                    monitorInstancesToRemove.Add(key);
                }
            }

            // Remove monitors by all keys
            foreach (int key in monitorInstancesToRemove)
            {
                // Only the state entry is removed. A worker already running for that key keeps its
                // DeviceState reference and finishes normally.
                this._monitors.TryRemove(key, out DeviceState value);
            }
        }

        /// <summary>
        /// Add Monitor to the collection
        /// </summary>
        /// <param name="monitor">Control device data from database</param>
        /// <param name="key">The instance key</param>
        private void AddMonitor(DeviceDataAccess.DeviceEndpoint monitor, int key)
        {
            // Add a new instance of DeviceState - DeviceState class setup below
            this._monitors.TryAdd(key, new DeviceState());
            // Called after TryAdd. If the key already existed, TryAdd returns false and the
            // existing state is overwritten here instead.
            this.UpdateMonitor(monitor, key);

            // Update all details
            this._monitors[key].needsRefresh = DeviceDataAccess.IsStale(this._tablePrifix, key);
        }

        /// <summary>
        /// Update existing monitor's details
        /// </summary>
        /// <param name="monitor">Control device data from database</param>
        /// <param name="key">The instance key</param>
        private void UpdateMonitor(DeviceDataAccess.DeviceEndpoint monitor, int key)
        {
            // The DeviceState is updated in place, so a worker that already holds it sees the new
            // values while it is running.
            DeviceState existingMonitor = this._monitors[key];

            // Update the details of an active monitor
            IPEndPoint address = monitor.EndPoint;
            existingMonitor.endpoint = address;

            string name = monitor.Name;
            this._monitors[key].deviceName = name;

            this._monitors[key].deviceId = monitor.DeviceNumber;

            // A reading is required when the endpoint is dirty or enabled.
            this._monitors[key].requiresAuth = monitor.IsDirty || monitor.IsEnabled;

            // The pending flags are overwritten from the database on every pass, which discards
            // any flag a worker set after a failed block compare.
            this._monitors[key].keyUploadPending = monitor.StartPending;

            this._monitors[key].authUploadPending = monitor.StopPending;
        }

        /// <summary>
        /// Physically obtains the monitor Data requested dependant which subroutine is called
        /// </summary>
        /// <param name="key">The instance key</param>
        private void MonitorThread(int key)
        {
            // Every path that reaches the update check assigns this through the switch. The
            // default case throws instead, so no unassigned read occurs.
            bool update;
            CCR2Data dataTranslator = null;
            DeviceState monitor;

            // Check if monitor exists in the monitors to update.
            // Do not do anything if monitor does not exist
            if (this._monitors.TryGetValue(key, out monitor) == false)
            {
                return;
            }

            try
            {
                // The connection is created before inProgress is set. If construction throws, the
                // finally block still clears inProgress.
                DeviceConnection cr2Handler = new DeviceConnection(monitor.endpoint);

                // Stop monitor from being overran by a secondary active check from monitor thread.
                monitor.inProgress = true;

                // Set the monitor to be expired in 15 minutes after
                monitor.retryAfter = DateTime.Now.AddMinutes(15);
                // This tracks whether a device exchange has already happened, so the next exchange
                // waits 500 ms first.
                bool delayPassed = false;

                // Refresh the monitor if it has been flagged
                if (monitor.needsRefresh == true)
                {
                    // The refresh flag stays set until the refresh is acknowledged, so a failed
                    // refresh is retried on the next run.
                    monitor.needsRefresh = !cr2Handler.VerifyAck();
                    delayPassed = true;
                }

                // Keep checking setting states if license enabled
                if (this._license == true)
                {
                    // usesKeyExchange is never set in this class, so this branch runs only if
                    // other code sets it.
                    if (monitor.usesKeyExchange == true)
                    {
                        // Throws IOException if either read fails. That exception skips every
                        // later step and counts as a comms failure.
                        this.UpdateMonitorSettingState(cr2Handler, monitor.deviceId);
                    }
                }

                // Continue checking if monitor requires a reading or a pending upload.
                if (monitor.requiresAuth == true || monitor.keyUploadPending == true)
                {
                    // Instantiate parser
                    dataTranslator = new CCR2Data(this._tablePrifix);

                    #region Device Settings Check

                    // Unlicensed devices still download readings. Only the settings comparison and
                    // the uploads are skipped.
                    if (this._license == true)
                    {
                        // Check whether the sensor file needs uploading
                        if (monitor.keyUploadPending == false)
                        {
                            if (delayPassed == true)
                            {
                                Thread.Sleep(500);
                            }

                            byte[] writeMessage = dataTranslator.BuildSensorFileBytes(monitor.deviceId);
                            delayPassed = true; // Reset delay so can have the above delay in-situ

                            // A failed read leaves keyUploadPending false. Only a successful read
                            // whose blocks differ schedules an upload.
                            if (cr2Handler.ReadData(out byte[] actualMessage) == true && dataTranslator.ValidateBlocks(writeMessage, actualMessage) == false)
                            {
                                monitor.keyUploadPending = true;
                            }
                        }

                        // Check whether the configuration needs uploading
                        if (monitor.authUploadPending == false)
                        {
                            if (delayPassed == true)
                            {
                                Thread.Sleep(500);
                            }

                            byte[] writeMessage = dataTranslator.BuildConfigBytes(monitor.deviceId);

                            // The same applies to the configuration: a failed status read does not
                            // schedule an upload.
                            bool readSucceeded = cr2Handler.ReadStatus(out byte[] actualMessage);
                            if (readSucceeded == true)
                            {
                                if (dataTranslator.ValidateStream(writeMessage, actualMessage) == false)
                                {
                                    monitor.authUploadPending = true;
                                }
                            }

                            delayPassed = true;
                        }
                    }
                    else
                    {
                        CLogIF.WriteDebugLine(ResourceStrings.Get(29284));
                    }

                    #endregion

                    // Check any long comms failed monitors.
                    if (monitor.consecutiveErrors > this.RetryCount)
                    {
                        CLogIF.WriteDebugLine(ResourceStrings.Get(29586) + monitor.deviceName);
                        if (monitor.keyUploadPending == false && monitor.authUploadPending == false || monitor.consecutiveErrors > this.RetryCount + 2)
                        {
                            // Only a successful handshake resets the error count. A failed
                            // handshake leaves it unchanged, so the check is repeated on every
                            // run.
                            if (cr2Handler.VerifyHandshake() == true)
                            {
                                CLogIF.WriteDebugLine(ResourceStrings.Get(29627));
                                monitor.consecutiveErrors = 0;
                            }
                        }
                    }

                    // Time to do real work.
                    CLogIF.WriteDebugLine(ResourceStrings.Get(29663) + monitor.deviceName);

                    // Each run creates its own notifier, which subscribes the shared reporter
                    // again. The subscription belongs only to this instance.
                    ChangeNotifier databaseOutputter = new ChangeNotifier(this._reporter);
                    byte[] message = dataTranslator.BuildDataBlocks(monitor.deviceId);
                    CCR2Data.SensorReadings downloadParameters = dataTranslator.LoadRecord(monitor.deviceId);

                    databaseOutputter.LoadBlocks(downloadParameters.Blocks);

                    if (delayPassed == true)
                    {
                        Thread.Sleep(500);
                    }

                    // The device answers with one of the statuses handled below, based on the
                    // checksum of the blocks it was sent.
                    DeviceConnection.CommandResponse incomingMessage = cr2Handler.SendRequest(Crc16Calculator.Compute(message), downloadParameters.ChecksumText);
                    // A short pause between the request and any follow-up upload or handshake.
                    Thread.Sleep(20);

                    // 0-update, 1-fixed/reply, 2-request for change, 3-error
                    switch (incomingMessage.Status)
                    {
                        // A device error is raised as IOException so that it counts towards the
                        // comms failure threshold.
                        case DeviceConnection.CommandResponse.ResultStatus.Error:
                            throw new IOException(this._resourceManager.GetString(ResourceStrings.Get(29645)));
                        case DeviceConnection.CommandResponse.ResultStatus.Change:
                            update = false;

                            // Attempt to upload the data blocks.
                            if (cr2Handler.UploadData(message) == true)
                            {
                                this.WriteActivityLogEntry(
                                    string.Format(this._resourceManager.GetString(ResourceStrings.Get(29691)), monitor.deviceName),
                                    string.Format(this._resourceManager.GetString(ResourceStrings.Get(29691), CultureInfo.InvariantCulture), monitor.deviceName),
                                    ACTIVITYTYPE.CONTROLLED,
                                    CommonDataAccess.GetSiteFromControlDevice(this._tablePrifix, monitor.deviceName));
                            }
                            else
                            {
                                throw new IOException(this._resourceManager.GetString(ResourceStrings.Get(29674)));
                            }

                            break;
                        case DeviceConnection.CommandResponse.ResultStatus.Fixed:
                            // Fixed uploads the blocks just as Change does, but it also publishes
                            // the returned payload to the database.
                            update = true;

                            // Attempt to upload the data blocks.
                            if (cr2Handler.UploadData(message) == true)
                            {
                                this.WriteActivityLogEntry(
                                    string.Format(this._resourceManager.GetString(ResourceStrings.Get(29691)), monitor.deviceName),
                                    string.Format(this._resourceManager.GetString(ResourceStrings.Get(29691), CultureInfo.InvariantCulture), monitor.deviceName),
                                    ACTIVITYTYPE.CONTROLLED,
                                    CommonDataAccess.GetSiteFromControlDevice(this._tablePrifix, monitor.deviceName));
                            }
                            else
                            {
                                throw new IOException(this._resourceManager.GetString(ResourceStrings.Get(29674)));
                            }

                            break;
                        case DeviceConnection.CommandResponse.ResultStatus.Update:
                            update = true;

                            // With a settings upload pending, the handshake is skipped so that the
                            // upload below goes ahead first.
                            if (monitor.keyUploadPending == false && monitor.authUploadPending == false)
                            {
                                cr2Handler.VerifyHandshake();
                            }
                            else
                            {
                                CLogIF.WriteDebugLine(ResourceStrings.Get(29465) + monitor.keyUploadPending.ToString() + ResourceStrings.Get(27857) + monitor.authUploadPending.ToString());
                            }

                            break;
                        default:
                            // ArgumentException is not caught here. It ends the thread unhandled
                            // after the finally block has run, and on .NET Framework that
                            // terminates the process.
                            throw new ArgumentException(ResourceStrings.Get(29529) + incomingMessage.Status.ToString());
                    }

                    // Records the monitor's heartbeat
                    DeviceDataAccess.RecordHeartbeat(this._tablePrifix, key);

                    // Send to database if necessary
                    if (update == true)
                    {
                        string ipPhoneNumber = SiteDataAccess.GetPageSetting(this._tablePrifix, monitor.deviceId);
                        databaseOutputter.PublishRecord(incomingMessage.Payload, DateTime.UtcNow, ipPhoneNumber);
                        if (databaseOutputter.SendRecord(incomingMessage.Trailer, ipPhoneNumber) == false)
                        {
                            // consecutiveErrors only counts failed sends. The handshake check
                            // above resets it.
                            monitor.consecutiveErrors++;
                            CLogIF.WriteDebugLine(ResourceStrings.Get(29549) + monitor.consecutiveErrors.ToString());
                        }
                    }

                    // Updates for logging to activity log.
                    if (monitor.failureCount < 0)
                    {
                        // Loss
                        this.LogMonitorLoss(monitor);
                    }
                    else if (monitor.failureCount >= this._cCommsFailureThreshold)
                    {
                        // Gain
                        this.LogMonitorToppedUp(monitor);
                    }

                    // 0 means communicating. From here the next failure gives 1, not the -1 start
                    // state.
                    monitor.failureCount = 0;
                }

                if (this._license == true)
                {
                    if (monitor.keyUploadPending == true)
                    {
                        // Standard sleep to allow monitor's tasks to finish
                        Thread.Sleep(7000);

                        // If dataTranslator has already been instantiated, re-use it
                        if (dataTranslator == null)
                        {
                            dataTranslator = new CCR2Data(this._tablePrifix);
                        }

                        // Attempt to write the sensor file
                        if (cr2Handler.WriteConfig(dataTranslator.BuildSensorFileBytes(monitor.deviceId)) == true)
                        {
                            this.WriteActivityLogEntry(
                                string.Format(this._resourceManager.GetString(ResourceStrings.Get(29866)), monitor.deviceName),
                                string.Format(this._resourceManager.GetString(ResourceStrings.Get(29866), CultureInfo.InvariantCulture), monitor.deviceName),
                                ACTIVITYTYPE.CONTROLLED,
                                CommonDataAccess.GetSiteFromControlDevice(this._tablePrifix, monitor.deviceName));

                            // The database flag is cleared only after a successful write. A failed
                            // write throws, so the upload is retried on the next pass.
                            DeviceDataAccess.ResetFlag(this._tablePrifix, monitor.deviceId);
                            CLogIF.WriteDebugLine(ResourceStrings.Get(29915));
                        }
                        else
                        {
                            throw new IOException(this._resourceManager.GetString(ResourceStrings.Get(29825)));
                        }
                    }

                    if (monitor.authUploadPending == true)
                    {
                        // Standard sleep to allow monitor's tasks to finish
                        if (monitor.keyUploadPending == true)
                        {
                            Thread.Sleep(16000);
                        }
                        else if (monitor.requiresAuth == true)
                        {
                            Thread.Sleep(7000);
                        }

                        // If dataTranslator has already been instantiated, re-use it
                        if (dataTranslator == null)
                        {
                            dataTranslator = new CCR2Data(this._tablePrifix);
                        }

                        // Attempt to write the configuration
                        if (cr2Handler.WriteEeprom(dataTranslator.BuildConfigBytes(monitor.deviceId)) == true)
                        {
                            this.WriteActivityLogEntry(
                                string.Format(this._resourceManager.GetString(ResourceStrings.Get(29934)), monitor.deviceName),
                                string.Format(this._resourceManager.GetString(ResourceStrings.Get(29934), CultureInfo.InvariantCulture), monitor.deviceName),
                                ACTIVITYTYPE.CONTROLLED,
                                CommonDataAccess.GetSiteFromControlDevice(this._tablePrifix, monitor.deviceName));

                            // Both pending slots are cleared after the configuration write, so it
                            // relies on the sensor file step above having already run.
                            DeviceDataAccess.ResetBothSlots(this._tablePrifix, monitor.deviceId);
                            CLogIF.WriteDebugLine(ResourceStrings.Get(29727));
                        }
                        else
                        {
                            throw new IOException(this._resourceManager.GetString(ResourceStrings.Get(29890)));
                        }
                    }
                }
            }
            catch (IOException e)
            {
                // Increment the timeout counter
                if (monitor.failureCount < 0)
                {
                    monitor.failureCount = 1;
                }
                else if (monitor.failureCount < int.MaxValue)
                {
                    monitor.failureCount++;
                }

                // Log critical error
                if (monitor.failureCount == this._cCommsFailureThreshold)
                {
                    this.LogMonitorCommsFailure(monitor, e.Message);
                }

                return;
            }
            catch (System.Net.Sockets.SocketException e)
            {
                // Only these three codes count as device unreachable. Any other socket error is
                // logged as Error and does not change failureCount.
                if (e.SocketErrorCode == SocketError.TimedOut
                    || e.SocketErrorCode == SocketError.ConnectionRefused
                    || e.SocketErrorCode == SocketError.HostUnreachable)
                {
                    // Increment the timeout counter
                    if (monitor.failureCount < 0)
                    {
                        monitor.failureCount = 1;
                    }
                    else if (monitor.failureCount < int.MaxValue)
                    {
                        monitor.failureCount++;
                    }

                    // Log critical error
                    if (monitor.failureCount == this._cCommsFailureThreshold)
                    {
                        this.LogMonitorCommsFailure(monitor, e.Message);
                    }

                    // Artificial log level to avoid flooding the eventlog
                    if (monitor.failureCount >= this._cCommsFailureThreshold && monitor.failureCount < this._cDeadDeviceThreshold)
                    {
                        CLogIF.WriteEventLogEntry(ResourceStrings.Get(29705) + monitor.failureCount.ToString() + Environment.NewLine + ResourceStrings.Get(29241) + monitor.deviceName + ResourceStrings.Get(27896) + e.Message, System.Diagnostics.EventLogEntryType.Warning, 25406);
                    }
                    else if (monitor.failureCount == this._cDeadDeviceThreshold)
                    {
                        CLogIF.WriteEventLogEntry(ResourceStrings.Get(29748) + monitor.failureCount.ToString() + Environment.NewLine + ResourceStrings.Get(29241) + monitor.deviceName + ResourceStrings.Get(27896) + e.Message, System.Diagnostics.EventLogEntryType.Warning, 25406);
                    }
                    else
                    {
                        CLogIF.WriteDebugLine(ResourceStrings.Get(29705) + monitor.failureCount.ToString() + Environment.NewLine + ResourceStrings.Get(29241) + monitor.deviceName + ResourceStrings.Get(27896) + e.Message);
                    }
                }
                else
                {
                    CLogIF.WriteEventLogEntry(ResourceStrings.Get(29241) + monitor.deviceName + e.Message, System.Diagnostics.EventLogEntryType.Error, 25406);
                }

                return;
            }
            finally
            {
                // Whatever occurs the thread must remove itself from the thread list
                // and the monitor must not be ignored.
                if (((ICollection<KeyValuePair<int, Thread>>)this._monitorThreads).Remove(new KeyValuePair<int, Thread>(key, Thread.CurrentThread)) == false)
                {
                    CLogIF.WriteDebugLine(ResourceStrings.Get(29761));
                }

                // This also runs after an abort, so a disabled device is not left blocked until
                // retryAfter, unless a newer worker is already registered for this key.
                if (this._monitorThreads.ContainsKey(key) == false)
                {
                    monitor.inProgress = false;
                }
            }
        }

        /// <summary>
        /// Read monitor's setting state, and update database if needed
        /// </summary>
        /// <param name="cr2Handler">Interface to manage comms with monitor</param>
        /// <param name="address">The device number of the monitor</param>
        private void UpdateMonitorSettingState(DeviceConnection cr2Handler, int address)
        {
            // A separate parser is created for this call and is not shared with the caller's
            // instance.
            CCR2Data dataTranslator = new CCR2Data(this._tablePrifix);
            byte[] incomingMessage;

            // Read the device data
            if (cr2Handler.ReadData(out incomingMessage) == false)
            {
                throw new IOException(this._resourceManager.GetString(ResourceStrings.Get(30098)));
            }

            DeviceDataAccess.ScheduleSettings tariffRestriction = dataTranslator.ParseSensorFile(incomingMessage);

            // Standard sleep to allow monitor's tasks to finish
            Thread.Sleep(500);

            // Read the device status
            if (cr2Handler.ReadStatus(out incomingMessage) == false)
            {
                throw new IOException(this._resourceManager.GetString(ResourceStrings.Get(30098)));
            }

            DeviceDataAccess.RuleSchedule calendarDownload = dataTranslator.ReadConfig(incomingMessage);

            // The schedule is pushed only when both reads succeed, because either failure throws
            // before this line.
            DeviceDataAccess.PushSchedule(this._tablePrifix, address, tariffRestriction, calendarDownload);
        }

        /// <summary>
        /// Write a new activity log entry
        /// </summary>
        /// <param name="description">The description of the activity logged in the current culture</param>
        /// <param name="localisedDescription">The description of the activity logged in the invariant culture</param>
        /// <param name="type">The type of activity logged</param>
        /// <param name="siteKey">The site at which the activity occured</param>
        private void WriteActivityLogEntry(string description, string localisedDescription, ACTIVITYTYPE type, int siteKey)
        {
            ZALVERO.WebLogDatabaseTypes.CommonDataAccess.ActivityLogEntry(
                this._tablePrifix,
                description,
                localisedDescription,
                DateTime.UtcNow,
                this._resourceManager.GetString(ResourceStrings.Get(30133)),
                (int)type,
                siteKey,
                -1,
                -1);
        }

        /// <summary>
        /// Log to activity log whether monitor's comms have failed.
        /// </summary>
        /// <param name="monitor">the details of the monitor in question</param>
        /// <param name="error">the communications exception that occured</param>
        private void LogMonitorCommsFailure(DeviceState monitor, string error)
        {
            // endpoint must be non-null here. It is only set by UpdateMonitor, which runs before
            // any worker starts.
            string eventLogDescription = string.Format(this._resourceManager.GetString(ResourceStrings.Get(30115)), monitor.deviceName, error, monitor.endpoint.Address);

            string localisedDescription = string.Format(this._resourceManager.GetString(ResourceStrings.Get(30115), CultureInfo.InvariantCulture), monitor.deviceName, error, monitor.endpoint.Address);

            // Enter in to the activity log
            this.WriteActivityLogEntry(eventLogDescription, localisedDescription, ACTIVITYTYPE.CONTROLLED, CommonDataAccess.GetSiteFromControlDevice(this._tablePrifix, monitor.deviceName));
        }

        /// <summary>
        /// Log to activity log whether monitors comms have been lost.
        /// </summary>
        /// <param name="monitor">the details of the monitor in question</param>
        private void LogMonitorLoss(DeviceState monitor)
        {
            string eventLogDescription = string.Format(this._resourceManager.GetString(ResourceStrings.Get(30166)), monitor.deviceName, monitor.endpoint.Address);

            string localisedDescription = string.Format(this._resourceManager.GetString(ResourceStrings.Get(30166), CultureInfo.InvariantCulture), monitor.deviceName, monitor.endpoint.Address);

            // Enter in to the activity log
            this.WriteActivityLogEntry(eventLogDescription, localisedDescription, ACTIVITYTYPE.CONTROLLED, CommonDataAccess.GetSiteFromControlDevice(this._tablePrifix, monitor.deviceName));
        }

        /// <summary>
        /// Log to activity log whether monitors comms have been gained
        /// </summary>
        /// <param name="monitor">the details of the monitor in question</param>
        private void LogMonitorToppedUp(DeviceState monitor)
        {
            string eventLogDescription = string.Format(this._resourceManager.GetString(ResourceStrings.Get(30158)), monitor.deviceName, monitor.endpoint.Address);
            string localonComplianceDescription = string.Format(this._resourceManager.GetString(ResourceStrings.Get(30158), CultureInfo.InvariantCulture), monitor.deviceName, monitor.endpoint.Address);

            // Enter in to the activity log
            this.WriteActivityLogEntry(eventLogDescription, localonComplianceDescription, ACTIVITYTYPE.CONTROLLED, CommonDataAccess.GetSiteFromControlDevice(this._tablePrifix, monitor.deviceName));
        }

        #region IDisposable Methods

        /// <summary>
        /// Explicitly disposes of the object
        /// </summary>
        public void Dispose()
        {
            // Dispose of unmanaged resources.
            this.Dispose(true);

            // Suppress finalization.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs clean up calls for dispose and finalise
        /// </summary>
        /// <param name="disposing">is this a managed or un managed call?</param>
        private void Dispose(bool disposing)
        {
            // If you need thread safety, use a lock around these
            // so that their are no race conditions
            if (this._disposed == false)
            {
                // This is not atomic. Two concurrent Dispose calls can both pass the check, and
                // the remaining steps tolerate running twice only through the null checks.
                this._disposed = true;
            }
            else
            {
                return;
            }

            try
            {
                // Workers already running are not stopped, and their states are not cleared. Only
                // the timers and the gate are released.
                if (this._timerTimeslot != null)
                {
                    this._timerTimeslot.Dispose();
                }
                this._timerTimeslot = null;

                if (this._timerDst != null)
                {
                    this._timerDst.Dispose();
                }
                this._timerDst = null;

                if (this._autoMonitorRunning != null)
                {
                    this._autoMonitorRunning.Dispose();
                }
                // MonitorHeartBeat checks this field for null before calling Set, so clearing it
                // stops a running pass from calling Set on the disposed event.
                this._autoMonitorRunning = null;
            }
            catch (Exception e)
            {
                CLogIF.WriteEventLogEntry(e.Message + ResourceStrings.Get(30147) + e.StackTrace, System.Diagnostics.EventLogEntryType.FailureAudit, 1);
            }
        }

        #endregion

        /// <summary>
        /// All the monitors being tracked
        /// </summary>
        internal class DeviceState
        {
            /// <summary>
            /// Is this device being accessed right now.
            /// </summary>
            internal bool inProgress;

            /// <summary>
            /// Does the monitor require a reading
            /// </summary>
            internal bool requiresAuth;

            /// <summary>
            /// Does the monitor need to be refreshed
            /// </summary>
            internal bool needsRefresh;

            /// <summary>
            /// Is the sensor file upload pending
            /// </summary>
            internal bool keyUploadPending;

            /// <summary>
            /// Is the configuration upload pending
            /// </summary>
            internal bool authUploadPending;

            /// <summary>
            /// Is the setting state of the monitor read
            /// </summary>
            internal bool usesKeyExchange;

            /// <summary>
            /// When an active communication for this monitor is considered expired
            /// </summary>
            internal DateTime retryAfter;

            /// <summary>
            /// The monitor address
            /// </summary>
            internal IPEndPoint endpoint;

            /// <summary>
            /// The monitor's device number
            /// </summary>
            internal int deviceId;

            /// <summary>
            /// Monitor name
            /// </summary>
            internal string deviceName;

            /// <summary>
            /// Is the monitor enabled
            /// </summary>
            internal bool enabled;

            /// <summary>
            /// The cumulative number of failed writes
            /// </summary>
            internal int consecutiveErrors;

            /// <summary>
            /// The instance of failed comms for this monitor, used for threshold messages.
            /// </summary>
            internal int failureCount = -1;

            /// <summary>
            /// Is the monitor active
            /// </summary>
            internal bool isActive = true;
        }
    }
}
