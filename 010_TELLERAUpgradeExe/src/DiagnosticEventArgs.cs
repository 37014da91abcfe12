/*
 * Pairs a message with a severity level, set by the constructor, as the payload of status events.
 */
using System;
using System.Diagnostics;

namespace TELLERAUpgradeExe {
  public class DiagnosticEventArgs : EventArgs {
    public EventLogEntryType Level { get; private set; }
    public string Message { get; private set; }

    public DiagnosticEventArgs(string message, EventLogEntryType level) {
      Level = level;
      Message = message;
    }
  }
}
