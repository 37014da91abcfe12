// Stand-in for the SoftwareKey licensing client's License class (com.softwarekey.Client.Licensing).
// The real client reads signed licence files and talks to the vendor's licence server; neither is
// available, so this stand-in refuses everything: no licence file or licence text loads, activation
// and deactivation fail with an error number, and no request goes to any network. No key is made
// and nothing here ever reports a licence as present.
using System;
using System.Collections.Generic;
using com.softwarekey.Client.WebService.XmlActivationService;

namespace com.softwarekey.Client.Licensing
{
    public class License
    {
        public License(AuthorEncryptionKey key, bool verifySignature, bool encrypted, int productId, string productVersion, List<SystemIdentifierAlgorithm> algorithms)
        {
            ThisProductID = productId;
            ProductVersion = productVersion;
            ProductOption = new LicenseProductOption();
            AuthorizedIdentifiers = new List<string>();
            CurrentIdentifiers = new List<string>();
            LastError = new LicenseError(0);
        }

        // Licence contents: these stay empty because no licence ever loads.
        public int LicenseID { get; private set; }
        public int ThisProductID { get; private set; }
        public string ProductVersion { get; private set; }
        public string InstallationID { get; private set; }
        public string InstallationName { get; set; }
        public int TriggerCode { get; private set; }
        public int TriggerCodeFixedValue { get; private set; }
        public int UserDefinedNumber1 { get; private set; }
        public int UserDefinedNumber5 { get; private set; }
        public string UserDefinedString1 { get; private set; }
        public DateTime SignatureDate { get; private set; }
        public LicenseProductOption ProductOption { get; private set; }
        public List<string> AuthorizedIdentifiers { get; private set; }
        public List<string> CurrentIdentifiers { get; private set; }

        public LicenseError LastError { get; set; }

        public bool LoadFile(string path)
        {
            return Refuse("LoadFile", "the licence file " + path + " cannot be read by this client");
        }

        public bool Load(string licenseContent)
        {
            return Refuse("Load", "licence data cannot be read by this client");
        }

        public bool ActivateInstallationLicenseFile(int licenseId, string password, XmlActivationService service, ref string licenseContent)
        {
            return Refuse("ActivateInstallationLicenseFile", "no activation service is reachable");
        }

        public bool DeactivateInstallation(XmlActivationService service)
        {
            return Refuse("DeactivateInstallation", "no activation service is reachable");
        }

        /// <summary>
        /// No request can be made without the licence server's client: empty, with LastError set.
        /// </summary>
        public string GetActivationInstallationLicenseFileRequest(int licenseId, string password)
        {
            Refuse("GetActivationInstallationLicenseFileRequest", "no activation request can be made by this client");
            return string.Empty;
        }

        public bool ProcessActivateInstallationLicenseFileResponse(string response, ref string licenseContent)
        {
            return Refuse("ProcessActivateInstallationLicenseFileResponse", "activation responses cannot be read by this client");
        }

        /// <summary>
        /// There is no activation session to reset.
        /// </summary>
        public void ResetSessionCode()
        {
        }

        private bool Refuse(string operation, string reason)
        {
            LastError = new LicenseError(LicenseError.ClientUnavailable, operation + ": " + reason);
            return false;
        }
    }

    /// <summary>
    /// The product option of a licence. With no licence loaded it has ID 0 and an empty name.
    /// </summary>
    public class LicenseProductOption
    {
        public int ProdOptionID { get; internal set; }
        public string OptionName { get; internal set; } = string.Empty;
    }

    public class LicenseError
    {
        /// <summary>
        /// The number every refusal of this stand-in carries.
        /// </summary>
        internal const int ClientUnavailable = 9900;

        public LicenseError(int errorNumber)
        {
            ExtendedErrorNumber = errorNumber;
            ErrorString = errorNumber == 0 ? string.Empty : "Licensing error " + errorNumber.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        public LicenseError(int errorNumber, Exception exception)
        {
            ExtendedErrorNumber = errorNumber;
            ErrorString = exception == null ? string.Empty : exception.Message;
        }

        internal LicenseError(int errorNumber, string errorString)
        {
            ExtendedErrorNumber = errorNumber;
            ErrorString = errorString;
        }

        public int ExtendedErrorNumber { get; private set; }

        public string ErrorString { get; private set; }

        public override string ToString()
        {
            return "Error " + ExtendedErrorNumber.ToString(System.Globalization.CultureInfo.InvariantCulture) + ": " + ErrorString;
        }
    }

    /// <summary>
    /// The key the product's licence files are signed and encrypted with.
    /// </summary>
    public class AuthorEncryptionKey
    {
        public AuthorEncryptionKey(uint part1, uint part2, uint part3, uint part4)
        {
        }
    }

    /// <summary>
    /// A way of identifying this machine that a licence can be bound to.
    /// </summary>
    public abstract class SystemIdentifierAlgorithm
    {
    }
}
