namespace Selmetra.Diagnostics
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The assembly's hidden strings, looked up by number in its string resource. That resource
    /// is not part of this source tree, so every look-up fails with
    /// <see cref="MissingManifestResourceException"/>.
    /// </summary>
    internal static class c
    {
        private static readonly ResourceManager s_strings = new ResourceManager("Selmetra.Diagnostics.c", typeof(c).Assembly);

        internal static string dk(int id)
        {
            return s_strings.GetString(id.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        }
    }
}
