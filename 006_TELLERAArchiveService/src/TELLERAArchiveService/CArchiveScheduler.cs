using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

using ServiceLogging;

using ZALVERO.ArchiveCommandInterface;


namespace TELLERAArchiveService
{
    [Guid("FDBF223A-C1A8-4F11-8A21-EDAF633B4B4C")]
    public class CArchiveScheduler : IDisposable
    {
        /// <summary>
        /// 61300 ms is 61.3 seconds between the end of one pass and the start of the next.
        /// </summary>
        private const int CheckInterval = 61300; // roughly once a minute (61300 as to stagger start times of new scheduled jobs)

        private CSQLProcessor SqlProcessor { get; set; }
        private CancellationTokenSource CancellationSource { get; set; }

        /// <summary>
        /// Runs until Dispose cancels the token. Each pass backs up every entry in the current
        /// schedule, then waits CheckInterval before checking again.
        /// </summary>
        private async void Run()
        {
            CLogIF.WriteDebugLine("Archive Scheduler created.");

            while (!CancellationSource.IsCancellationRequested)
            {
                try
                {
                    // The continue still runs the finally block, so a locked database is rechecked
                    // only after the normal delay.
                    if (SqlProcessor.IsLocked)
                    {
                        // if we have any locks at all, we won't be able to backup anything, so skip.
                        continue;
                    }

                    foreach (var entry in SqlProcessor.CurrentSchedule(true))
                    {
                        // Checked per entry so that a shutdown stops between backups instead of
                        // after the whole schedule.
                        if (CancellationSource.IsCancellationRequested)
                        {
                            break;
                        }

                        CLogIF.WriteDebugLine("Run Scheduled Job: " + entry.ScheduleName);

                        if (!await SqlProcessor.Backup(entry, CancellationSource.Token))
                        {
                            CLogIF.WriteDebugLine("Scheduled Job Failed: " + entry.ScheduleName);
                        }
                    }
                }
                catch (Exception ex)
                {
                    CLogIF.WriteEventLogEntry("Unexpected Archive Schedule Error, unable to perform scheduled backups.", EventLogEntryType.Error, 3013);
                    CLogIF.WriteDebugLine("Archive Schedule Error: " + ex);
                }
                finally
                {
                    try
                    {
                        if (!CancellationSource.IsCancellationRequested)
                        {
                            // The token lets Dispose end this wait at once instead of up to a
                            // minute later.
                            await Task.Delay(CheckInterval, CancellationSource.Token);
                        }
                    }
                    catch (TaskCanceledException)
                    { // if things are closing down there will be a task canceled exception because of our cancellation token
                    }
                    catch (ObjectDisposedException)
                    { // if we already disposed of cancellation token source and dispose is called again.
                    }
                }
            }
        }

        internal CArchiveScheduler(CSQLProcessor processor)
        {
            // set instance of our SQL Processor used for creating an archive backup.
            SqlProcessor = processor;

            // set our cancellation source for shutting down gracefully
            CancellationSource = new CancellationTokenSource();

            // Start  processing the schedules
            Run();
        }

        public void Dispose()
        {
            // Cancel must come before Dispose: the loop and Backup observe the token, and a
            // disposed source can no longer be cancelled.
            CancellationSource.Cancel();
            CancellationSource?.Dispose();
        }

    }
}
