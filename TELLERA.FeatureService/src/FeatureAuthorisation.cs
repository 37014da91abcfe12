using System;
using System.IO;
using System.Reflection;
using ZALVERO.PPS;

namespace TELLERA.FeatureService
{
    /// <summary>
    /// Service-side licence decisions. Each one loads and validates the installation's licence
    /// (License.lic beside the running program, where the licence dialogs save it) through
    /// ZALVERO.PPS.CClientLicence, so a licence change takes effect on the next check. A licence
    /// that does not load or validate grants nothing.
    /// </summary>
    public static class FeatureAuthorisation
    {
        /// <summary>
        /// The validated licence, or null.
        /// </summary>
        internal static CClientLicence ValidatedLicence()
        {
            // A host with no entry program (a bare app domain) has no licence beside it.
            Assembly entry = Assembly.GetEntryAssembly();
            if (entry == null)
                return null;
            string path = Path.GetDirectoryName(entry.Location) + Path.DirectorySeparatorChar + "License.lic";
            CClientLicence licence = new CClientLicence(path);
            return licence.Validate() ? licence : null;
        }

        /// <summary>
        /// The compliance product (W901, or its demo) is licensed.
        /// </summary>
        public static bool IsCompliant
        {
            get
            {
                CClientLicence licence = ValidatedLicence();
                return licence != null && IsCompliantOption(licence);
            }
        }

        /// <summary>
        /// The sites product (W904) is licensed.
        /// </summary>
        public static bool Sites
        {
            get
            {
                CClientLicence licence = ValidatedLicence();
                return licence != null && (LicenseOption)licence.ProductOption.ProdOptionID == LicenseOption.W904;
            }
        }

        /// <summary>
        /// The licence's option mask holds the Conset feature.
        /// </summary>
        public static bool HasConset
        {
            get
            {
                CClientLicence licence = ValidatedLicence();
                return licence != null && licence.IsOptionSet((int)Features.Conset);
            }
        }

        /// <summary>
        /// Lists each feature whose bit the validated licence's option mask holds; none without a
        /// valid licence.
        /// </summary>
        public static LicenseResponse GetLicenseResponse()
        {
            LicenseResponse response = new LicenseResponse { License = new FeatureLicense() };
            CClientLicence licence = ValidatedLicence();
            if (licence != null)
            {
                foreach (Features feature in Enum.GetValues(typeof(Features)))
                {
                    if (licence.IsOptionSet((int)feature))
                    {
                        response.License.Features.Add(new LicenseFeature { Id = (int)feature });
                    }
                }
            }
            return response;
        }

        internal static bool IsCompliantOption(CClientLicence licence)
        {
            // 32228 is the demo of W901, the option CClientLicence.Validate also names.
            return (LicenseOption)licence.ProductOption.ProdOptionID == LicenseOption.W901 || licence.ProductOption.ProdOptionID == 32228;
        }
    }
}
