namespace TELLERAConfig
{
    /// <summary>
    /// A hardware service row (dbo.hardwareservices). DataAccess.GetDataObjects fills the public
    /// properties by column name.
    /// </summary>
    public class CHWService
    {
        public int idHardwareServices { get; set; }
        public string hardwareServiceName { get; set; }
        public bool acceptLegacy { get; set; }
        public int idDbLoggerService { get; set; }

        public CHWService()
        {
        }
    }
}
