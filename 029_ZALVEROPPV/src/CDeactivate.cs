/*
 * Deactivates a licence online while a modeless wait notice is shown, then reports success or the
 * reason for failure in a message box and returns the result.
 */
using System;
using System.Resources;
using System.Windows.Forms;

namespace ZALVERO.PPV
{
    public class CDeactivate
    {
        public static bool DeactivateLicenceOnline(int? iLicenceID)
        {
            ResourceManager oRm = new ResourceManager("ZALVERO.PPV.Resources", typeof(CDeactivate).Assembly);
            CDialogModeless oWaitForm = new CDialogModeless(oRm.GetString("LICENCETITLE"), oRm.GetString("DEACTIVATINGLICENCE"));

            oWaitForm.Show();
            // Forces the notice to paint now, since the deactivation call that follows blocks the
            // UI thread.
            oWaitForm.Update();

            string sMsg;
            // A null ID deactivates the installation recorded in the default License.lic; an ID
            // selects License-<ID>.lic.
            CClientLicence oLicence = iLicenceID != null
                                    ? new CClientLicence(iLicenceID)
                                    : new CClientLicence(false, 7);
            bool bDeactivated = oLicence.DeactivateOnline();

            oWaitForm.Close();

            if (bDeactivated)
            {
                MessageBox.Show(oRm.GetString("DEACTIVATIONSUCCESS"), oRm.GetString("LICENCETITLE"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return bDeactivated;
            }

            // Known error numbers select a dedicated resource string, e.g. 5013 gives the key
            // "UNABLETODEACTIVATENoActivations"; any other number falls back to DEACTIVATINGFAILED
            // formatted with the library's error text.
            if (Enum.IsDefined(typeof(CClientLicence.LICENCEERROR), oLicence.LastError.ExtendedErrorNumber))
            {
                sMsg = oRm.GetString("UNABLETODEACTIVATE" + ((CClientLicence.LICENCEERROR)(oLicence.LastError.ExtendedErrorNumber)).ToString());
            }
            else
            {
                sMsg = string.Format(oRm.GetString("DEACTIVATINGFAILED"), oLicence.LastError.ErrorString);
            }

            MessageBox.Show(sMsg, oRm.GetString("LICENCETITLE"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return bDeactivated;
        }
    }
}
