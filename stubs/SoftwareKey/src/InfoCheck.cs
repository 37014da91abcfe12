// Stand-in for the SoftwareKey licensing client's online licence check (com.softwarekey.Client.Licensing).
// The real check asks the vendor's licence server; this stand-in reaches no network and refuses.
namespace com.softwarekey.Client.Licensing
{
    public class InfoCheck
    {
        public int LicenseID { get; set; }
        public string Password { get; set; }
        public int ProductID { get; set; }

        /// <summary>
        /// The option of the checked licence; 0 because no check succeeds.
        /// </summary>
        public int ProdOptionID { get; private set; }

        public int ResultCode { get; private set; }

        /// <summary>
        /// Always false, with ResultCode set to the stand-in's refusal number.
        /// </summary>
        public bool CallWebService()
        {
            ResultCode = LicenseError.ClientUnavailable;
            return false;
        }
    }
}
