/*
 * Holds a Description and a Value, both strings, with no behaviour of its own.
 */
using System.Data.SqlClient;
using ZALVERO.WebLogDatabaseTypes;

namespace ZALVERO.FiltersData
{
    internal class FiltersTableData
    {
        public string Description { get; set; }
        public string Value { get; set; }
    }
}
