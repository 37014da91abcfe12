/*
 * Gives access to the program's embedded images, such as the emsicon icon, through one shared
 * ResourceManager.
 */
namespace TELLERAConfig.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>The program's images.</summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                // The manager is created on first use and kept for later reads.
                if (resourceMan == null)
                    resourceMan = new ResourceManager("TELLERAConfig.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static Icon emsicon
        {
            // GetObject returns null when no entry has that name, and the cast then gives null.
            get { return (Icon)ResourceManager.GetObject("emsicon"); }
        }
    }
}
