/*
 * Static helpers that each build a fresh CClientLicence, load its file when needed and report one
 * fact: the option name, whether it is a W901 variant, or whether a given licence is OEM.
 */
namespace ZALVERO.PPV
{
    public class CLicenceData
    {
        public static string Variant
        {
            get
            {
                CClientLicence oLicence = new CClientLicence(false, 7);

                // Loads only when no installation ID is known; an unreadable file gives a fixed
                // message instead of a name.
                if (string.IsNullOrEmpty(oLicence.InstallationID))
                {
                    if (!oLicence.LoadFile())
                    {
                        return "Client licence not validated";
                    }
                }
                // Enum ToString gives the member name, e.g. 30546 becomes "W901"; an ID missing
                // from OptionID prints as its number.
                return ((CClientLicence.OptionID)oLicence.ProductOption.ProdOptionID).ToString();
            }
        }

        public static bool Validated
        {
            get
            {
                // The parameterless constructor uses the same default License.lic path as (false,
                // 7).
                CClientLicence oLicence = new CClientLicence();
                if (string.IsNullOrEmpty(oLicence.InstallationID))
                {
                   if (!oLicence.LoadFile())
                   {
                      return false;
                   }
                }
                return ((oLicence.ProductOption.ProdOptionID == (int)CClientLicence.OptionID.W901) || (oLicence.ProductOption.ProdOptionID == (int)CClientLicence.OptionID.W901_DEMO));
            }
        }

        public static bool IsOEMLicence(int licenceID)
        {
            // Reads License-<licenceID>.lic; a failed load reports false rather than throwing.
            CClientLicence oLicence = new CClientLicence(licenceID);

            if (!oLicence.LoadFile())
            {
                return false;
            }
            return oLicence.ISOEMLicence;
        }

    }
}
