/*
 * Relays status text and progress values to any subscribers of two static events, sending a null
 * sender; with no subscribers, each call is silently dropped.
 */
using System;
using System.Diagnostics;

namespace TELLERAUpgradeExe {
  internal class AppendUi {
    public static event EventHandler<DiagnosticEventArgs> MessageAvailable;
    public static event EventHandler<DiagnosticEventArgs> ProgressbarUpdate;

    public static void UpdateTextBox(string message, EventLogEntryType eventType = EventLogEntryType.Information) {
      if (MessageAvailable != null) MessageAvailable(null, new DiagnosticEventArgs(message, eventType));
    }

    public static void UpdateProgressBar(int progress, EventLogEntryType eventType = EventLogEntryType.Information) {
      // Progress travels as text in Message, so handlers must parse it back to a number.
      if (ProgressbarUpdate != null) ProgressbarUpdate(null, new DiagnosticEventArgs(progress.ToString(), eventType));
    }
  }
}
