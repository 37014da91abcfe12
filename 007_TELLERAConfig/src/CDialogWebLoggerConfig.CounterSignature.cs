/*
 * Drives the counter-signature menu item from the licence and the database.
 * InitialiseCounterSignOption creates the FeatureService, stores the licence in LicenseResponse,
 * and sets the item's visibility, enabled state and check mark. The click handler reuses that
 * stored licence, so initialisation must run before any click. A confirmed click writes the new
 * state through DataAccess and then updates the check mark.
 */
using TELLERA.FeatureService;
using System;
using System.Linq;
using System.Windows.Forms;

namespace TELLERAConfig
{
    public partial class CDialogWebLoggerConfig : Form
    {
        /// <summary>
        /// Checks run in a fixed order: whether the licence has the feature, whether it can be
        /// activated on this connection, then whether it is forced. Only a feature that is neither
        /// blocked nor forced reads its state from the database.
        /// </summary>
        private void InitialiseCounterSignOption()
        {
            FeatureService = new FeatureService();
            LicenseResponse = FeatureService.GetLicense();
            if (LicenseResponse.License.Features.Any(f => f.Id == (int)TELLERA.FeatureService.Features.CounterSignature))
            {
                // The Any test above ensures this lookup finds the feature, so it is not null
                // inside this branch.
                var counterSignatureFeature = LicenseResponse.License.Features.FirstOrDefault(f => f.Id == (int)TELLERA.FeatureService.Features.CounterSignature);

                counterSignatureToolStripMenuItem.Visible = true;

                // A feature that cannot be activated is shown unchecked and locked, even when the
                // licence forces it on.
                if (!FeatureService.CanActivateCounterSign(dbConnection))
                {
                    counterSignatureToolStripMenuItem.Enabled = false;
                    counterSignatureToolStripMenuItem.Checked = false;
                }
                else if (counterSignatureFeature.IsForced)
                {
                    counterSignatureToolStripMenuItem.Enabled = false; // User cannot change the State of this forced feature.
                    counterSignatureToolStripMenuItem.Checked = counterSignatureFeature.ForcedState;
                }
                else
                {
                    var state = counterSignatureFeature.ForcedState; // Default to the Forced State.
                    // When the database has no entry for the feature, the item stays at the
                    // licence's forced state.
                    if (DataAccess.GetFeatureAvailable(dbConnection, counterSignatureFeature.Id))
                    {
                        state = DataAccess.GetFeatureState(dbConnection, counterSignatureFeature.Id);
                    }
                    counterSignatureToolStripMenuItem.Enabled = true;
                    counterSignatureToolStripMenuItem.Checked = state;
                }
            }
            else
            {
                counterSignatureToolStripMenuItem.Visible = false;
            }
        }

        private void counterSignatureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The check mark changes only after the user answers Yes, so answering No leaves both
            // the stored state and the menu unchanged.
            var enable = !counterSignatureToolStripMenuItem.Checked;
            var caption = enable ? LocRM.GetString("CounterSignConfirmEnable") : LocRM.GetString("CounterSignConfirmDisable");
            if (MessageBox.Show(this, caption, LocRM.GetString("CounterSignConfirmCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation)
                == System.Windows.Forms.DialogResult.Yes)
            {
                // This reads the licence stored during initialisation. The item is only visible
                // when that licence contains the feature.
                var counterSignatureFeature = LicenseResponse.License.Features.FirstOrDefault(f => f.Id == (int)TELLERA.FeatureService.Features.CounterSignature);
                DataAccess.SetFeatureState(dbConnection, counterSignatureFeature, enable);
                counterSignatureToolStripMenuItem.Checked = enable;
            }
        }

        // Dispose of the form and its components.
        protected override void Dispose(bool disposing)
        {
            // Component resources are released only on an explicit dispose, not during
            // finalisation.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
