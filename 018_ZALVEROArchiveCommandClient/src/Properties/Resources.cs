/*
 * Lazily creates one ResourceManager for the assembly's embedded resources and exposes the icon
 * that the dialogs use.
 */
namespace ZALVERO.ArchiveCommandClient.Properties
{
    /// <summary>
    /// The assembly's images (Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Created on first use and reused after that.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("ZALVERO.ArchiveCommandClient.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Icon tellera_icon
        {
            // Fetched through GetObject on each read and cast to Icon; a missing resource yields
            // null.
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("tellera_icon"); }
        }
    }
}
