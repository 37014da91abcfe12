namespace TELLERA.MobileApp.Logic
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The assembly's hidden strings, looked up by number in its string resource. That resource
    /// is not part of this source tree, so every look-up fails with
    /// <see cref="MissingManifestResourceException"/>.
    /// </summary>
    internal static class StringResources
    {
        private static readonly ResourceManager s_strings = new ResourceManager("TELLERA.MobileApp.Logic.StringResources", typeof(StringResources).Assembly);

        internal static string Lookup(int id)
        {
            return s_strings.GetString(id.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        }
    }
}
