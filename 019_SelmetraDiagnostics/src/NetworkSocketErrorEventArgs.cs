using System;

namespace Selmetra.Diagnostics
{
    /// <summary>
    /// Event Args Called on Socket Error
    /// </summary>
    public class NetworkSocketErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Message describing Issue
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// Exectpion that caused error, Null if error did not cause an Exception
        /// </summary>
        public Exception Exception { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public NetworkSocketErrorEventArgs()
        {
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message"></param>
        public NetworkSocketErrorEventArgs(string message)
        {
            // Exception is left null, which marks an error that was not caused by an exception.
            Message = message;
        }
        /// <summary>
        /// /Constructor
        /// </summary>
        /// <param name="message"></param>
        /// <param name="ex"></param>
        public NetworkSocketErrorEventArgs(string message, Exception ex)
        {
            // Both values are stored as given, and neither is checked for null.
            Message = message;
            Exception = ex;
        }
    }
}
