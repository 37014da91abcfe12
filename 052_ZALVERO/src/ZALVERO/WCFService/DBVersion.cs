/*
 * Holds a database version as separate major and minor integers.
 */
namespace ZALVERO.WCFService
{
    public class DBVersion
    {
        public int Major { get; set; }
        public int Minor { get; set; }
    }
}
