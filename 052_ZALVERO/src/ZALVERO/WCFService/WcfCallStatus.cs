/*
 * Result of a service call: a failure flag plus a message for the caller.
 */
namespace ZALVERO.WCFService
{
    public class WcfCallStatus
    {
        public bool Failed { get; set; }
        public string Message { get; set; }
    }
}
