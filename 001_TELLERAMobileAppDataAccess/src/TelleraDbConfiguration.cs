namespace TELLERA.MobileApp.DataAccess
{
    using System.Data.Entity;
    using System.Data.Entity.SqlServer;

    /// <summary>
    /// Code-based Entity Framework settings, so a host needs only the connection string in its
    /// config file: the SQL Server provider, and no initializer (the database is never created or
    /// migrated from here).
    /// </summary>
    public class TelleraDbConfiguration : DbConfiguration
    {
        public TelleraDbConfiguration()
        {
            SetProviderServices(SqlProviderServices.ProviderInvariantName, SqlProviderServices.Instance);
            SetDatabaseInitializer<TelleraAppContext>(null);
        }
    }
}
