using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Net;
using ZALVERO.PPS;

namespace TELLERA.MobileApp.PPS
{
    /// <summary>
    /// The mobile-app add-on licence (the W950 options). The licence dialogs save it as License.lic
    /// in the W950 add-on folder under common application data; it is loaded and validated through
    /// ZALVERO.PPS.CClientLicence, and a licence that does not load or validate grants nothing.
    /// </summary>
    public class LicenseManager
    {
        // Add-on option IDs and the number of active sensors each allows; the demo allows the
        // smallest size.
        private static readonly Dictionary<int, int> s_dSensorLimits = new Dictionary<int, int>
        {
            { 31484, 300 },     // W950_300
            { 31485, 600 },     // W950_600
            { 31486, 900 },     // W950_900
            { 32227, 300 }      // W950_DEMO
        };

        private static string LicenceFilePath
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                       Path.DirectorySeparatorChar + "W950 PPV" +
                       Path.DirectorySeparatorChar + "8c781457-ab5b-4f6e-906f-a980ec658ab1" +
                       Path.DirectorySeparatorChar + "License.lic";
            }
        }

        /// <summary>
        /// The validated add-on licence, or null.
        /// </summary>
        private CClientLicence ValidatedLicence()
        {
            CClientLicence licence = new CClientLicence(LicenceFilePath);
            if (!licence.Validate() || !s_dSensorLimits.ContainsKey(licence.ProductOption.ProdOptionID))
            {
                return null;
            }
            return licence;
        }

        /// <summary>
        /// True when a valid add-on licence allows this many active sensors.
        /// </summary>
        public bool Validate(int activeSensorCount)
        {
            CClientLicence licence = ValidatedLicence();
            return licence != null && activeSensorCount <= s_dSensorLimits[licence.ProductOption.ProdOptionID];
        }

        /// <summary>
        /// The licence ID of the valid add-on licence, with the customer and the middleware login
        /// from the program's settings (MiddlewareCustomerId, MiddlewareDomain, MiddlewareUserName,
        /// MiddlewarePassword). Null without a valid licence or without a middleware address.
        /// </summary>
        public RegistrationConfig GetRegistrationConfig()
        {
            CClientLicence licence = ValidatedLicence();
            string domain = ConfigurationManager.AppSettings["MiddlewareDomain"];
            if (licence == null || string.IsNullOrWhiteSpace(domain))
            {
                return null;
            }
            return new RegistrationConfig
            {
                CurrentLicenseId = licence.LicenseID.ToString(CultureInfo.InvariantCulture),
                CurrentCustomerId = ConfigurationManager.AppSettings["MiddlewareCustomerId"],
                Credentials = new NetworkCredential(ConfigurationManager.AppSettings["MiddlewareUserName"], ConfigurationManager.AppSettings["MiddlewarePassword"], domain)
            };
        }
    }
}
