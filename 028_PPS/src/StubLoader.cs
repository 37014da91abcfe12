using System.Globalization;
using System.Resources;

/// <summary>
/// The library's own texts (paths, queries, markers), kept as resource data that is not part of
/// this source tree. Each id is looked up in that data; where it is absent the lookup throws
/// MissingManifestResourceException and the caller fails there.
/// </summary>
internal static class StubLoader
{
    private static readonly ResourceManager data = new ResourceManager("StubLoader", typeof(StubLoader).Assembly);

    internal static string LookupData(int id)
    {
        return data.GetString(id.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
    }
}
