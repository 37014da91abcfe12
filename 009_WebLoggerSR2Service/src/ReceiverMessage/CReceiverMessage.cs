using System;

namespace ReceiverMessage
{
    /// <summary>
    /// One message an SR2 receiver heard from a transmitter (PID) and stored for download.
    /// CSR2Command.ReadMessage fills it from the download bytes.
    /// </summary>
    internal class CReceiverMessage
    {
        /// <summary>
        /// Message kinds, as the low six bits of a message's first byte. Data becomes a DATA
        /// element in the SRDATA XML, any other kind a STATUS element.
        /// </summary>
        internal enum MessageType : byte
        {
            Data = 0,
            Status = 1
        }

        internal class Message
        {
            /// <summary>
            /// Transmitter ID (PID).
            /// </summary>
            internal int iID;
            /// <summary>
            /// When the receiver heard the message, UTC.
            /// </summary>
            internal DateTime dateTime;
            internal MessageType eMessageType;
            /// <summary>
            /// The channel bytes, C1 onwards in the XML.
            /// </summary>
            internal byte[] bytData = new byte[0];
            /// <summary>
            /// True for a 16 byte message, false for an 8 byte one.
            /// </summary>
            internal bool bExtendedData;
        }
    }
}
