using System.Net;

namespace TELLERA.MobileApp.PPS
{
    /// <summary>
    /// What the data service registers itself with at the middleware: the licence, the customer,
    /// and the middleware login (Domain is the middleware's address).
    /// </summary>
    public class RegistrationConfig
    {
        public string CurrentLicenseId { get; set; }
        public string CurrentCustomerId { get; set; }
        public NetworkCredential Credentials { get; set; }
    }
}
