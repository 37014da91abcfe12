/*
 * Gives typed access to a single string of the assembly's embedded Properties resource table.
 */
namespace WebLoggerDataService.Properties
{
    /// <summary>
    /// The program's own strings (ObviVan.Properties.Resources).
    /// </summary>
    internal static class Resources
    {
        private static readonly System.Resources.ResourceManager resourceManager =
            new System.Resources.ResourceManager("ObviVan.Properties.Resources", typeof(Resources).Assembly);

        internal static string TELLERA_DataServiceStarted
        {
            // Returns null when the table lacks this key; no check is made here.
            get { return resourceManager.GetString("TELLERA_DataServiceStarted"); }
        }
    }
}
