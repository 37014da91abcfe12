using System.Data.SqlClient;
using System.Linq;

namespace TELLERA.FeatureService
{
    /// <summary>
    /// Licence features for the configuration program.
    /// </summary>
    public class FeatureService
    {
        public LicenseResponse GetLicense()
        {
            return FeatureAuthorisation.GetLicenseResponse();
        }

        /// <summary>
        /// Counter-signing can be switched on when the licence holds the feature and the database
        /// holds the counter_signature permission that users are granted it through. A database
        /// that cannot be read gives false.
        /// </summary>
        public bool CanActivateCounterSign(string dbConnection)
        {
            if (!GetLicense().License.Features.Any(f => f.Id == (int)Features.CounterSignature))
            {
                return false;
            }
            try
            {
                using (SqlConnection connection = new SqlConnection(dbConnection))
                using (SqlCommand command = new SqlCommand("SELECT COUNT(*) FROM dbo.permissions WHERE permKey = @permKey;", connection))
                {
                    command.Parameters.AddWithValue("@permKey", "counter_signature");
                    connection.Open();
                    return (int)command.ExecuteScalar() > 0;
                }
            }
            catch (SqlException)
            {
                return false;
            }
        }
    }
}
