using System;
using System.IO;

/// <summary>
/// Checks the records read from a device and relays the results
/// </summary>
internal class ChangeNotifier : RecordProcessorBase
{
    /// <summary>
    /// Handler used to relay checksum messages.
    /// </summary>
    private DataHandler _reporter;

    /// <summary>
    /// The event to add your reporter delegate to. 
    /// </summary>
    private event DataHandler MessageRelay
    {
        // Lock-free add. If another thread changes _reporter between the read and the
        // CompareExchange, the loop retries with the new value, so no subscription is lost.
        add
        {
            DataHandler previousHandler, obtainedHandler;

            do
            {
                previousHandler = this._reporter;
                DataHandler combinedHandler = (DataHandler)Delegate.Combine(previousHandler, value);
                obtainedHandler = System.Threading.Interlocked.CompareExchange(ref this._reporter, combinedHandler, previousHandler);
            }
            while (!object.ReferenceEquals(obtainedHandler, previousHandler));
        }

        // Removal uses the same compare-and-swap retry, and removing a handler that is not
        // subscribed leaves the list unchanged.
        remove
        {
            DataHandler previousHandler, obtainedHandler;

            do
            {
                previousHandler = this._reporter;
                DataHandler combinedHandler = (DataHandler)Delegate.Remove(previousHandler, value);
                obtainedHandler = System.Threading.Interlocked.CompareExchange(ref this._reporter, combinedHandler, previousHandler);
            }
            while (!object.ReferenceEquals(obtainedHandler, previousHandler));
        }
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="reporter">external reporter</param>
    internal ChangeNotifier(DataHandler reporter)
    {
        // The two flags are passed to Crc16Calculator. Their meaning is defined there.
        this.checksumCalculator = new Crc16Calculator(true, true);
        // The handler is subscribed through the event accessor so that SendRecord and
        // PublishRecord can invoke _reporter. A null reporter leaves _reporter null, and those
        // Invoke calls would then throw.
        this.MessageRelay += reporter;
    }

    /// <summary>
    /// The checksum routine all in one call
    /// </summary>
    /// <param name="data">byte array of data</param>
    /// <param name="address">captures the address of the monitor calling</param>
    /// <returns>results of the checksum</returns>
    internal bool SendRecord(byte[] data, string address)
    {
        RecordProcessorBase.PacketBuffer checksumState = new RecordProcessorBase.PacketBuffer();
        // data must not be null, because data.Length is read before the check. The PacketBuffer
        // starts fresh for each call.
        bool returnValue = this.CheckBuffer(data, data.Length, ref checksumState); 

        MemoryStream messageToDB = this.BuildChecksumError(checksumState, address);
        // BuildChecksumError returns null when there is nothing to report, and nothing is relayed
        // in that case.
        if (messageToDB != null)
        {
            // Place message to the database
            this._reporter.Invoke(messageToDB.ToArray());
        }

        // The result of the checksum check is returned even when a message was relayed.
        return returnValue;
    }

    /// <summary>
    /// Checks a record and relays any checksum message
    /// </summary>
    /// <param name="data">byte array to be passed</param>
    /// <param name="utc">utc time to be passed </param>
    /// <param name="address">captures the address of the monitor calling</param>
    internal void PublishRecord(byte[] data, DateTime utc, string address)
    {
        RecordProcessorBase.PacketBuffer CheckSumResultObject = this.CheckRecord(data, utc);

        MemoryStream CheckSumResultBytes = this.BuildChecksumError(CheckSumResultObject, address);

        if (CheckSumResultBytes != null)
        {
            this._reporter.Invoke(CheckSumResultBytes.ToArray());
        }
    }

    /// <summary>
    /// Computes the checksum of a raw byte stream
    /// </summary>
    /// <param name="data">raw byte stream</param>
    /// <returns>the computed checksum</returns>
    internal ushort ComputeChecksum(byte[] data)
    {
        // This uses the static Compute, so the instance calculator set up in the constructor is
        // not involved.
        return Crc16Calculator.Compute(data);
    }
}
